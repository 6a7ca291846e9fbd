/*
 * Holds one door's instance, its type label, its current and proposed Mark and an update flag, and
 * sorts candidate rooms into the room the door faces and the room behind it. The controller calls
 * SetRooms before DoorInfoProcessor reads the rooms and their numbers.
 */
using System;
using System.Collections.Generic;
using RevitUtils;

namespace DoorMarkUpdate
{
		public class DoorInfo
		{
				private bool _update;
				private RevitUtils.FamilyInstance _doorInstance;
				private string _type;
				private string _toRoomName;
				private string _fromRoomName;
				private string _mark;
				private string _newMark;
				private RevitUtils.Room _toRoom;
				private RevitUtils.Room _fromRoom;
				private RevitUtils.Application _revit;
				private string _phase;

				public DoorInfo(RevitUtils.FamilyInstance fi, RevitUtils.Application revit, string phase)
				{
						_revit = revit;
						_phase = phase;
						DoorInstance = fi;
						// The label is the family name, a hyphen, then the instance name; Mark
						// stays null when the door has no Mark parameter.
						Type = fi.Symbol.Family.Name + "-" + fi.Name;
						RevitUtils.Parameter mark = fi.get_Parameter("Mark");
						if (mark != null)
						{
								Mark = mark.AsString();
						}
						NewMark = string.Empty;
						Update = true;
				}

				public bool Update
				{
						get { return _update; }
						set { _update = value; }
				}
				public RevitUtils.FamilyInstance DoorInstance
				{
						get { return _doorInstance; }
						set { _doorInstance = value; }
				}
				public string Type
				{
						get { return _type; }
						set { _type = value; }
				}
				public string ToRoomName
				{
						get { return _toRoomName; }
						set { _toRoomName = value; }
				}
				public string FromRoomName
				{
						get { return _fromRoomName; }
						set { _fromRoomName = value; }
				}
				public string Mark
				{
						get { return _mark; }
						set { _mark = value; }
				}
				public string NewMark
				{
						get { return _newMark; }
						set { _newMark = value; }
				}
				public RevitUtils.Room ToRoom
				{
						get { return _toRoom; }
						set { _toRoom = value; }
				}
				public RevitUtils.Room FromRoom
				{
						get { return _fromRoom; }
						set { _fromRoom = value; }
				}

				public void SetRooms(List<Room> roomList)
				{
						ToRoom = null;
						ToRoomName = string.Empty;
						FromRoom = null;
						FromRoomName = string.Empty;
						// Earlier results are wiped first, so an empty list leaves both rooms null
						// and both names empty.
						foreach (Room room in roomList)
						{
								// A room is To when it lies on the side the door faces, and facing
								// components are rounded to 4 places so a value like 1e-16 counts
								// as zero. Example: a door at (10,0) facing (0,1) makes a room at
								// (10,5) To and a room at (10,-5) From. The last clause alone also
								// requires that no To room is set yet or that a From room already
								// exists.
								if ((room.Location.Y < DoorInstance.Location.Y
										&& Math.Round(DoorInstance.FacingOrientation.Y, 4) < 0)
										|| (room.Location.Y > DoorInstance.Location.Y
										&& Math.Round(DoorInstance.FacingOrientation.Y, 4) > 0)
										|| (room.Location.X > DoorInstance.Location.X
										&& Math.Round(DoorInstance.FacingOrientation.X, 4) > 0) ||
										(room.Location.X < DoorInstance.Location.X
										&& Math.Round(DoorInstance.FacingOrientation.X, 4) < 0 && (ToRoom == null || FromRoom != null)))
								{
										if (ToRoom !=null)
										{
												// Among To candidates the room nearest the door
												// location wins, while for From the last room in the
												// list wins.
												if(room.Location.Distance(DoorInstance.Location) < ToRoom.Location.Distance(DoorInstance.Location))
												{
														ToRoom = room;
														ToRoomName = room.Number;
												}
										}
										else
										{
												ToRoom = room;
												ToRoomName = room.Number;
										}
								}
								else
								{
										FromRoom = room;
										FromRoomName = room.Number;
								}
						}
				}
		}
}
