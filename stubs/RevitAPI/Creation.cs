// Stand-in for the host API's creation helpers (Autodesk.Revit.Creation): new rooms, spaces and their tags
// in the document, and the application's category sets and bindings.
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        internal Application() { }
        public CategorySet NewCategorySet() { return new CategorySet(); }
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) { return new InstanceBinding(categorySet); }
        public TypeBinding NewTypeBinding(CategorySet categorySet) { return new TypeBinding(categorySet); }
    }

    public class Document
    {
        private readonly Autodesk.Revit.DB.Document _document;
        internal Document(Autodesk.Revit.DB.Document document) { _document = document; }

        /// <summary>A room on the level, its location point at (u, v) on the level's elevation, in the last phase.</summary>
        public Room NewRoom(Level level, UV point)
        {
            return InPhase(_document.AddElement<Room>(Spatial(BuiltInCategory.OST_Rooms, level, point)), LastPhase);
        }

        public Space NewSpace(Level level, UV point)
        {
            return InPhase(_document.AddElement<Space>(Spatial(BuiltInCategory.OST_MEPSpaces, level, point)), LastPhase);
        }

        public Space NewSpace(Level level, Phase phase, UV point)
        {
            return InPhase(_document.AddElement<Space>(Spatial(BuiltInCategory.OST_MEPSpaces, level, point)), phase);
        }

        private Phase LastPhase
        {
            get { PhaseArray phases = _document.Phases; return phases.IsEmpty ? null : phases[phases.Size - 1]; }
        }

        // The phase a room or space is in is its ROOM_PHASE parameter (where it has one), set when it is made.
        private static T InPhase<T>(T element, Phase phase) where T : SpatialElement
        {
            Parameter p = element.get_Parameter(BuiltInParameter.ROOM_PHASE);
            if (p != null && phase != null) p.RawValue = phase.Id.IntegerValue;
            return element;
        }

        /// <summary>A tag of the room at (u, v) in the view (the active view when none is given).</summary>
        public RoomTag NewRoomTag(LinkElementId roomId, UV point, ElementId viewId)
        {
            return _document.AddElement<RoomTag>(Tag(BuiltInCategory.OST_RoomTags, "Room", roomId.HostElementId, point, viewId));
        }

        public SpaceTag NewSpaceTag(Space space, UV point, View view)
        {
            return _document.AddElement<SpaceTag>(Tag(BuiltInCategory.OST_MEPSpaceTags, "Space", space.Id, point, view == null ? null : view.Id));
        }

        private Dictionary<string, string> Spatial(BuiltInCategory category, Level level, UV point)
        {
            return new Dictionary<string, string> {
                { "Category", TextNote.CategoryName(_document, category) },
                { "Level", level.Id.IntegerValue.ToString() },
                { "Point", new XYZ(point.U, point.V, level.Elevation).Format() } };
        }

        private Dictionary<string, string> Tag(BuiltInCategory category, string link, ElementId taggedId, UV point, ElementId viewId)
        {
            ElementId owner = viewId ?? (_document.ActiveView == null ? null : _document.ActiveView.Id);
            return new Dictionary<string, string> {
                { "Category", TextNote.CategoryName(_document, category) },
                { link, taggedId.IntegerValue.ToString() },
                { "OwnerView", owner == null ? null : owner.IntegerValue.ToString() },
                { "Point", new XYZ(point.U, point.V, 0).Format() } };
        }
    }
}
