/*
 * Turns room matches into proposed door marks in two stages. FindRoomsWithDoor scans the rooms of
 * one phase and builds a padded bounding rectangle for each boundary loop. It pairs a room with a
 * door whose host element lies on that loop and whose location falls inside the rectangle.
 * SetDoorMarkValues then takes each mark from a room number, groups the doors by that mark and
 * appends letter suffixes within each group so repeated marks differ. Both methods are static and
 * act only on the DoorInfo list passed in.
 */
using System;
using System.Collections.Generic;
using RevitUtils;

namespace DoorMarkUpdate
{
		public class DoorInfoProcessor
		{
				public DoorInfoProcessor()
				{
				}

				/// <summary>
				/// useFromRoom swaps which room is preferred; with the default false the To room
				/// number wins when present.
				/// </summary>
				public static void SetDoorMarkValues(List<DoorInfo> doorInfoList, bool useFromRoom=false)
				{
						foreach (DoorInfo doorInfoItem in doorInfoList)
						{
								if (useFromRoom)
								{
										// Doors with neither room lose the update flag and get an
										// empty mark, so they all fall into one group under the
										// empty key.
										if (doorInfoItem.ToRoom == null && doorInfoItem.FromRoom == null)
										{
												doorInfoItem.Update = false;
												doorInfoItem.NewMark = string.Empty;
										}
										else if (doorInfoItem.FromRoom != null)
										{
												doorInfoItem.NewMark = doorInfoItem.FromRoomName;
										}
										else
										{
												doorInfoItem.NewMark = doorInfoItem.ToRoomName;
										}
								}
								else
								{
										if (doorInfoItem.ToRoom == null && doorInfoItem.FromRoom == null)
										{
												doorInfoItem.Update = false;
												doorInfoItem.NewMark = string.Empty;
										}
										else if (doorInfoItem.ToRoom != null)
										{
												doorInfoItem.NewMark = doorInfoItem.ToRoomName;
										}
										else
										{
												doorInfoItem.NewMark = doorInfoItem.FromRoomName;
										}
								}
						}
//Group doors to check them for doubles
						Dictionary<string, List<DoorInfo>> doorInfoDictionary = new Dictionary<string, List<DoorInfo>>();
						// Marks are compared as exact strings, and only among the doors in this
						// list.
						foreach (DoorInfo doorInfoItem in doorInfoList)
						{
								if (doorInfoDictionary.ContainsKey(doorInfoItem.NewMark))
								{
										List<DoorInfo> doorInfoListGroup = doorInfoDictionary[doorInfoItem.NewMark];
										doorInfoListGroup.Add(doorInfoItem);
										doorInfoDictionary.Remove(doorInfoItem.NewMark);
										doorInfoDictionary[doorInfoItem.NewMark] = doorInfoListGroup;
								}
								else
								{
										List<DoorInfo> doorInfoListGroup = new List<DoorInfo>();
										doorInfoListGroup.Add(doorInfoItem);
										doorInfoDictionary[doorInfoItem.NewMark] = doorInfoListGroup;
								}
						}
//Go through and figure out doubles
						foreach (string doorMark in doorInfoDictionary.Keys)
						{
								bool sameMark = false;
								List<DoorInfo> doorInfoListGroup = doorInfoDictionary[doorMark];
								// A group of one keeps the plain room number.
								if (doorInfoListGroup.Count > 1)
								{
										string markLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
										System.CharEnumerator letter = markLetters.GetEnumerator();
										System.CharEnumerator secondLetter = markLetters.GetEnumerator();
										letter.MoveNext();
										secondLetter.MoveNext();

										// Suffixes follow list order. Example for mark 101: the
										// first doors get 101A through 101Y, and when the letter
										// reaches Z the next door gets 101AA. After that come
										// 101AB to 101AY, then 101BA, and the first letter
										// advances each time the second reaches Z.
										foreach (DoorInfo doorInfoItem in doorInfoListGroup)
										{
												// The empty-mark group gets no suffixes because the
												// loop stops at its first member.
												if (doorInfoItem.NewMark == string.Empty)
												{
														break;
												}
												else if (secondLetter.Current == 'Z')
												{
														break;
												}
												else if (letter.Current != 'Z')
												{
														if (sameMark)
														{
																doorInfoItem.NewMark += secondLetter.Current.ToString() + letter.Current;
														}
														else
														{
																doorInfoItem.NewMark += letter.Current.ToString();
														}
														letter.MoveNext();
												}

												else if (!sameMark)
												{
														sameMark = true;
														letter = markLetters.GetEnumerator();
														letter.MoveNext();
														doorInfoItem.NewMark += secondLetter.Current.ToString() + letter.Current;
														letter.MoveNext();
												}
												else
												{
														secondLetter.MoveNext();
														letter = markLetters.GetEnumerator();
														letter.MoveNext();
														doorInfoItem.NewMark += secondLetter.Current.ToString() + letter.Current;
														letter.MoveNext();
												}
										}
								}
						}
				}

