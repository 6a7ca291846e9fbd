/*
 * Runs the door mark renumbering command from start to finish. It gathers the phases used by rooms
 * and shows a selection window. It then collects doors from one of four sources: an interactive
 * pick, the active view, the whole project or the earlier selection. Each door is wrapped in a
 * DoorInfo, DoorInfoProcessor matches rooms to the doors and proposes marks, and a review form
 * follows. Only doors still flagged for update get their Mark parameter written. SetPhases must
 * fill _phaseList before the window is built, and every step reads the active document through the
 * application passed to the constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System;
using System.Windows.Forms;
using RevitUtils;

namespace DoorMarkUpdate
{
		public class ControllerDoorMarkUpdate
		{
				private static string _appPath;
				private RevitUtils.Application _revit;
				/// <summary>
				/// Distinct phase names of rooms, kept in first-seen order, rebuilt by each
				/// SetPhases call and shown in the selection window.
				/// </summary>
				private List<string> _phaseList;

				public ControllerDoorMarkUpdate(RevitUtils.Application application)
				{
						_revit = application;
				}

				public static string AppPath
				{
						get
						{
								// The folder is resolved once, shared by every instance through
								// the static field, and handed to both dialogs.
								if (_appPath == null) { _appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
								return _appPath;
						}
				}

				public void StartDoorMarkUpdate()
				{
						try
						{
//Setup Phases
								SetPhases();
//Get Currently Selected Doors
								List<RevitUtils.FamilyInstance> selectedDoors = GetSelectedDoors();

								// The door selection is captured before the window opens and
								// becomes the fallback source when none of the three selection
								// flags is set.
								WindowDoorSelection window = new WindowDoorSelection(_revit.ActiveDocument.ActiveView.Name, _phaseList, selectedDoors.Count, AppPath);
								window.ShowDialog();
								// DialogResult is a nullable bool here, so a window closed without
								// confirming (false or null) skips all work, including clearing
								// the selection.
								if (window.DialogResult == true)
								{
										List<RevitUtils.FamilyInstance> doorInstanceList = new List<RevitUtils.FamilyInstance>();
										if (window.WindowSelect == true)
										{
//Select doors Interactively
												doorInstanceList = GetWindowSelectedDoors();
										}
										else if (window.LevelSelect == true)
										{
//get all doors in active view
												doorInstanceList = GetDoorsInActiveView();
										}
										else if (window.AllSelect == true)
										{
//get all doors in the project
												doorInstanceList = GetAllDoors();
										}
										else
										{
//get previously selected doors
												doorInstanceList = selectedDoors;
										}

										List<DoorInfo> doorInfoList = new List<DoorInfo>();
										foreach (RevitUtils.FamilyInstance door in doorInstanceList)
										{
												// Every DoorInfo gets the phase chosen in the
												// window, and FindRoomsWithDoor filters rooms by
												// that same phase.
												doorInfoList.Add(new DoorInfo(door, _revit, window.Phase));
										}

										var roomsbyDoor = DoorInfoProcessor.FindRoomsWithDoor(_revit, window.Phase, doorInfoList);

										foreach (DoorInfo doorItem in doorInfoList)
										{
												// Doors with no matching room still get an empty
												// list, so SetRooms resets their rooms and names and
												// SetDoorMarkValues later turns their update flag
												// off.
												if (roomsbyDoor.ContainsKey(doorItem))
												{
														doorItem.SetRooms(roomsbyDoor[doorItem]);
												}
												else
												{
														doorItem.SetRooms(new List<Room>());
												}
										}
										// Called without useFromRoom, so each mark is the To room
										// number when present and the From room number otherwise,
										// with letter suffixes added to duplicates.
										DoorInfoProcessor.SetDoorMarkValues(doorInfoList);

										FormDoorMarkInfo form = new FormDoorMarkInfo(_revit, doorInfoList, AppPath);
										form.ShowDialog();
										if (form.DialogResult == DialogResult.OK)
										{
												foreach (DoorInfo doorItem in form.DoorList)
												{
														// The review form can toggle Update per door, and
														// doors left unflagged keep their existing Mark.
														if (doorItem.Update)
														{
																doorItem.DoorInstance.get_Parameter("Mark").Set(doorItem.NewMark);
														}
												}
										}
										// Reached after every confirmed selection, whether or not
										// the review form was accepted.
										_revit.ActiveDocument.Selection.Elements.Clear();
								}
						}
						catch (Exception ex) { DoorMarkUpdateApplication.ReportError(ex); }
				}

				private void SetPhases()
				{
						try
						{
								_phaseList = new List<string>();
								// Rooms without a Phase parameter are skipped; if an exception
								// occurs it is reported here and the list keeps the names gathered
								// before it.
								foreach (RevitUtils.Room roomItem in _revit.ActiveDocument.get_Elements(typeof(RevitUtils.Room)))
								{
										RevitUtils.Parameter phaseItem = roomItem.get_Parameter("Phase");
										if (phaseItem != null)
										{
												RevitUtils.ElementId phaseID = phaseItem.AsElementId();
												RevitUtils.Phase phase = _revit.ActiveDocument.get_Element(phaseID) as RevitUtils.Phase;

												if (!_phaseList.Contains(phase.Name))
												{
														_phaseList.Add(phase.Name);
												}
										}
								}
						}
						catch (Exception ex) { DoorMarkUpdateApplication.ReportError(ex); }
				}

				private List<RevitUtils.FamilyInstance> GetSelectedDoors()
				{
						List<RevitUtils.FamilyInstance> doorInstanceList = new List<RevitUtils.FamilyInstance>();
						foreach (RevitUtils.Element selectedElement in _revit.ActiveDocument.Selection.Elements)
						{
								// A door is any family instance whose category name contains DOOR
								// in any letter case, so "Doors" matches; each gatherer below
								// repeats this test.
								if (selectedElement is RevitUtils.FamilyInstance
											&& selectedElement.Category.Name.ToUpper().Contains("DOOR"))
								{
										doorInstanceList.Add(selectedElement as RevitUtils.FamilyInstance);
								}
						}
						return doorInstanceList;
				}

				private List<RevitUtils.FamilyInstance> GetWindowSelectedDoors()
				{
						List<RevitUtils.FamilyInstance> doorInstanceList = new List<RevitUtils.FamilyInstance>();
						List<RevitUtils.Element> selectedDoorInstance = null;
						// A null out list is treated as an empty pick, and the document selection
						// is cleared after the pick is read.
						_revit.ActiveDocument.Selection.WindowSelect(out selectedDoorInstance);

						if (selectedDoorInstance == null)
						{
								selectedDoorInstance = new List<RevitUtils.Element>();
						}
						foreach (RevitUtils.Element selectedElement in selectedDoorInstance)
						{
								if (selectedElement is RevitUtils.FamilyInstance
											&& selectedElement.Category.Name.ToUpper().Contains("DOOR"))
								{
										doorInstanceList.Add(selectedElement as RevitUtils.FamilyInstance);
								}
						}

						_revit.ActiveDocument.Selection.Elements.Clear();
						return doorInstanceList;
				}

				private List<RevitUtils.FamilyInstance> GetDoorsInActiveView()
				{
						List<RevitUtils.FamilyInstance> doorInstanceList = new List<RevitUtils.FamilyInstance>();
						foreach (RevitUtils.Element element in _revit.ActiveDocument.ActiveView.Elements)
						{
								if (element is RevitUtils.FamilyInstance
											&& element.Category.Name.ToUpper().Contains("DOOR"))
								{
										doorInstanceList.Add(element as RevitUtils.FamilyInstance);
								}
						}

						return doorInstanceList;
				}

				private List<RevitUtils.FamilyInstance> GetAllDoors()
				{
						List<RevitUtils.FamilyInstance> doorInstanceList = new List<RevitUtils.FamilyInstance>();
						foreach (RevitUtils.FamilyInstance door in _revit.ActiveDocument.get_Elements(typeof(RevitUtils.FamilyInstance)))
						{
								if (door.Category.Name.ToUpper().Contains("DOOR"))
								{
										doorInstanceList.Add(door);
								}
						}

						return doorInstanceList;
				}
		}
}
