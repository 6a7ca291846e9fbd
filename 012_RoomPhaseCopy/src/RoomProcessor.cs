/*
 * Recreates the rooms or spaces of one level that sit in a source phase, placing each new element
 * at the source element's plan point and optionally copying parameter values and tags. Both public
 * methods follow the same path. They read the active view's phase and gather every element of the
 * type. They keep two lists: elements on the level in the given source phase, and elements on the
 * level in the view's phase. Then they create a new element for each source element whose exact
 * location matches nothing in the second list. They only add elements, so the caller must already
 * have a transaction open.
 */
using RevitUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace RoomPhaseCopy
{
    /// <summary>
    /// Holds no state: every member is static and works only on the document reached through the
    /// passed application.
    /// </summary>
    public class RoomProcessor
    {
        /// <summary>
        /// Name of the phase parameter read from the active view and from every room, space and tag
        /// filter in both methods.
        /// </summary>
        private static string PhaseParameterName
        {
            get
            {
                return StringResources.at(-356862271);
            }
        }

        public static void CopyLevelSpaces(ElementId levelId, ElementId fromPhaseId, ElementId toPhaseId, RevitUtils.Application application, bool updateParameters, bool createTags, ILog log)
        {
            // fromPhase here comes from the active view, not from fromPhaseId; it stays null when
            // the view lacks the parameter or its value is not a Phase.
            Phase fromPhase = null;
            Parameter parameter_phase = application.View.get_Parameter(PhaseParameterName);
            if (parameter_phase != null)
            {
                ElementId _i = parameter_phase.AsElementId();
                fromPhase = application.ActiveDocument.get_Element(_i) as Phase;
            }
            List<Element> sourceSpaces = new List<Element>();
            List<Element> exsitingSpaces = new List<Element>();

            sourceSpaces = application.ActiveDocument.get_Elements(typeof(Space));
            // exsitingSpaces gets its own copy of the full list, so the RemoveAll on sourceSpaces
            // below does not shrink it.
            exsitingSpaces.AddRange(sourceSpaces.ToArray());

            // Keeps only spaces whose phase parameter exists and equals fromPhaseId and whose
            // level is levelId. The null checks come first, so a space with no phase parameter or
            // no level is dropped before the later calls on it are reached.
            sourceSpaces.RemoveAll(
                (Element e) => 
                    e.get_Parameter(PhaseParameterName) == null 
                    || e.get_Parameter(PhaseParameterName).AsElementId().Value != fromPhaseId.Value 
                    || ((Space)e).Level == null
                    || ((Space)e).Level.Id != levelId.Value);

            if (fromPhase != null)
            {
                // The existing list is filtered the same way, but against the view's phase; these
                // spaces are the positions that block a copy.
                exsitingSpaces.RemoveAll((Element e) => e.get_Parameter(PhaseParameterName) == null || e.get_Parameter(PhaseParameterName).AsElementId().Value != fromPhase.Id || ((Space)e).Level == null || ((Space)e).Level.Id != levelId.Value);
            }
            else
            {
                // With no view phase there is nothing to match against, so every source space
                // counts as new.
                exsitingSpaces.Clear();
            }
            Level level = (Level)application.ActiveDocument.get_Element(levelId);
            // The new spaces are made in toPhase.
            Phase toPhase = (Phase)application.ActiveDocument.get_Element(toPhaseId);

            List<Element> tagElements = new List<Element>();
            // All space tags in the document are fetched once here and filtered per source space
            // below.
            tagElements = application.ActiveDocument.get_Elements(typeof(SpaceTag));

            foreach (Element _space in sourceSpaces)
            {
                Space space = (Space)_space;
                LocationPoint space_location = space.Location;

                bool update = false;

                // A source space is skipped when any existing space has exactly equal X, Y and Z.
                // Example: a source at (10, 5, 0) and an existing space at (10, 5, 0) means no
                // copy, while an existing one at (10, 5.0001, 0) does not block it.
                foreach (Element _e in exsitingSpaces)
                {
                    Space e = (Space)_e;
                    LocationPoint location = e.Location;

                    if (location != null && space_location != null && space_location.X == location.X && space_location.Y == location.Y && space_location.Z == location.Z)
                    {
                        update = true;
                        break;
                    }
                }

                if (!update)
                {
                    // A space without a location point is passed over, and nothing is created for
                    // it.
                    if (space_location != null)
                    {
                        UV p = new UV(space_location.X, space_location.Y);
                        // Only X and Y are passed: the source's Z is dropped, and placement relies
                        // on the level plus this plan point.
                        Space new_e = application.ActiveDocument.Create.NewSpace(level, toPhase, p);

                        if (updateParameters)
                        {
                            // The new space's parameters are indexed by name so that each source
                            // parameter is written to the one of the same name. Dictionary.Add
                            // throws on a repeated name, and that call is outside the inner try,
                            // so the exception leaves this method and reaches the caller.
                            Dictionary<string, Parameter> source = new Dictionary<string, Parameter>();

                            foreach (Parameter param in new_e.Parameters)
                            {
                                source.Add(param.Name, param);
                            }
                            foreach (Parameter parameter in space.Parameters)
                            {
                                // Each copy has its own try with an empty catch. A name the new
                                // space lacks (KeyNotFoundException) or a Set that throws skips
                                // only that one parameter. Read-only parameters are not filtered
                                // out here, so any throw from setting them also lands in this
                                // catch.
                                try
                                {
                                    // Storage types outside these four cases, such as None, fall
                                    // through the switch and are not copied.
                                    switch (parameter.StorageType)
                                    {
                                        case StorageType.String:
                                            source[parameter.Name].Set(parameter.AsString());
                                            break;
                                        case StorageType.Double:
                                            source[parameter.Name].Set(parameter.AsDouble());
                                            break;
                                        case StorageType.Integer:
                                            source[parameter.Name].Set(parameter.AsInteger());
                                            break;
                                        case StorageType.ElementId:
                                            ElementId id_value = parameter.AsElementId();
                                            source[parameter.Name].Set(id_value);
                                            break;
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }

                        // Tags are copied whether or not the parameters are.
                        if (createTags)
                        {
                            // Each tag whose space is the source space is recreated on the new
                            // space at the old tag's X and Y; with no such tag, nothing is added.
                            foreach (SpaceTag etAttachedTag in tagElements.Where((Element x) => ((SpaceTag)x).Space.Id == space.Id).ToList<Element>())
                            {
                                LocationPoint location = etAttachedTag.Location;
                                SpaceTag tag = application.ActiveDocument.Create.NewSpaceTag(new_e, new UV(location.X, location.Y), null);

                                // Tag parameters are copied by name in the same way as space
                                // parameters, each one guarded by its own empty catch.
                                if (updateParameters)
                                {
                                    Dictionary<string, Parameter> tagSource = new Dictionary<string, Parameter>();
                                    foreach (Parameter item in tag.Parameters)
                                    {
                                        tagSource.Add(item.Name, item);
                                    }
                                    foreach (Parameter parameter in etAttachedTag.Parameters)
                                    {
                                        try
                                        {
                                            switch (parameter.StorageType)
                                            {
                                                case StorageType.String:
                                                    tagSource[parameter.Name].Set(parameter.AsString());
                                                    break;
                                                case StorageType.Double:
                                                    tagSource[parameter.Name].Set(parameter.AsDouble());
                                                    break;
                                                case StorageType.Integer:
                                                    tagSource[parameter.Name].Set(parameter.AsInteger());
                                                    break;
                                                case StorageType.ElementId:
                                                    ElementId id_value = parameter.AsElementId();
                                                    tagSource[parameter.Name].Set(id_value);
                                                    break;
                                            }
                                        }
                                        catch
                                        {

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
        /// Follows the same steps as CopyLevelSpaces but for rooms, with three differences. A
        /// source room without a location point is marked as matched and skipped. Read-only
        /// parameters are skipped before any Set. NewRoom receives only the level and the plan
        /// point.
        /// </summary>
        public static void CopyLevel(ElementId levelId, ElementId fromPhaseId, ElementId toPhaseId, RevitUtils.Application application, bool updateParameters, bool createTags, ILog log)
        {
            Phase fromPhase = null;
            Parameter parameter_phase = application.View.get_Parameter(PhaseParameterName);
            if (parameter_phase != null)
            {
                ElementId _i = parameter_phase.AsElementId();
                fromPhase = application.ActiveDocument.get_Element(_i) as Phase;
            }
            List<Element> sourceRooms = new List<Element>();
            List<Element> exsitingRooms = new List<Element>();

            sourceRooms = application.ActiveDocument.get_Elements(typeof(Room));
            exsitingRooms.AddRange(sourceRooms.ToArray());

            // Same filter as for spaces: the phase parameter equals fromPhaseId and the level
            // equals levelId.
            sourceRooms.RemoveAll((Element e) => e.get_Parameter(PhaseParameterName) == null || e.get_Parameter(PhaseParameterName).AsElementId().Value != fromPhaseId.Value || ((Room)e).Level == null || ((Room)e).Level.Id != levelId.Value);

            if (fromPhase != null)
            {
                // Existing rooms are those on this level in the active view's phase; an exact X,
                // Y, Z match with one of them prevents a copy.
                exsitingRooms.RemoveAll((Element e) => e.get_Parameter(PhaseParameterName) == null || e.get_Parameter(PhaseParameterName).AsElementId().Value != fromPhase.Id || ((Room)e).Level == null || ((Room)e).Level.Id != levelId.Value);
            }
            else
            {
                exsitingRooms.Clear();
            }

            Level level = (Level)application.ActiveDocument.get_Element(levelId);
            Phase toPhase = (Phase)application.ActiveDocument.get_Element(toPhaseId);

            List<Element> tagElements = new List<Element>();
            tagElements = application.ActiveDocument.get_Elements(typeof(RoomTag));

            foreach (Element _room in sourceRooms)
            {
                Room room = (Room)_room;
                LocationPoint source_location = room.Location;

                bool update = false;

                // Marking a missing location as matched sends it down the skip path, so the X and
                // Y reads before NewRoom are never reached with a null location.
                if (source_location == null)
                {
                    update = true;
                }

                foreach (Element _e in exsitingRooms)
                {
                    Room e = (Room)_e;
                    LocationPoint location = e.Location;

                    // Same exact-equality test as for spaces; any difference in a coordinate
                    // counts as no match.
                    if (source_location != null && location != null && source_location.X == location.X && source_location.Y == location.Y && source_location.Z == location.Z)
                    {
                        update = true;
                        break;
                    }
                }

                if (!update)
                {
                    UV p = new UV(source_location.X, source_location.Y);
                    // The new room is placed at the source room's X and Y on level.
                    Room new_room = application.ActiveDocument.Create.NewRoom(level, p);

                    if (updateParameters)
                    {
                        // Keyed by name like the space parameters; a repeated name makes Add throw
                        // outside any try, so the exception leaves this method.
                        Dictionary<string, Parameter> source = new Dictionary<string, Parameter>();

                        foreach (Parameter param in new_room.Parameters)
                        {
                            source.Add(param.Name, param);
                        }
                        foreach (Parameter parameter in room.Parameters)
                        {
                            try
                            {
                                // Read-only parameters are skipped up front instead of being left
                                // to the catch below.
                                if (parameter.IsReadOnly)
                                {
                                    continue;
                                }
                                switch (parameter.StorageType)
                                {
                                    case StorageType.String:
                                        source[parameter.Name].Set(parameter.AsString());
                                        break;
                                    case StorageType.Double:
                                        source[parameter.Name].Set(parameter.AsDouble());
                                        break;
                                    case StorageType.Integer:
                                        source[parameter.Name].Set(parameter.AsInteger());
                                        break;
                                    case StorageType.ElementId:
                                        ElementId id_value = parameter.AsElementId();
                                        source[parameter.Name].Set(id_value);
                                        break;
                                }
                            }
                            catch
                            {

                            }
                        }
                    }

                    // As with spaces, tags are recreated whether or not the parameters are copied.
                    if (createTags)
                    {
                        // Tags referring to the source room are recreated on new_room at each old
                        // tag's own X and Y.
                        foreach (RoomTag etAttachedTag in tagElements.Where((Element x) => ((RoomTag)x).Room.Id == room.Id).ToList<Element>())
                        {
                            LocationPoint location = etAttachedTag.Location;
                            RoomTag tag = application.ActiveDocument.Create.NewRoomTag(new_room, new UV(location.X, location.Y), null);

                            if (updateParameters)
                            {

                                Dictionary<string, Parameter> tagSource = new Dictionary<string, Parameter>();

                                foreach (Parameter param in tag.Parameters)
                                {
                                    tagSource.Add(param.Name, param);
                                }

                                foreach (Parameter parameter in etAttachedTag.Parameters)
                                {
                                    try
                                    {

                                        // Same by-name copy as for the room's own parameters but
                                        // without the read-only check, so a throw from any tag
                                        // parameter falls to the empty catch and only that
                                        // parameter is skipped.
                                        switch (parameter.StorageType)
                                        {
                                            case StorageType.String:
                                                tagSource[parameter.Name].Set(parameter.AsString());
                                                break;
                                            case StorageType.Double:
                                                tagSource[parameter.Name].Set(parameter.AsDouble());
                                                break;
                                            case StorageType.Integer:
                                                tagSource[parameter.Name].Set(parameter.AsInteger());
                                                break;
                                            case StorageType.ElementId:
                                                ElementId id_value = parameter.AsElementId();
                                                tagSource[parameter.Name].Set(id_value);
                                                break;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }

                        }

                    }

                    continue;
                }

            }
        }
    }
}
