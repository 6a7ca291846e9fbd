// Stand-in for the host's model file: a plain XML file that Application.OpenDocumentFile reads and
// Document.Save writes back in the same form, so open -> save -> open gives the same model.
//
// <Model ActiveView="10" IsFamilyDocument="false" DefaultTextNoteType="20" CentralPath="...">
//   <Category Name="Rooms" BuiltIn="OST_Rooms"/>          (optional; BuiltIn = a BuiltInCategory name)
//   <Element Id="3" Class="Room" Category="Rooms" Level="1" Point="1.5,2,0">
//     <Parameter Name="Number" BuiltIn="ROOM_NUMBER" StorageType="String" Value="101"/>
//   </Element>
// </Model>
//
// Model attributes: ActiveView (view id), IsFamilyDocument, Default<ElementTypeGroup> (default type ids, e.g.
//   DefaultTextNoteType), CentralPath (a workshared model's central file), Selection (space-separated ids: the
//   current selection when the model opens). All are kept and saved as given.
// Element: Id (int, unique) and Class (the stand-in class name: Wall, FamilyInstance, Room, Space, ViewPlan,
//   TextNote, Level, Phase ... see Elements.cs) are required. Every other attribute is kept as written and
//   read where it is used:
//   Name, Category (a category name; categories not declared are made from it), Type (type element id),
//   Level (level id), OwnerView (id of the view a view-specific element belongs to), Views (space-separated
//   ids of other views the element shows in), Host, Room, FromRoom, ToRoom, Space, Area, Family (ids of linked
//   elements), Point="x,y,z" (LocationPoint), Curve="x1,y1,z1;x2,y2,z2" (LocationCurve), ViewType (a ViewType
//   name; by default the class's kind), IsTemplate, Outline="minU,minV;maxU,maxV" (sheets), Elevation (levels),
//   Facing="x,y,z" (a family instance's facing orientation, e.g. the side a door opens to),
//   and Text, Number, SheetNumber, Area where the element lacks the built-in parameter below.
// Parameter: Name, StorageType (String | Double | Integer | ElementId), Value (invariant numbers; an element
//   id as its int; left out when the parameter has no value), optional BuiltIn (a BuiltInParameter name),
//   ReadOnly="true", ParameterType (a ParameterType name; default from the storage type), Guid (shared),
//   Group (a BuiltInParameterGroup name, the group the parameter is listed under).
// Rooms, spaces and areas keep their name and number in the ROOM_NAME and ROOM_NUMBER parameters (else in
//   Name/Number attributes); their Name reads "name number", as in the host. Views keep theirs in VIEW_NAME,
//   sheets in SHEET_NAME and SHEET_NUMBER, levels in LEVEL_ELEV, where the element has these parameters. A text
//   note always keeps its text in TEXT_TEXT: a Text attribute is read into it, and saved as that parameter.
// Boundary (in a Room/Space): <Boundary Loop="0" Element="7" Start="0,0,0" End="10,0,0"/>, one per segment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    internal static class ModelFile
    {
        private static Dictionary<string, Type> _classes;

        internal static Element CreateElement(string className)
        {
            if (_classes == null)
            {
                _classes = typeof(Element).Assembly.GetTypes()
                    .Where(t => typeof(Element).IsAssignableFrom(t) && !t.IsAbstract)
                    .ToDictionary(t => t.Name);
            }
            Type type;
            if (!_classes.TryGetValue(className, out type))
                throw new Autodesk.Revit.Exceptions.ArgumentException("Unknown element class in the model file: " + className);
            return (Element)Activator.CreateInstance(type, true);
        }

        internal static Document Load(Autodesk.Revit.ApplicationServices.Application application, string path)
        {
            XElement root = XDocument.Load(path).Root;
            Document doc = new Document(application, path);
            foreach (XAttribute a in root.Attributes())
                doc.ModelAttributes[a.Name.LocalName] = a.Value;

            foreach (XElement c in root.Elements("Category"))
            {
                string builtIn = (string)c.Attribute("BuiltIn");
                doc.Settings.Categories.Add((string)c.Attribute("Name"),
                    builtIn == null ? (BuiltInCategory?)null : (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), builtIn));
            }

            foreach (XElement x in root.Elements("Element"))
            {
                Element e = CreateElement((string)x.Attribute("Class"));
                e.Id = new ElementId((int)x.Attribute("Id"));
                e.Document = doc;
                foreach (XAttribute a in x.Attributes())
                {
                    if (a.Name != "Id" && a.Name != "Class")
                        e.Attributes[a.Name.LocalName] = a.Value;
                }
                if (e.GetAttribute("Category") != null)
                    doc.Settings.Categories.Add(e.GetAttribute("Category"), null);

                foreach (XElement p in x.Elements("Parameter"))
                    e.ParameterList.Add(LoadParameter(e, p));

                SpatialElement spatial = e as SpatialElement;
                if (spatial != null)
                {
                    foreach (XElement b in x.Elements("Boundary"))
                        spatial.Boundary.Add(new BoundarySegment((int)b.Attribute("Loop"), new ElementId((int)b.Attribute("Element")),
                            Line.CreateBound(XYZ.Parse((string)b.Attribute("Start")), XYZ.Parse((string)b.Attribute("End")))));
                }
                (e as TextNote)?.JoinText();
                doc.Elements.Add(e.Id.IntegerValue, e);
            }
            string selection;
            if (doc.ModelAttributes.TryGetValue("Selection", out selection))
                doc.SelectedIds = selection.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(id => new ElementId(int.Parse(id, CultureInfo.InvariantCulture))).ToList();
            return doc;
        }

        private static Parameter LoadParameter(Element e, XElement p)
        {
            StorageType storage = (StorageType)Enum.Parse(typeof(StorageType), (string)p.Attribute("StorageType"));
            string builtIn = (string)p.Attribute("BuiltIn");
            string guid = (string)p.Attribute("Guid");
            string type = (string)p.Attribute("ParameterType");
            Definition d;
            if (guid != null)
                d = new ExternalDefinition { GUID = new Guid(guid) };
            else
                d = new InternalDefinition { BuiltInParameter = builtIn == null ? BuiltInParameter.INVALID : (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), builtIn) };
            d.Name = (string)p.Attribute("Name");
            d.ParameterType = type != null ? (ParameterType)Enum.Parse(typeof(ParameterType), type) : DefaultParameterType(storage);
            string group = (string)p.Attribute("Group");
            if (group != null) d.ParameterGroup = (BuiltInParameterGroup)Enum.Parse(typeof(BuiltInParameterGroup), group);

            string value = (string)p.Attribute("Value");
            object raw = null;
            if (value != null)
            {
                switch (storage)
                {
                    case StorageType.Double: raw = double.Parse(value, CultureInfo.InvariantCulture); break;
                    case StorageType.Integer:
                    case StorageType.ElementId: raw = int.Parse(value, CultureInfo.InvariantCulture); break;
                    default: raw = value; break;
                }
            }
            return new Parameter(e, d, storage, raw, (bool?)p.Attribute("ReadOnly") ?? false);
        }

        internal static ParameterType DefaultParameterType(StorageType storage)
        {
            switch (storage)
            {
                case StorageType.String: return ParameterType.Text;
                case StorageType.Double: return ParameterType.Number;
                case StorageType.Integer: return ParameterType.Integer;
                default: return ParameterType.Invalid;
            }
        }

        internal static void Save(Document doc, string path)
        {
            XElement root = new XElement("Model", doc.ModelAttributes.Select(a => new XAttribute(a.Key, a.Value)));
            foreach (Category c in doc.Settings.Categories)
            {
                XElement xc = new XElement("Category", new XAttribute("Name", c.Name));
                if (doc.Settings.Categories.BuiltIns.ContainsKey(c))
                    xc.Add(new XAttribute("BuiltIn", doc.Settings.Categories.BuiltIns[c].ToString()));
                root.Add(xc);
            }
            foreach (Element e in doc.Elements.Values)
            {
                XElement x = new XElement("Element", new XAttribute("Id", e.Id.IntegerValue), new XAttribute("Class", e.GetType().Name),
                    e.Attributes.Select(a => new XAttribute(a.Key, a.Value)));
                foreach (Parameter p in e.ParameterList)
                    x.Add(SaveParameter(p));
                SpatialElement spatial = e as SpatialElement;
                if (spatial != null)
                {
                    foreach (BoundarySegment b in spatial.Boundary)
                        x.Add(new XElement("Boundary", new XAttribute("Loop", b.Loop), new XAttribute("Element", b.ElementId.IntegerValue),
                            new XAttribute("Start", b.GetCurve().GetEndPoint(0).Format()), new XAttribute("End", b.GetCurve().GetEndPoint(1).Format())));
                }
                root.Add(x);
            }
            new XDocument(root).Save(path);
        }

        private static XElement SaveParameter(Parameter p)
        {
            XElement x = new XElement("Parameter", new XAttribute("Name", p.Definition.Name));
            InternalDefinition internalDefinition = p.Definition as InternalDefinition;
            if (internalDefinition != null && internalDefinition.BuiltInParameter != BuiltInParameter.INVALID)
                x.Add(new XAttribute("BuiltIn", internalDefinition.BuiltInParameter.ToString()));
            ExternalDefinition external = p.Definition as ExternalDefinition;
            if (external != null)
                x.Add(new XAttribute("Guid", external.GUID.ToString()));
            x.Add(new XAttribute("StorageType", p.StorageType.ToString()));
            if (p.Definition.ParameterType != DefaultParameterType(p.StorageType))
                x.Add(new XAttribute("ParameterType", p.Definition.ParameterType.ToString()));
            if (p.Definition.ParameterGroup != BuiltInParameterGroup.INVALID)
                x.Add(new XAttribute("Group", p.Definition.ParameterGroup.ToString()));
            if (p.RawValue != null)
                x.Add(new XAttribute("Value", p.RawValue is double ? ((double)p.RawValue).ToString("R", CultureInfo.InvariantCulture) : p.RawValue.ToString()));
            if (p.IsReadOnly)
                x.Add(new XAttribute("ReadOnly", "true"));
            return x;
        }
    }
}
