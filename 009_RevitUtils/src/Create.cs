/*
 * Creates text notes, rooms, spaces and their tags in the wrapped model and returns each new
 * element in its library wrapper. Each method converts the library's XYZ or UV values, casts the
 * wrapped arguments to Revit classes and calls the creation API through RevitDoc.Document. No
 * method opens a transaction, so callers must have one open, since Revit requires this for any
 * model change. A wrapper holding the wrong Revit class makes its cast throw.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
namespace RevitUtils
{
    public class Create
    {
        private Document _doc;
        public Create(Document doc)
        {
            this._doc = doc;
        }

        public TextNote NewTextNote(ViewSheet sheet, XYZ insertPoint, string text)
        {
            // The note is placed in the sheet's view with the document's default text note type,
            // left alignment and zero rotation; only the sheet, the point and the text vary
            // between calls.
            return new TextNote(Autodesk.Revit.DB.TextNote.Create(_doc.RevitDoc.Document, sheet.RevitElement.Id, new Autodesk.Revit.DB.XYZ(insertPoint.X, insertPoint.Y,insertPoint.Z), text, new TextNoteOptions()
            {
                HorizontalAlignment = Autodesk.Revit.DB.HorizontalTextAlignment.Left,
                KeepRotatedTextReadable = true,
                Rotation = 0,
                TypeId = _doc.RevitDoc.Document.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType)
            }));
          
           
        }

        public static IEnumerable<Element> GetTextNoteTypes(Document doc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc.RevitDoc.Document);
            // The collector runs at call time, but the name filter, the sort and the wrapping are
            // deferred LINQ steps, so each enumeration builds new wrappers. Types whose name is
            // null, empty or whitespace are dropped.
            return collector.OfClass(typeof(Autodesk.Revit.DB.TextNoteType)).ToElements()
                .Select(c => new { Element = c, Name = c.Name })
                .Where(c => !string.IsNullOrWhiteSpace(c.Name))
                .OrderBy(c => c.Name)
                .Select(c => new Element(c.Element));
            
        }

        public Space NewSpace(Level level, UV uv)
        {
            return new Space(_doc.RevitDoc.Document.Create.NewSpace((Autodesk.Revit.DB.Level)level.RevitElement, new Autodesk.Revit.DB.UV(uv.U, uv.V)));

        }

        public Room NewRoom(Level level, UV uv)
        {
            return new Room(_doc.RevitDoc.Document.Create.NewRoom((Autodesk.Revit.DB.Level)level.RevitElement, new Autodesk.Revit.DB.UV(uv.U, uv.V)));

        }

        public SpaceTag NewSpaceTag(Space space, UV uv, View view)
        {
            // The space wrapper must hold a Revit mechanical space, or the cast below throws.
            Autodesk.Revit.DB.Mechanical.SpaceTag st = null;
            if (view != null)
            {
                st = _doc.RevitDoc.Document.Create.NewSpaceTag((Autodesk.Revit.DB.Mechanical.Space)space.RevitElement, new Autodesk.Revit.DB.UV(uv.U, uv.V), (Autodesk.Revit.DB.View)view.RevitElement);
            }
            else
            {
                st = _doc.RevitDoc.Document.Create.NewSpaceTag((Autodesk.Revit.DB.Mechanical.Space)space.RevitElement, new Autodesk.Revit.DB.UV(uv.U, uv.V), null);
            }
            return new SpaceTag(st);
        }

        public RoomTag NewRoomTag(Room room, UV uv, View view)
        {
            Autodesk.Revit.DB.Architecture.RoomTag rt = null;
            if (view != null)
            {
                // The room is passed as a LinkElementId built from its own id, so it is addressed
                // as an element of this model rather than of a linked one.
                rt = _doc.RevitDoc.Document.Create.NewRoomTag(new Autodesk.Revit.DB.LinkElementId(room.RevitElement.Id), new Autodesk.Revit.DB.UV(uv.U, uv.V), view.RevitElement.Id);
            }
            else
            {
                rt = _doc.RevitDoc.Document.Create.NewRoomTag(new Autodesk.Revit.DB.LinkElementId(room.RevitElement.Id), new Autodesk.Revit.DB.UV(uv.U, uv.V), null);
            }
            return new RoomTag(rt);
        }

        /// <summary>
        /// This overload also fixes the phase of the new space; the phase wrapper must hold a Revit
        /// Phase.
        /// </summary>
        public Space NewSpace(Level level, Phase phase, UV uv)
        {
            return new Space(_doc.RevitDoc.Document.Create.NewSpace((Autodesk.Revit.DB.Level)level.RevitElement, (Autodesk.Revit.DB.Phase)phase.RevitElement, new Autodesk.Revit.DB.UV(uv.U, uv.V)));
        }
    }

}
