/*
 * Reads rooms and spaces from a chosen scope of the active Revit model, collects surface
 * materials, compound layers, ceiling heights and door and window data for each, and writes that
 * data into room or space parameters as set by a list of mappings. StartRoomParameterExtractor
 * shows the mapping dialog and, on OK, hands the scope and mappings to ExtractRoomParameters.
 * GetRoomInformation builds one RoomParameterContainer per room or space. Get_Boundaries then
 * fills these containers in a fixed order: spaces are linked to rooms first, then walls with their
 * doors and windows are read, then floors and ceilings. The write loop reads the filled containers
 * and can create missing target parameters after asking the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using log4net.Core;
using System.Windows.Forms;
using RevitUtils;
  


namespace RoomParameterExtractor
{
    /// <summary>
    /// Holds only static entry points and helpers; the public constructor does nothing and no
    /// instance state is kept.
    /// </summary>
    public class RoomParameterProcessor
    {
       
        public RoomParameterProcessor()
        {
           
        }

      
        /// <summary>
        /// Entry point that shows the modal mapping dialog and runs the extraction only when the
        /// dialog closed through OK.
        /// </summary>
        public static void StartRoomParameterExtractor(RevitUtils.Application application)
        {
            
            WindowRoomSurfaceParameterExtractor wrspe = new WindowRoomSurfaceParameterExtractor();
            wrspe.ShowDialog();

            // DialogResult is a nullable bool, so closing the window any other way gives false or
            // null and nothing is written.
            if (wrspe.DialogResult == true)
            {
                ExtractRoomParameters(application, wrspe.SelectionType, wrspe.ParameterList);
            }
        }

        /// <summary>
        /// The work after the dialog: collects room data from the chosen scope and writes each
        /// checked mapping into every collected room or space.
        /// </summary>
        public static void ExtractRoomParameters(RevitUtils.Application application, string selectionType, List<ParameterMappingContainer> parameterList)
        {
            {
                // The scope string comes from the dialog's SelectionType. Anything other than the
                // selected or all-elements strings, including the visible-elements choice, falls
                // through to the active view's elements.
                List<RoomParameterContainer> rpcList;
                if (selectionType == Strings._2_SelectedElements)
                {
                    // Only the current selection is sorted, so rooms or spaces must themselves be
                    // selected to be processed; instances in the selection also feed the list of
                    // document names searched for rooms.
                    rpcList = GetRoomInformation(application.ActiveDocument.Selection.Elements, application);
                }
                else if (selectionType == Strings._3_AllElements)
                {
                    rpcList = GetRoomInformation(application.ActiveDocument.Elements, application);
                }
                else
                {
                    rpcList = GetRoomInformation(application.ActiveDocument.ActiveView.Elements, application);
                }

                // Shared across every mapping and container: once the user accepts the yes-to-all
                // prompt this stays true, so later missing parameters skip that second prompt and
                // are created with the flag set.
                bool yesToAll = false;

                // Mappings form the outer loop and containers the inner one, so each mapping is
                // written to every room before the next mapping starts; mappings with Update false
                // are skipped entirely.
                foreach (ParameterMappingContainer parcon in parameterList)
                {

                    if (parcon.Update)
                    {
                        foreach (RoomParameterContainer rpc in rpcList)
                        {
                            Parameter parameter;

                            #region Get Parameter
                            // A container that holds a Space writes to the space even when a
                            // paired Room is also present; only containers without a Space write
                            // to the Room.
                            if (rpc.Space != null)
                            {
                                parameter = rpc.Space.get_Parameter(parcon.RoomParameter);

                                if (parameter == null)
                                {
                                    // Asks whether to create the missing parameter; answering No
                                    // leaves parameter null, which ends the run below.
                                    if (MessageBox.Show(Strings._10_CouldNotFindParameter_start + parcon.RoomParameter + Strings._9_CouldNotFindParameter_end, Strings._11_Caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        if (yesToAll || MessageBox.Show(Strings._8_CreateYesToAllMessage, Strings._7_CreateYesToAllCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            yesToAll = true;
                                        }

                                        // After a Yes to the first prompt the parameter is created
                                        // whatever the answer to the second prompt, which only
                                        // decides the flag passed in; the parameter is then looked
                                        // up again on the same space.
                                        SharedParameterCreator.CreateSharedParameter(
                                            application, 
                                            parcon.RoomParameter, 
                                            typeof(RevitUtils.Space),
                                            yesToAll);

                                        parameter = rpc.Space.get_Parameter(parcon.RoomParameter);
                                    }
                                }
                            }
                            else
                            {
                                parameter = rpc.Room.get_Parameter(parcon.RoomParameter);

                                if (parameter == null)
                                {
                                    if (MessageBox.Show(Strings._10_CouldNotFindParameter_start + parcon.RoomParameter + Strings._12_CouldNotFindParameter_end, Strings._11_Caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        if (yesToAll || MessageBox.Show(Strings._8_CreateYesToAllMessage, Strings._7_CreateYesToAllCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            yesToAll = true;
                                        }

                                        // Same flow as for spaces, but the shared parameter is
                                        // created for the Room type and looked up again on the
                                        // room.
                                        SharedParameterCreator.CreateSharedParameter(
                                            application, 
                                            parcon.RoomParameter, 
                                            typeof(RevitUtils.Room),
                                            yesToAll);

                                        parameter = rpc.Room.get_Parameter(parcon.RoomParameter);
                                    }
                                }
                            }

                            // Still null means the user declined or creation did not yield the
                            // parameter. The message is shown and the method returns at once, so
                            // the remaining containers and mappings are not processed, while
                            // values already set stay in place.
                            if (parameter == null)
                            {
                                MessageBox.Show(Strings._13_NotAbleToCreateParameter_start + parcon.RoomParameter + Strings._14_NotAbleToCreateParameter_end);
                                return;
                            }
                            #endregion
                           

                            // An exception while setting one value is reported and the loop
                            // carries on with the next container.
                            try
                            {
                                // The mapping's Surface picks which collected data to use.
                                // Ceiling, floor and wall each offer a material list and a
                                // compound-layer list, and SurfaceToUse picks the first entry, the
                                // last entry, or all entries joined.
                                if (parcon.Surface == Strings._6_Ceiling)
                                {
                                    if (parcon.SourceParameter == Strings._15_RoomCeilingHeight)
                                    {
                                        // Writes the display string of the ceiling height taken
                                        // from the matching ceiling element, not the raw double.
                                        parameter.Set(rpc.CeilingHeightString);

                                    }
                                    else if (parcon.SourceParameter == Strings._16_RoomCeilingMaterial)
                                    {
                                        // An empty list writes nothing, so the target parameter
                                        // keeps whatever value it had.
                                        if (rpc.CeilingMaterials.Count > 0)
                                        {
                                            if (parcon.SurfaceToUse == ParameterMappingContainer.FIRSTINLIST)
                                            {
                                                parameter.Set(rpc.CeilingMaterials[0]);
                                            }
                                            else if (parcon.SurfaceToUse == ParameterMappingContainer.LASTINLIST)
                                            {
                                                // Lists hold distinct names in the order the
                                                // collection steps met them, so first and last
                                                // follow element visit order.
                                                parameter.Set(rpc.CeilingMaterials[rpc.CeilingMaterials.Count- 1]);
                                            }
                                            else
                                            {
                                                // Joining example: entries Concrete and Paint build
                                                // "Concrete, Paint, " and Substring drops the last
                                                // two characters to give "Concrete, Paint". The
                                                // Count check above ensures the string is at least
                                                // two characters long here.
                                                string matList = string.Empty;
                                                foreach(string str in rpc.CeilingMaterials)
                                                {
                                                    matList += str+", ";
                                                }
                                                parameter.Set(matList.Substring(0, matList.Length - 2));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any ceiling source other than height or material reads
                                        // the compound-structure layer names instead.
                                        if (rpc.CeilingCompoundStructures.Count>0)
                                        {
                                            if (parcon.SurfaceToUse == ParameterMappingContainer.FIRSTINLIST)
                                            {
                                                parameter.Set(rpc.CeilingCompoundStructures[0]);
                                            }
                                            else if (parcon.SurfaceToUse == ParameterMappingContainer.LASTINLIST)
                                            {
                                                parameter.Set(rpc.CeilingCompoundStructures[rpc.CeilingCompoundStructures.Count - 1]);
                                            }
                                            else
                                            {
                                                string structList = string.Empty;
                                                foreach (string str in rpc.CeilingCompoundStructures)
                                                {
                                                    structList += str + ", ";
                                                }
                                                parameter.Set(structList.Substring(0, structList.Length - 2));
                                            }
                                        }
                                                                                    
                                    }
                                }
                                else if (parcon.Surface == Strings._19_Floor)
                                {
                                    if (parcon.SourceParameter == Strings._16_RoomCeilingMaterial)
                                    {
                                        if (rpc.FloorMaterials.Count > 0)
                                        {
                                            if (parcon.SurfaceToUse == ParameterMappingContainer.FIRSTINLIST)
                                            {
                                                parameter.Set(rpc.FloorMaterials[0]);
                                            }
                                            else if (parcon.SurfaceToUse == ParameterMappingContainer.LASTINLIST)
                                            {
                                                parameter.Set(rpc.FloorMaterials[rpc.FloorMaterials.Count - 1]);
                                            }
                                            else
                                            {
                                                string matList = string.Empty;
                                                foreach (string str in rpc.FloorMaterials)
                                                {
                                                    matList += str + ", ";
                                                }
                                                parameter.Set(matList.Substring(0, matList.Length - 2));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Floor mappings that take this branch read the floor's
                                        // compound-structure layer names, with the same first,
                                        // last or joined choice.
                                        if (rpc.FloorCompoundStructures.Count > 0)
                                        {
                                            if (parcon.SurfaceToUse == ParameterMappingContainer.FIRSTINLIST)
                                            {
                                                parameter.Set(rpc.FloorCompoundStructures[0]);
                                            }
                                            else if (parcon.SurfaceToUse == ParameterMappingContainer.LASTINLIST)
                                            {
                                                parameter.Set(rpc.FloorCompoundStructures[rpc.FloorCompoundStructures.Count - 1]);
                                            }
                                            else
                                            {
                                                string structList = string.Empty;
                                                foreach (string str in rpc.FloorCompoundStructures)
                                                {
                                                    structList += str + ", ";
                                                }
                                                parameter.Set(structList.Substring(0, structList.Length - 2));
                                            }
                                        }                                            
                                    }
                                }
                                 else if (parcon.Surface == Strings._31_Window)
                                {
                                    // Window values are already joined strings built per room from
                                    // every window in its walls, so the whole string is written
                                    // regardless of SurfaceToUse; the checks are separate ifs, not
                                    // an else chain.
                                    if (parcon.SourceParameter == Strings._24_WindowHeadHeight)
                                    {
                                        parameter.Set(rpc.WindowHeadHeight);
                                    }
                                    if (parcon.SourceParameter == Strings._25_WindowSillHeight)
                                    {
                                        parameter.Set(rpc.WindowSillHeight);
                                    }
                                     if (parcon.SourceParameter == Strings._28_WindowId)
                                    {
                                        parameter.Set(rpc.WindowName);
                                    }
                                }
                                else if (parcon.Surface == Strings._28_Door)
                                {
                                    if (parcon.SourceParameter == Strings._24_WindowHeadHeight)
                                    {
                                        parameter.Set(rpc.DoorHeadHeight);
                                    }
                                    if (parcon.SourceParameter == Strings._25_WindowSillHeight) 
                                    {
                                        parameter.Set(rpc.DoorSillHeight);
                                    }
                                     if (parcon.SourceParameter == Strings._28_WindowId)
                                    {
                                        parameter.Set(rpc.DoorName);
                                    }
                                    if (parcon.SourceParameter == Strings._36_DoorFinish)
                                    {
                                        parameter.Set(rpc.DoorFinish);
                                    }
                                }
                                else 
                                {
                                    // Any surface other than ceiling, floor, window or door lands
                                    // here and reads the data collected from the room's bounding
                                    // walls.
                                    if (parcon.SourceParameter == Strings._16_RoomCeilingMaterial)
                                    {
                                        if (rpc.WallMaterials.Count > 0)
                                        {
                                            if (parcon.SurfaceToUse == ParameterMappingContainer.FIRSTINLIST)
                                            {
                                                parameter.Set(rpc.WallMaterials[0]);
                                            }
                                            else if (parcon.SurfaceToUse == ParameterMappingContainer.LASTINLIST)
                                            {
                                                parameter.Set(rpc.WallMaterials[rpc.WallMaterials.Count - 1]);
                                            }
                                            else
                                            {
                                                string matList = string.Empty;
                                                foreach (string str in rpc.WallMaterials)
                                                {
                                                    matList += str + ", ";
                                                }
                                                parameter.Set(matList.Substring(0, matList.Length - 2));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (rpc.WallCompoundStructures.Count > 0)
                                        {
                                            if (parcon.SurfaceToUse == ParameterMappingContainer.FIRSTINLIST)
                                            {
                                                parameter.Set(rpc.WallCompoundStructures[0]);
                                            }
                                            else if (parcon.SurfaceToUse == ParameterMappingContainer.LASTINLIST)
                                            {
                                                parameter.Set(rpc.WallCompoundStructures[rpc.WallCompoundStructures.Count - 1]);
                                            }
                                            else
                                            {
                                                string structList = string.Empty;
                                                foreach (string str in rpc.WallCompoundStructures)
                                                {
                                                    structList += str + ", ";
                                                }
                                                parameter.Set(structList.Substring(0, structList.Length - 2));
                                            }
                                        }                                            
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                RoomParameterExtractorApplication.ReportError(exc);
                            }
                        }
                    } //end parameter update
                }
            }//end dialog
        }

        /// <summary>
        /// Sorts the scope's elements into containers. Each Space becomes a container carrying its
        /// own Room when it has one, each Room becomes a room-only container, and each Instance
        /// adds its ObjectTypeName to keynoteProviders, which later decides which other documents
        /// are searched for rooms. Other elements are ignored.
        /// </summary>
        private static List<RoomParameterContainer> GetRoomInformation(List<Element> elements, RevitUtils.Application app)
        {
            List<RoomParameterContainer> rpcList = new List<RoomParameterContainer>();

            List<string> keynoteProviders = new List<string>();

            // Any exception, including one raised while boundaries are collected, is reported, and
            // the list built so far is still returned, possibly with partly filled containers.
            try
            {

            #region Get Rooms and Spaces
            foreach (Element element in elements)
            {
                if(element is Instance) keynoteProviders.Add(element.ObjectTypeName);

                else if (element is Space)
                {
                    RoomParameterContainer rpc = new RoomParameterContainer();
                    rpc.Space = element as Space;

                    // A space without a room is still kept, since it can be given one from another
                    // document later.
                    if (rpc.Space.Room != null) 
                    {
                        rpc.Room = rpc.Space.Room; 
                    }

                    rpcList.Add(rpc);
                }
                else if (element is Room)
                {
                    RoomParameterContainer rpc = new RoomParameterContainer();
                    rpc.Room = element as Room;

                    rpcList.Add(rpc);
                }
                
            }
            #endregion    
           
            Get_Boundaries(app, rpcList, keynoteProviders);
            }
            catch(Exception exc)
            {
                RoomParameterExtractorApplication.ReportError(exc);
            }
        
            return rpcList;        
        }
              
       

        /// <summary>
        /// Order matters: spaces are matched to rooms first so that the filter below keeps them.
        /// Containers still without a Room skip wall, door, window, floor and ceiling collection
        /// but stay in rpcList and are still written to.
        /// </summary>
        private static void Get_Boundaries(RevitUtils.Application app, List<RoomParameterContainer> rpcList, 
            List<string>keynoteProviders)
        {
            Get_External_RoomInformation_for_Spaces(app, rpcList, keynoteProviders);

            List<RoomParameterContainer> rpcFilteredList = rpcList.Where(rpc => rpc.Room != null).ToList();

            // Nested doors and windows are looked up among the active document's elements,
            // whatever scope the user chose.
            Get_Walls_Windows_Doors(rpcFilteredList, app.ActiveDocument.Elements);
                      
            Get_Ceiling_Floor_Multiple_Documents(rpcFilteredList);
        }

        /// <summary>
        /// Groups containers by the PathName of their room's document, so rooms from the host model
        /// and from each other open document are matched only against floors and ceilings of their
        /// own document.
        /// </summary>
        private static void Get_Ceiling_Floor_Multiple_Documents(List<RoomParameterContainer> rpcList)
        {
            List<Document> docList = new List<Document>();

            //Create List of Unique Documents
            foreach (RoomParameterContainer rpc in rpcList)
            {                   
                if (rpc.Room != null)
                {
                    // Duplicates are judged by PathName, so two Document objects with the same
                    // path count as one.
                    bool goAhead = true;

                    foreach (Document doc in docList)
                    {
                        if (doc.PathName == rpc.Room.Document.PathName)
                        {
                            goAhead = false;
                        }
                    }
                    if (goAhead) docList.Add(rpc.Room.Document);
                }
            }

            foreach (Document doc in docList)
            {

                // Every container here has a Room because the caller filtered them, so rpc.Room is
                // not null inside this lambda.
                List<RoomParameterContainer> rpcDocList = rpcList.Where(
                    rpc => rpc.Room.Document.PathName == doc.PathName).ToList();

                foreach (Element element in doc.Elements)
                {
                    // A floor matches a room when both are on the same level and the room's
                    // location point lies inside the floor's bounding box in plan; Z is not
                    // compared. Example: a point at (5, 3) with a box from (0, 0) to (10, 8)
                    // matches, while (12, 3) does not.
                    if (element is Floor)
                    {
                        

                        foreach (RoomParameterContainer rpc in rpcDocList)
                        {
                            if (rpc.Room.Level.Id == element.Level.Id)
                            {
                                LocationPoint location = rpc.Room.Location;

                                // Rooms without a location point are skipped.
                                if (location != null)
                                {
                                    BoundingBoxXYZ box = element.BoundingBox;

                                    if (location.X >= box.Min.X && location.X <= box.Max.X &&
                                       location.Y >= box.Min.Y && location.Y <= box.Max.Y)
                                    {
                                        // Names are added only when not already listed, so several
                                        // floors under one room give one distinct list in
                                        // first-seen order.
                                        foreach (string mat in element.Materials)
                                        {
                                            if (!rpc.FloorMaterials.Contains(mat))
                                            {
                                                rpc.FloorMaterials.Add(mat);
                                            }
                                        }

                                        foreach (string compoundFloor in ((Floor)element).CompoundStructureLayers)
                                        {
                                            if (!rpc.FloorCompoundStructures.Contains(compoundFloor))
                                            {
                                                rpc.FloorCompoundStructures.Add(compoundFloor);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (element is CeilingAndFloor)
                    {
                        foreach (RoomParameterContainer rpc in rpcDocList)
                        {
                            if (rpc.Room.Level.Id == element.Level.Id)
                            {
                                LocationPoint location = rpc.Room.Location;
                                BoundingBoxXYZ box = element.BoundingBox;

                                if (location != null &&
                                   location.X >= box.Min.X && location.X <= box.Max.X &&
                                   location.Y >= box.Min.Y && location.Y <= box.Max.Y)
                                {
                                    foreach (string mat in element.Materials)
                                    {
                                        if (!rpc.CeilingMaterials.Contains(mat))
                                        {
                                            rpc.CeilingMaterials.Add(mat);
                                        }
                                    }
                                   
                                    foreach (Parameter parameter in element.Parameters)
                                    {
                                        if (parameter.Name == Strings._37_CeilingHeight)
                                        {
                                            // Both the raw double and its display string are kept;
                                            // only the string is written by the mapping loop. When
                                            // several matching ceilings carry the height
                                            // parameter, the last one visited wins.
                                            rpc.CeilingHeight = parameter.AsDouble();
                                            rpc.CeilingHeightString = parameter.AsValueString();
                                        }
                                    }

                                    foreach (string compoundCeiling in ((CeilingAndFloor)element).CompoundStructureLayers)
                                    {
                                        if (!rpc.CeilingCompoundStructures.Contains(compoundCeiling))
                                        {
                                            rpc.CeilingCompoundStructures.Add(compoundCeiling);
                                        }
                                    }
                                 }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each room, walks the walls from GetWalls, gathering distinct wall material and layer
        /// names and then the doors and windows hosted in each wall. The string fields below are
        /// expected to start empty rather than null.
        /// </summary>
        private static void Get_Walls_Windows_Doors(List<RoomParameterContainer> rpcList, List<Element> elementList)
        {
            foreach (RoomParameterContainer rpc in rpcList)
            {
                if (rpc.Room != null)
                {
                    Wall[] walls = rpc.Room.GetWalls();
                    foreach (Wall wall in walls)
                    {
                        foreach (string mat in wall.Materials)
                        {
                            if (!rpc.WallMaterials.Contains(mat))
                            {
                                rpc.WallMaterials.Add(mat);
                            }
                        }

                        foreach (string compoundWall in wall.CompoundStructureLayers)
                        {
                            if (!rpc.WallCompoundStructures.Contains(compoundWall))
                            {
                                rpc.WallCompoundStructures.Add(compoundWall);
                            }
                        }

                        // Hosted instances are found by passing the element list in; the category
                        // name is upper-cased before the Contains test, and doors are tested
                        // before windows.
                        FamilyInstance[] instances = wall.GetNestedInstances(elementList);
                        foreach (FamilyInstance instance in instances)
                        {
                            
                            if (instance.Category.Name.ToUpper().Contains(Strings._29_Doors))
                            {
                                // Names build one joined string per room: the first instance sets
                                // it and later ones are appended after Strings._11_Comma unless
                                // their text already appears. Contains is a substring test, so a
                                // name that is part of an existing one is also skipped.
                                if (rpc.DoorName != string.Empty && !rpc.DoorName.Contains(instance.ToString()))
                                {
                                    rpc.DoorName = rpc.DoorName + Strings._11_Comma + instance.ToString();
                                }
                                else if (rpc.DoorName == string.Empty)
                                {
                                    rpc.DoorName = instance.ToString();
                                }

                                // Head and sill heights are gathered the same way, matched by
                                // parameter definition name, as distinct display strings. Example:
                                // doors with head heights 2100, 2100 and 2400 give "2100", the
                                // comma string, then "2400".
                                foreach (Parameter param in instance.Parameters)
                                {
                                    if (param.Definition.Name == Strings._24_WindowHeadHeight)
                                    {
                                        if (rpc.DoorHeadHeight != string.Empty && 
                                            !rpc.DoorHeadHeight.Contains(param.AsValueString()))
                                        {
                                            rpc.DoorHeadHeight = rpc.DoorHeadHeight + Strings._11_Comma + param.AsValueString();
                                        }
                                        else if (rpc.DoorHeadHeight == string.Empty)
                                        {
                                            rpc.DoorHeadHeight = param.AsValueString();
                                        }
                                    }
                                    if (param.Definition.Name == Strings._25_WindowSillHeight)
                                    {
                                        if (rpc.DoorSillHeight != string.Empty && 
                                            !rpc.DoorSillHeight.Contains(param.AsValueString()))
                                        {
                                            rpc.DoorSillHeight = rpc.DoorSillHeight + Strings._11_Comma + param.AsValueString();
                                        }
                                        else if (rpc.DoorSillHeight == string.Empty)
                                        {
                                            rpc.DoorSillHeight = param.AsValueString();
                                        }
                                    }
                                }
                            }
                            else if (instance.Category.Name.ToUpper().Contains(Strings._30_Windows))
                            {                               
                                if (rpc.WindowName != string.Empty && !rpc.WindowName.Contains(instance.ToString()))
                                {
                                    rpc.WindowName = rpc.WindowName + Strings._11_Comma + instance.ToString();
                                }
                                else if (rpc.WindowName == string.Empty)
                                {
                                    rpc.WindowName = instance.ToString();
                                }
                                
                                foreach (Parameter param in instance.Parameters)
                                {
                                    if (param.Definition.Name == Strings._24_WindowHeadHeight)
                                    {
                                        if (rpc.WindowHeadHeight != string.Empty && 
                                            !rpc.WindowHeadHeight.Contains(param.AsValueString()))
                                        {
                                            rpc.WindowHeadHeight = rpc.WindowHeadHeight + Strings._11_Comma + param.AsValueString();
                                        }
                                        else if (rpc.WindowHeadHeight == string.Empty)
                                        {
                                            rpc.WindowHeadHeight = param.AsValueString();
                                        }
                                    }
                                    if (param.Definition.Name == Strings._25_WindowSillHeight)
                                    {
                                        if (rpc.WindowSillHeight != string.Empty && 
                                            !rpc.WindowSillHeight.Contains(param.AsValueString()))
                                        {
                                            rpc.WindowSillHeight = rpc.WindowSillHeight + Strings._11_Comma + 
                                                param.AsValueString();
                                        }
                                        else if (rpc.WindowSillHeight == string.Empty)
                                        {
                                            rpc.WindowSillHeight = param.AsValueString();
                                        }
                                    }
                                }
                            }
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Fills Room on containers flagged NeedsExternalProcessing. Rooms are collected from the
        /// active document and from documents whose path contains a keynoteProviders name. Then,
        /// for each such space, every parameter whose upper-cased name contains the comment string
        /// is compared against room numbers, and a match sets the space's Room.
        /// </summary>
        private static void Get_External_RoomInformation_for_Spaces(RevitUtils.Application app, 
            List<RoomParameterContainer> rpcList, List<string> keynoteProviders)
        {
            List<RoomParameterContainer> rpcListNeedRooms = 
                rpcList.Where(rpc => rpc.NeedsExternalProcessing).ToList();

            // With no flagged containers the document scan is skipped entirely.
            if (rpcListNeedRooms.Count > 0)
            {

                #region Get Rooms from Linked Documents
                List<RevitUtils.Room> roomList = new List<RevitUtils.Room>();
                foreach (Document document in app.Documents)
                {
                    // The active document is always searched once. Any other document is
                    // searched when its path contains a collected instance type name.
                    if (keynoteProviders.Any(provider => document.PathName.Contains(provider)) ||
                        app.ActiveDocument.PathName == document.PathName)
                    {
                        // get_Elements with typeof(Room) limits each searched document to its
                        // rooms.
                        foreach (Element element in document.get_Elements(typeof(Room)))
                        {
                            roomList.Add((Room)element);
                        }
                    }
                }
                #endregion

                foreach (RoomParameterContainer rpc in rpcListNeedRooms)
                {
                    foreach (var param in rpc.Space.Parameters)
                    {
                        if (param.Name.ToUpper().Contains(Strings._23_Comment))
                        {
                            // The first room with that number across all searched documents is
                            // used. If several parameters match, a later match replaces an earlier
                            // one, and no match leaves Room as it was.
                            Room room = roomList.Where(r => r.Number == param.AsString()).FirstOrDefault();
                            if (room != null)
                            {
                                rpc.Room = room;
                            }
                        }
                    }
                }
            }
        }
    }
}
