// Stand-in for the host API's element classes (Autodesk.Revit.DB and its Architecture, Mechanical, Plumbing,
// Electrical and Structure namespaces). The model file names an element's class (Class="Room"); links to
// other elements are id attributes (Type, Level, Host, Room, Space, Area, Family), see ModelFile.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.DB
{
    public class Level : Element
    {
        public double Elevation
        {
            get
            {
                Parameter p = get_Parameter(BuiltInParameter.LEVEL_ELEV);
                return p != null ? p.AsDouble() : GetDoubleAttribute("Elevation");
            }
        }
    }

    public class Phase : Element { }

    public class Material : Element
    {
        // Family editor (Material.cs): colour and transparency are the attributes Color="r,g,b" and Transparency.
        public Color Color
        {
            get { return Color.Parse(GetAttribute("Color")); }
            set { SetAttribute("Color", value.Format()); }
        }

        public int Transparency
        {
            get { string t = GetAttribute("Transparency"); return t == null ? 0 : int.Parse(t); }
            set
            {
                if (value < 0 || value > 100)
                    throw new Autodesk.Revit.Exceptions.ArgumentException("The transparency must be between 0 and 100.");
                SetAttribute("Transparency", value.ToString());
            }
        }

        /// <summary>A new material named so; the name must be new among the document's materials.</summary>
        public static ElementId Create(Document document, string name)
        {
            if (string.IsNullOrEmpty(name) || document.Elements.Values.OfType<Material>().Any(m => m.Name == name))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The name " + name + " is already in use by a material.");
            return document.AddElement<Material>(new Dictionary<string, string> { { "Name", name } }).Id;
        }
    }

    public class Family : Element { }

    public class Group : Element { }

    public class FilterElement : Element { }

    public class FamilySymbol : ElementType
    {
        public Family Family { get { return GetLinkedElement("Family") as Family; } }
    }

    public class AnnotationSymbolType : FamilySymbol { }

    public class WallType : HostObjAttributes { }

    public class TextNoteType : ElementType { }

    public class Instance : Element { }

    public class RevitLinkType : ElementType { }

    public class RevitLinkInstance : Instance { }

    public class FamilyInstance : Instance
    {
        public FamilySymbol Symbol { get { return Document.GetElement(GetTypeId()) as FamilySymbol; } }
        public Element Host { get { return GetLinkedElement("Host"); } }
        public Room Room { get { return GetLinkedElement("Room") as Room; } }
        public Room FromRoom { get { return GetLinkedElement("FromRoom") as Room; } }
        public Room ToRoom { get { return GetLinkedElement("ToRoom") as Room; } }
        // The Facing attribute "x,y,z" of the model file; no attribute gives the zero vector (no facing known).
        public XYZ FacingOrientation { get { string v = GetAttribute("Facing"); return v == null ? XYZ.Zero : XYZ.Parse(v); } }
    }

    public class AnnotationSymbol : FamilyInstance
    {
        public AnnotationSymbolType AnnotationSymbolType { get { return Document.GetElement(GetTypeId()) as AnnotationSymbolType; } }
    }

    public class HostObject : Element { }

    public class Wall : HostObject
    {
        public WallType WallType { get { return Document.GetElement(GetTypeId()) as WallType; } }
    }

    public class CeilingAndFloor : HostObject { }

    public class Floor : CeilingAndFloor { }

    public class Ceiling : CeilingAndFloor { }

    public class View : Element
    {
        internal override BuiltInParameter NameParameter { get { return BuiltInParameter.VIEW_NAME; } }

        /// <summary>The ViewType attribute, else the kind the class stands for.</summary>
        public ViewType ViewType
        {
            get
            {
                string v = GetAttribute("ViewType");
                return v != null ? (ViewType)Enum.Parse(typeof(ViewType), v) : DefaultViewType;
            }
        }

        internal virtual ViewType DefaultViewType { get { return ViewType.Undefined; } }

        public string ViewName
        {
            get { return Name; }
            set { Name = value; }
        }

        public bool IsTemplate { get { string v = GetAttribute("IsTemplate"); return v != null && bool.Parse(v); } }
    }

    public class ViewPlan : View
    {
        internal override ViewType DefaultViewType { get { return ViewType.FloorPlan; } }
        public Level GenLevel { get { return Document.GetElement(LevelId) as Level; } }
    }

    public class ViewSection : View
    {
        internal override ViewType DefaultViewType { get { return ViewType.Section; } }
    }

    public class View3D : View
    {
        internal override ViewType DefaultViewType { get { return ViewType.ThreeD; } }
    }

    public class ViewDrafting : View
    {
        internal override ViewType DefaultViewType { get { return ViewType.DraftingView; } }
    }

    public class ViewSheet : View
    {
        internal override BuiltInParameter NameParameter { get { return BuiltInParameter.SHEET_NAME; } }
        internal override ViewType DefaultViewType { get { return ViewType.DrawingSheet; } }

        public string SheetNumber
        {
            get { return GetText(BuiltInParameter.SHEET_NUMBER, "SheetNumber"); }
            set { SetText(BuiltInParameter.SHEET_NUMBER, "SheetNumber", value); }
        }

        /// <summary>The Outline attribute "minU,minV;maxU,maxV".</summary>
        public BoundingBoxUV Outline
        {
            get
            {
                // A sheet without an Outline attribute throws a NullReferenceException here, while
                // a sheet in the host always reports its outline.
                string[] corners = GetAttribute("Outline").Split(';');
                double[] min = corners[0].Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                double[] max = corners[1].Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new BoundingBoxUV(min[0], min[1], max[0], max[1]);
            }
        }
    }

    public class BoundingBoxUV
    {
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; set; }
        public UV Max { get; set; }
    }

    public enum HorizontalTextAlignment { Left, Center, Right }

    public class TextNoteOptions
    {
        public TextNoteOptions() { }
        public TextNoteOptions(ElementId typeId) { TypeId = typeId; }
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
        public bool KeepRotatedTextReadable { get; set; }
        public double Rotation { get; set; }
        public ElementId TypeId { get; set; }
    }

    public class TextNote : Element
    {
        public string Text
        {
            get { return get_Parameter(BuiltInParameter.TEXT_TEXT).AsString(); }
            set { get_Parameter(BuiltInParameter.TEXT_TEXT).Set(value); }
        }

        public TextNoteType TextNoteType
        {
            get { return Document.GetElement(GetTypeId()) as TextNoteType; }
            set { ChangeTypeId(value.Id); }
        }

        /// <summary>A new text note owned by the view, at the point, of the options' type.</summary>
        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options)
        {
            View view = document.GetElement(viewId) as View;
            if (view == null) throw new Autodesk.Revit.Exceptions.ArgumentException("viewId is not a view.");
            // Of the options only TypeId is used: the alignment, rotation and
            // KeepRotatedTextReadable are dropped, whereas the host applies them to the new note.
            TextNote note = document.AddElement<TextNote>(new Dictionary<string, string> {
                { "Category", CategoryName(document, BuiltInCategory.OST_TextNotes) },
                { "Type", options.TypeId != null ? options.TypeId.IntegerValue.ToString() : null },
                { "OwnerView", viewId.IntegerValue.ToString() },
                { "Point", position.Format() },
                { "Text", text } });
            note.JoinText();
            return note;
        }

        // The text is the TEXT_TEXT parameter, made where the note has none; a Text attribute becomes its value.
        internal void JoinText()
        {
            Parameter p = get_Parameter(BuiltInParameter.TEXT_TEXT) ?? Document.AddParameter(this,
                new InternalDefinition { Name = "Text", BuiltInParameter = BuiltInParameter.TEXT_TEXT, ParameterType = ParameterType.Text }, StorageType.String, null, false);
            if (GetAttribute("Text") != null) p.RawValue = GetAttribute("Text");
            Attributes.Remove("Text");
        }

        internal static string CategoryName(Document document, BuiltInCategory category)
        {
            Category c = document.Settings.Categories[category];
            return c == null ? null : c.Name;
        }
    }

    /// <summary>
    /// Holds no settings here, unlike the host's options, which choose the boundary location and
    /// whether free boundary faces are kept.
    /// </summary>
    public class SpatialElementBoundaryOptions { }

    public class BoundarySegment
    {
        private readonly Curve _curve;
        internal BoundarySegment(int loop, ElementId elementId, Curve curve) { Loop = loop; ElementId = elementId; _curve = curve; }
        internal int Loop { get; private set; }
        public ElementId ElementId { get; private set; }
        public Curve GetCurve() { return _curve; }
    }

    public class SpatialElement : Element
    {
        internal readonly List<BoundarySegment> Boundary = new List<BoundarySegment>();

        internal override BuiltInParameter NameParameter { get { return BuiltInParameter.ROOM_NAME; } }

        /// <summary>As in the host, the name followed by the number; setting it sets only the name.</summary>
        public override string Name
        {
            get { string number = Number; return string.IsNullOrEmpty(number) ? base.Name : base.Name + " " + number; }
            set { base.Name = value; }
        }

        public string Number
        {
            get { return GetText(BuiltInParameter.ROOM_NUMBER, "Number"); }
            set { SetText(BuiltInParameter.ROOM_NUMBER, "Number", value); }
        }

        public Level Level { get { return Document.GetElement(LevelId) as Level; } }

        public double Area
        {
            get
            {
                Parameter p = get_Parameter(BuiltInParameter.ROOM_AREA);
                return p != null ? p.AsDouble() : GetDoubleAttribute("Area");
            }
        }

        /// <summary>The boundary loops of the model file, each in the order given.</summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options)
        {
            // The options are not read: the loops come back as stored in the model file, whereas
            // the host computes them from the model at the boundary location the options choose.
            return Boundary.GroupBy(b => b.Loop).OrderBy(g => g.Key).Select(g => (IList<BoundarySegment>)g.ToList()).ToList();
        }
    }

    public class Area : SpatialElement { }

    public class SpatialElementTag : Element { }

    public class AreaTag : SpatialElementTag
    {
        public Area Area { get { return GetLinkedElement("Area") as Area; } }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement
    {
        /// <summary>The level the room reaches up to (the UpperLimit attribute, a level id).</summary>
        public Level UpperLimit { get { return GetLinkedElement("UpperLimit") as Level; } }
    }

    public class RoomTag : SpatialElementTag
    {
        public Room Room { get { return GetLinkedElement("Room") as Room; } }
        public LinkElementId TaggedRoomId { get { return new LinkElementId(GetIdAttribute("Room")); } }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
        public Room Room { get { return GetLinkedElement("Room") as Room; } }
    }

    public class SpaceTag : SpatialElementTag
    {
        public Space Space { get { return GetLinkedElement("Space") as Space; } }
    }

    public class Duct : Element { }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class Pipe : Element { }
}

namespace Autodesk.Revit.DB.Electrical
{
    public class Conduit : Element { }
}

namespace Autodesk.Revit.DB.Structure
{
    public class Truss : Element { }

    public class RebarCoverType : ElementType { }
}