				/// <summary>
				/// Keys are DoorInfo objects compared by reference, since DoorInfo defines no
				/// equality of its own; a door gains at most one room entry per matching loop.
				/// </summary>
				public static Dictionary<DoorInfo, List<Room>> FindRoomsWithDoor(RevitUtils.Application application, string phaseName, List<DoorInfo> doorList)
				{
						Dictionary<DoorInfo, List<Room>> roomsByDoor = new Dictionary<DoorInfo, List<Room>>();
						foreach (RevitUtils.Room room in application.ActiveDocument.get_Elements(typeof(RevitUtils.Room)))
						{
								RevitUtils.Parameter phaseParameter = room.get_Parameter("Phase");
								if (phaseParameter != null)
								{
										RevitUtils.ElementId phaseID = phaseParameter.AsElementId();
										RevitUtils.Phase phase = application.ActiveDocument.get_Element(phaseID) as RevitUtils.Phase;

										// Only rooms in the chosen phase take part.
										if (phase.Name == phaseName)
										{

												var boundarySegments = room.GetBoundarySegments();
												if (boundarySegments != null && boundarySegments.Count > 0)
												{
														foreach (var loop in boundarySegments)
														{
																double left = double.MaxValue;
																double right = double.MinValue;
																double bottom = double.MaxValue;
																double top = double.MinValue;

																// Only straight Line segments widen the rectangle.
																// If a loop has no lines, its bounds stay at the
																// extreme starting values, and no door can fall
																// inside.
																foreach (var segment in loop)
																{
																		RevitUtils.Line curve = segment.Curve as RevitUtils.Line;
																		if (curve != null)
																		{
																				double startX = curve.get_EndPoint(0).X;
																				double endX = curve.get_EndPoint(1).X;
																				double startY = curve.get_EndPoint(0).Y;
																				double endY = curve.get_EndPoint(1).Y;
//set extreme start points of bounding rectangle							
																				if (left > startX)
																				{
																						left = startX;
																				}
																				if (right < startX)
																				{
																						right = startX;
																				}
																				if (left > endX)
																				{
																						left = endX;
																				}
																				if (right < endX)
																				{
																						right = endX;
																				}
																				if (bottom > startY)
																				{
																						bottom = startY;
																				}
																				if (top < startY)
																				{
																						top = startY;
																				}
																				if (bottom > endY)
																				{
																						bottom = endY;
																				}
																				if (top < endY)
																				{
																						top = endY;
																				}
																		}
																}
																// The rectangle grows once by 1.0 on every side, the margin a
																// four-sided room always had, however many segments the loop has.
																left = left - 1.0;
																right = right + 1.0;
																bottom = bottom - 1.0;
																top = top + 1.0;
//find doors in range of rectangle
																foreach (DoorInfo doorInfoItem in doorList)
																{
																		// The door's host must be the element of a segment
																		// on this loop. The first such segment decides, and
																		// the break after it ends the scan for this door.
																		foreach (var segment in loop)
																		{
																				if (doorInfoItem.DoorInstance.Host != null && segment.Element != null && doorInfoItem.DoorInstance.Host.Id == segment.Element.Id)
																				{
																						if (segment.Curve != null && doorInfoItem.DoorInstance.Location != null)
																						{
																								try
																								{
																										double x = doorInfoItem.DoorInstance.Location.X;
																										double y = doorInfoItem.DoorInstance.Location.Y;
																										// Example: endpoints spanning x 0 to 10 and y 0 to 8
																										// give a rectangle from -1 to 11 and -1 to 9, so a
																										// door at (10.5, 4) is inside.
																										if (x >= left && x <= right && y >= bottom && y <= top)
																										{
																												if (roomsByDoor.ContainsKey(doorInfoItem))
																												{
																														List<Room> roomListSegment = roomsByDoor[doorInfoItem];
																														roomListSegment.Add(room);
																														roomsByDoor.Remove(doorInfoItem);
																														roomsByDoor[doorInfoItem] = roomListSegment;
																												}
																												else
																												{
																														List<Room> roomListSegment = new List<Room>();
																														roomListSegment.Add(room);
																														roomsByDoor[doorInfoItem] = roomListSegment;
																												}
																										}
																								}
																								catch { break; }
																						}
																						break;
																				}
																		}
																}
														}
												}
										}
								}
						}
						return roomsByDoor;
				}

		}
}
