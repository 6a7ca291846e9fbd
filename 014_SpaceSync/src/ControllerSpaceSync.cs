/*
 * Runs one sync session. It loads the phase names and counts the selected spaces, then asks
 * through WindowSyncType whether spaces or rooms are synced. A second dialog picks the scope, and
 * the chosen elements go to SpaceProcessor.UpdateSpaces or RoomSnycProcessor.UpdateRooms.
 * LoadPhaseNames must run before WindowSpaceSynchronize is built, because phaseNames is handed to
 * its constructor. The active document, view and selection are all read through the RevitUtils
 * Application given to the constructor.
 */
using Autodesk.Revit.UI;
using IDSUtils.General;
using RevitUtils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Application = RevitUtils.Application;

namespace SpaceSync
{
    public class ControllerSpaceSync
    {
        /// <summary>
        /// Static cache shared by every instance. It is filled on the first read of AppPath and
        /// kept for the rest of the process.
        /// </summary>
        private static string appPath;

        private Application application;

        private List<string> phaseNames;

        public ControllerSpaceSync(Application revit)
        {
            this.application = revit;
        }

        public static string AppPath
        {
            get
            {
                if (ControllerSpaceSync.appPath == null)
                {
                    ControllerSpaceSync.appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return ControllerSpaceSync.appPath;
            }
        }

        public void StartSpaceSync()
        {
            this.LoadPhaseNames();
            // Taken before any dialog opens, so its Count is the number shown in the space dialog.
            // If no scope radio is checked later, this same list is what gets updated.
            List<Space> space = this.GetSpace();
            string phaseName = string.Empty;
            // Any failure while reading the view's phase is swallowed, and phaseName stays empty.
            try
            {
                Parameter parameter = this.application.ActiveDocument.ActiveView.get_Parameter("Phase");
                if (parameter != null)
                {
                    ElementId elementIdValue = parameter.AsElementId();
                    // phaseName is set only when the parameter's element id resolves to a Phase.
                    if (this.application.ActiveDocument.get_Element(elementIdValue) is Phase phase)
                        phaseName = phase.Name;
                }
            }
            catch
            {
            }
            WindowSyncType windowSyncType = new WindowSyncType();
            windowSyncType.ShowDialog();
            bool? dialogResult = windowSyncType.DialogResult;
            // Both a false result and a null result from closing the window end the run with no
            // changes.
            if (dialogResult != true)
                return;
            if (windowSyncType.SpaceSelected)
            {
                WindowSpaceSynchronize spaceSynchronize = new WindowSpaceSynchronize(this.application.ActiveDocument.ActiveView.Name, this.phaseNames, space.Count, ControllerSpaceSync.AppPath, phaseName);
                spaceSynchronize.ShowDialog();
                dialogResult = spaceSynchronize.DialogResult;
                if (dialogResult == true)
                {
                    // The scope flags are checked in the order level, all, then selection, and the
                    // first true one decides the list.
                    dialogResult = spaceSynchronize.LevelSelect;
                    if (dialogResult == true)
                    {
                        space = this.GetLevelSpaces();
                    }
                    else
                    {
                        dialogResult = spaceSynchronize.AllSelect;
                        if (dialogResult == true)
                        {
                            space = this.GetAllSpaces();
                        }
                        else
                        {
                            dialogResult = spaceSynchronize.CurrentSelection;
                            if (dialogResult == true)
                                space = this.GetSpace();
                        }
                    }
                    // The phase chosen in the dialog filters the spaces inside UpdateSpaces. The
                    // success message is shown no matter how many spaces were changed.
                    SpaceProcessor.UpdateSpaces(space, this.application, spaceSynchronize.Phase);
                    MessageBox.Show(Resources.UPDATED_N_SPACES_SUCCESSFULLY);
                }
            }
            else
            {
                WindowRoomSync windowRoomSync = new WindowRoomSync(this.application.ActiveDocument.ActiveView.Name);
                windowRoomSync.ShowDialog();
                dialogResult = windowRoomSync.DialogResult;
                // An explicit false or a null result from closing the window stops here.
                if (dialogResult != true)
                    return;
                dialogResult = windowRoomSync.LevelSelect;
                if (dialogResult == true)
                {
                    List<Element> elementList = new List<Element>();
                    // The level scope means every Room among the active view's elements.
                    foreach (Element element in this.application.ActiveDocument.ActiveView.Elements)
                    {
                        if (element is Room)
                            elementList.Add(element);
                    }
                    RoomSnycProcessor.UpdateRooms(elementList, this.application);
                }
                else
                {
                    dialogResult = windowRoomSync.CurrentSelection;
                    if (dialogResult == true)
                    {
                        List<Element> elementList = new List<Element>();
                        foreach (Element element in this.application.ActiveDocument.Selection.Elements)
                        {
                            if (element is Room)
                                elementList.Add(element);
                        }
                        RoomSnycProcessor.UpdateRooms(elementList, this.application);
                    }
                    else
                    {
                        // Reached when neither level nor selection is chosen: every Room element
                        // in the active document.
                        RoomSnycProcessor.UpdateRooms(this.application.ActiveDocument.get_Elements(typeof(Room)), this.application);
                    }
                }
            }
        }

        private void LoadPhaseNames()
        {
            this.phaseNames = new List<string>();
            foreach (Phase phase in this.application.ActiveDocument.Phases)
            {
                // Duplicate phase names are kept once, in the order the document lists its phases.
                if (!this.phaseNames.Contains(phase.Name))
                    this.phaseNames.Add(phase.Name);
            }
        }

        private List<Space> GetSpace()
        {
            List<Space> space = new List<Space>();
            foreach (Element element in this.application.ActiveDocument.Selection.Elements)
            {
                if (element is Space)
                    space.Add((Space)element);
            }
            return space;
        }

        private List<Space> GetLevelSpaces()
        {
            List<Space> levelSpaces = new List<Space>();
            foreach (Element element in this.application.ActiveDocument.ActiveView.Elements)
            {
                if (element is Space)
                    levelSpaces.Add((Space)element);
            }
            return levelSpaces;
        }

        private List<Space> GetAllSpaces()
        {
            List<Space> allSpaces = new List<Space>();
            // The foreach casts each returned element to Space.
            foreach (Space space in this.application.ActiveDocument.get_Elements(typeof(Space)))
                allSpaces.Add(space);
            return allSpaces;
        }
    }
}
