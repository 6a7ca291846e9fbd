/*
 * Drives the room renumbering command from start to finish. It collects the document's phase names
 * and the active view's phase, then shows a selection dialog. Based on the user's choice, it can
 * first ask for a template room. It then gathers rooms in one of four ways and hands them to the
 * renumbering window. Each gathering method wraps every room in a RoomContainer. All but manual
 * picking sort the rooms by an alphanumeric token of their number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RevitUtils;

namespace RoomNumberUpdate
{
    public class ControllerRoomNumberUpdate
    {
        private RevitUtils.Application _app;

        /// <summary>
        /// Shared by all instances and filled lazily on first read of AppPath, so the directory is
        /// looked up at most once per load of the assembly.
        /// </summary>
        private static string _appPath;

        public ControllerRoomNumberUpdate(RevitUtils.Application application)
        {
            this._app = application;
        }

        public static string AppPath
        {
            get
            {
                if (_appPath == null)
                {
                    _appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return _appPath;
            }
        }

        /// <summary>
        /// Public entry point: any exception from the core flow is shown in an error dialog instead
        /// of being thrown to the caller.
        /// </summary>
        public void StartRoomNumberUpdate()
        {
            try
            {
                this.StartRoomNumberUpdateCore();
            }
            catch (Exception e)
            {
                RoomNumberUpdateCommand.ShowErrorDialog(e);
            }
        }

        private void StartRoomNumberUpdateCore() 
        {
            WindowSelectionType ws;

            // Phase names are de-duplicated by name, so two phases sharing a name appear once in
            // the dialog.
            List<string> phaseNames = new List<string>();
            foreach (Phase phase in this._app.ActiveDocument.Phases)
            {
                if (!phaseNames.Contains(phase.Name))
                {
                    phaseNames.Add(phase.Name);
                }
            }

            // Stays empty when the active view has no phase parameter or its id does not resolve
            // to a Phase, and it is passed to the dialog in that state.
            string phaseName = string.Empty;
            Parameter phaseParameter = this._app.ActiveDocument.ActiveView.get_Parameter(BuiltInParameter.VIEW_PHASE);
            if (phaseParameter != null)
            {
                ElementId phaseCategoryId = phaseParameter.AsElementId();
                Phase phase = this._app.ActiveDocument.get_Element(phaseCategoryId) as Phase;

                if (phase != null)
                {
                    phaseName = phase.Name;
                }
            }
            
            ws = new WindowSelectionType(AppPath, phaseNames, phaseName);
            ws.ShowDialog();

            if (ws.DialogResult == DialogResult.OK)
            {
                Room templateRoom = null;

                if (ws.UpdateMethod == UpdateMethod.InsertNumber)
                {
                    MessageBox.Show(ResourceStrings.SelectTemplateNumber_);
                    templateRoom = this.GetTemplateRoomNumber();

                    // With no template picked, the whole command restarts from the selection
                    // dialog through the public entry point, and this run ends here.
                    if (templateRoom == null)
                    {
                        MessageBox.Show(ResourceStrings.TemplateRoomNotSelected_);
                        this.StartRoomNumberUpdate();
                        return;
                    }
                    else if (ws.SelectionType == SelectionType.WindowSelect || ws.SelectionType == SelectionType.OrderSelect)
                    {
                        MessageBox.Show(ResourceStrings.RoomSelectNoted_1);
                    }
                }

                // Window, manual order and level each have their own branch; any other selection
                // type filters by the phase name chosen in the dialog.
                List<RoomContainer> rooms;

                if (ws.SelectionType == SelectionType.WindowSelect)
                {
                    rooms = this.Windows();
                } 
                else if (ws.SelectionType == SelectionType.OrderSelect)
                {
                    rooms = this.RoomsManualSelection();
                }
                else if (ws.SelectionType == SelectionType.LevelSelect)
                {
                    rooms = this.CurrentLevelRooms();
                }
                else
                {
                    rooms = this.AtPhase(ws.PhaseName);
                }
                // templateRoom is null unless the insert-number method was chosen and a room was
                // picked.
                WindowRenumberRooms frr = new WindowRenumberRooms(AppPath, this._app, rooms, templateRoom);
                frr.ShowDialog();
            }
        }

        /// <summary>
        /// Accepts either a Room or a RoomTag and resolves a tag to its room; a cancelled pick, a
        /// null element or any other type returns null.
        /// </summary>
        private Room GetTemplateRoomNumber()
        {
            Element pickedObj = null;
            this._app.ActiveDocument.Selection.Clear();

            if (!this._app.ActiveDocument.Selection.PickOne(out pickedObj, new Type [] {
                typeof(Room),
                typeof(RoomTag)
            }))
            {
                return null;
            }

            if (pickedObj == null)
            {
                return null;
            }

            if (pickedObj is Room)
            {
                return (Room)pickedObj;
            }
            else if (pickedObj is RoomTag)
            {
                RoomTag rt = ((RoomTag)pickedObj);
                return rt.Room;
            }

            return null;
        }

        /// <summary>
        /// Lets the user pick one room or tag at a time until a pick is cancelled or throws. Both
        /// cases set el to null and end the loop. Rooms whose Number was already taken are skipped.
        /// The result keeps the click order and is not sorted.
        /// </summary>
        private List<RoomContainer> RoomsManualSelection()
        {
            this._app.ActiveDocument.Selection.Clear();
            List<string> roomNumbers = new List<string>();
            List<RoomContainer> elements = new List<RoomContainer>();

            Element el = null;

            do
            {
                try
                {
                    if (!this._app.ActiveDocument.Selection.PickOne(out el, new Type[] { typeof(RoomTag), typeof(Room) }))
                    {
                        el = null;
                    }
                }
                catch
                {
                    el = null;
                }

                if (el == null)
                {
                    // In a do-while loop, continue jumps to the while test, so a null element ends
                    // the picking.
                    continue;
                }

                if (el is Room)
                { 
                    Room building = el as Room;
                    if (!roomNumbers.Contains(building.Number))
                    {
                        elements.Add(new RoomContainer(building));
                        roomNumbers.Add(building.Number);
                    }

                    continue;
                }

                if (el is RoomTag)
                {
                    Room building = (el as RoomTag).Room;
                    if (!roomNumbers.Contains(building.Number))
                    {
                        elements.Add(new RoomContainer(building));
                        roomNumbers.Add(building.Number);
                    }

                    continue;
                }
            } 
            while (el != null);

            this._app.ActiveDocument.Selection.Elements.Clear();
            return elements;
        }

        /// <summary>
        /// A single window selection of rooms and tags. Tags resolve to their rooms, and a room
        /// whose number was already added is dropped. For example, picking a room numbered 101 and
        /// also its tag yields one entry.
        /// </summary>
        private List<RoomContainer> Windows()
        {
            List<RoomContainer> roomsSelected;

            List<string> roomNumbers = new List<string>();
            roomsSelected = new List<RoomContainer>();

            List<Element> select = null;
            this._app.ActiveDocument.Selection.WindowSelect(out select, 
                new Type[] {
                    typeof(Room),
                    typeof(RoomTag)
                });

            // Treated as an empty selection so the loop below runs zero times and an empty list is
            // returned.
            if (select == null)
            {
                select = new List<Element>();
            }

            foreach (Element el in select)
            {
                if (el is Room)
                {
                    Room building = el as Room;
                    if (!roomNumbers.Contains(building.Number))
                    {
                        roomsSelected.Add(new RoomContainer(building));
                        roomNumbers.Add(building.Number);
                    }

                    continue;
                }

                if (el is RoomTag)
                {
                    Room building = (el as RoomTag).Room;
                    if (!roomNumbers.Contains(building.Number))
                    {
                        roomsSelected.Add(new RoomContainer(building));
                        roomNumbers.Add(building.Number);
                    }

                    continue;
                }
            }

            roomsSelected =
                new List<RoomContainer>(roomsSelected.OrderBy(x => x.Number.GetAlphaNumericOrderToken()));
            this._app.ActiveDocument.Selection.Elements.Clear();
            return roomsSelected;
        }

        /// <summary>
        /// Scans every Room in the document. A room with no phase parameter is kept whatever
        /// phaseName is. A room whose phase id does not resolve to a Phase is dropped, as is one
        /// whose phase name differs.
        /// </summary>
        private List<RoomContainer> AtPhase(string phaseName)
        {
            List<RoomContainer> roomsPhase = new List<RoomContainer>();

            foreach (Room roomT in this._app.ActiveDocument.get_Elements(typeof(Room)))
            {
                Parameter paramT = roomT.get_Parameter(BuiltInParameter.ROOM_PHASE);
                if (paramT != null)
                {
                    ElementId phaseCategoryId = paramT.AsElementId();
                    Phase phase = this._app.ActiveDocument.get_Element(phaseCategoryId) as Phase;

                    if (phase == null || phase.Name != phaseName)
                    {
                        continue;
                    }
                }

                roomsPhase.Add(new RoomContainer(roomT));
            }
            roomsPhase =
                new List<RoomContainer>(roomsPhase.OrderBy(x => x.Number.GetAlphaNumericOrderToken()));
            return roomsPhase;
        }

        /// <summary>
        /// Takes Room elements from the active view's element set. Unlike the other selectors, it
        /// does no de-duplication by number before sorting.
        /// </summary>
        private List<RoomContainer> CurrentLevelRooms()
        {
            List<RoomContainer> roomsLevel = new List<RoomContainer>();
            foreach (Element elementR in this._app.ActiveDocument.ActiveView.Elements)
            {
                if (elementR is Room)
                {
                    roomsLevel.Add(new RoomContainer((Room) elementR));
                }
            }

            roomsLevel = new List<RoomContainer>(roomsLevel.OrderBy(x => x.Number.GetAlphaNumericOrderToken()));
            return roomsLevel;
        }        
    }
}
