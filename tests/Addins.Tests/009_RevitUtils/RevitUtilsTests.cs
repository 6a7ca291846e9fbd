/*
 * Exercises the RevitUtils wrapper layer on small models that TestModel builds from XML. It checks
 * which wrapper class each native element becomes, how parameters are read by name or built-in id
 * and written so they survive a save and reopen, and how typed collectors and the current-view
 * query choose elements. It also covers the room and view text helpers and the console-driven
 * selection helpers. Each test opens its own TestModel in a using block and reaches the wrapper
 * side through a new Application over that model's UIApplication.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Addins.Tests.Helpers;
using RevitUtils;
using Xunit;
using Element = RevitUtils.Element;
using ElementId = RevitUtils.ElementId;

namespace Addins.Tests.RevitUtilsTests
{
    public class RevitUtilsTests
    {
        /// <summary>
        /// Element 10 is the active plan. Room 3 and space 5 are both named Office. Tags 4, 6 and
        /// 15 and text note 12 are owned by view 10, and annotation 13 by sheet 11. Wall 8 is of
        /// type 7 and hosts instance 9.
        /// </summary>
        private const string Model = @"<Model ActiveView='10'>
  <Category Name='Rooms' BuiltIn='OST_Rooms'/>
  <Element Id='1' Class='Level' Name='Level 1'/>
  <Element Id='2' Class='Phase' Name='New Construction'/>
  <Element Id='3' Class='Room' Category='Rooms' Level='1' Views='10' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='101'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='2' ReadOnly='true'/>
    <Parameter Name='Comments' BuiltIn='ALL_MODEL_INSTANCE_COMMENTS' StorageType='String'/>
  </Element>
  <Element Id='4' Class='RoomTag' Room='3' OwnerView='10'/>
  <Element Id='5' Class='Space' Level='1' Room='3'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
  </Element>
  <Element Id='6' Class='SpaceTag' Space='5' OwnerView='10'/>
  <Element Id='7' Class='WallType' Name='Generic 200'/>
  <Element Id='8' Class='Wall' Type='7' Views='10' Curve='0,0,0;10,0,0'/>
  <Element Id='9' Class='FamilyInstance' Host='8' Views='10' Point='2,0,0'>
    <Parameter Name='Sill Height' StorageType='Double' Value='0.9'/>
  </Element>
  <Element Id='10' Class='ViewPlan' Name='Level 1 Plan' Level='1'/>
  <Element Id='11' Class='ViewSheet' Name='Plans'/>
  <Element Id='12' Class='TextNote' OwnerView='10' Text='hello' Point='1,1,0'/>
  <Element Id='13' Class='AnnotationSymbol' OwnerView='11'/>
  <Element Id='14' Class='Area'/>
  <Element Id='15' Class='AreaTag' Area='14' OwnerView='10'/>
  <Element Id='16' Class='Floor'/>
  <Element Id='17' Class='Ceiling'/>
</Model>";

        [Fact]
        public void FactoryReturnsTheWrapperOfEachKind()
        {
            using (TestModel m = new TestModel(Model))
            {
                // The dictionary is keyed by wrapper Id, so a repeated id would make ToDictionary
                // throw. The values are runtime types, so each assertion below checks the exact
                // class and not an assignable base.
                Dictionary<int, Type> kinds = new Application(m.UIApplication).ActiveDocument.Elements.ToDictionary(e => e.Id, e => e.GetType());
                Assert.Equal(typeof(Room), kinds[3]);
                Assert.Equal(typeof(RoomTag), kinds[4]);
                Assert.Equal(typeof(Space), kinds[5]);
                Assert.Equal(typeof(SpaceTag), kinds[6]);
                // Wall type 7 has no dedicated wrapper and comes back as the plain Element base
                // class.
                Assert.Equal(typeof(Element), kinds[7]);
                Assert.Equal(typeof(Wall), kinds[8]);
                Assert.Equal(typeof(FamilyInstance), kinds[9]);
                Assert.Equal(typeof(ViewPlan), kinds[10]);
                Assert.Equal(typeof(ViewSheet), kinds[11]);
                Assert.Equal(typeof(TextNote), kinds[12]);
                Assert.Equal(typeof(AnnotationSymbol), kinds[13]);
                Assert.Equal(typeof(AreaTag), kinds[15]);
                Assert.Equal(typeof(Floor), kinds[16]);
                Assert.Equal(typeof(Ceiling), kinds[17]);
                Assert.Null(Element.GetElementFromAutodeskType(null));
            }
        }

        [Fact]
        public void ParametersAreReadAndWrittenByNameAndBuiltInId()
        {
            using (TestModel m = new TestModel(Model))
            {
                Document doc = new Application(m.UIApplication).ActiveDocument;
                Element room = doc.get_Element(new ElementId { Value = 3 });
                Element door = doc.get_Element(new ElementId { Value = 9 });
                // get_Parameter accepts the RevitUtils BuiltInParameter enum here and the Autodesk
                // one inside the transaction below.
                Assert.Equal("Office", room.get_Parameter(global::RevitUtils.BuiltInParameter.ROOM_NAME).AsString());
                Assert.Equal(2, room.get_Parameter("Phase").AsElementId().Value);
                Assert.Equal(global::RevitUtils.StorageType.Double, door.get_Parameter("Sill Height").StorageType);
                Assert.Null(room.get_Parameter("Missing"));

                // Writes need an open transaction on the native document. Set and SetValueString
                // report success with true.
                using (Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(m.Document, "edit"))
                {
                    t.Start();
                    Assert.True(room.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).Set("checked"));
                    // The text 1.2 is parsed into the Double storage and reads back as 1.2 after
                    // the reopen.
                    Assert.True(door.get_Parameter("Sill Height").SetValueString("1.2"));
                    t.Commit();
                }
                // Reading from the reopened document shows that the committed values were saved
                // and not only held in memory.
                Autodesk.Revit.DB.Document reopened = m.SaveAndReopen();
                Assert.Equal("checked", reopened.GetElement(new Autodesk.Revit.DB.ElementId(3)).get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString());
                Assert.Equal(1.2, reopened.GetElement(new Autodesk.Revit.DB.ElementId(9)).LookupParameter("Sill Height").AsDouble());
            }
        }

        [Fact]
        public void CollectorsKeepEachKindApart()
        {
            using (TestModel m = new TestModel(Model))
            {
                Application app = new Application(m.UIApplication);
                Document doc = app.ActiveDocument;
                // get_Elements matches the wrapper type exactly. Room gives room 3 but not space
                // 5, and RoomTag gives tag 4 but not space tag 6 or area tag 15.
                Assert.Equal(new[] { 3 }, doc.get_Elements(typeof(Room)).Select(e => e.Id));
                Assert.Equal(new[] { 5 }, doc.get_Elements(typeof(Space)).Select(e => e.Id));
                Assert.Equal(new[] { 4 }, doc.get_Elements(typeof(RoomTag)).Select(e => e.Id));
                Assert.Equal(new[] { 6 }, doc.get_Elements(typeof(SpaceTag)).Select(e => e.Id));
                Assert.Equal(new[] { 9 }, doc.get_Elements(typeof(FamilyInstance)).Select(e => e.Id));
                // Instances first, element types after them.
                Assert.Equal(7, doc.Elements.Last().Id);
                // With view 10 current, the result holds the elements that list 10 in Views or
                // name it as OwnerView, in id order. Space 5 lists no view, and annotation 13
                // belongs to sheet 11.
                Assert.Equal(new[] { 3, 4, 6, 8, 9, 12, 15 }, global::RevitUtils.RevitUtils.GetElementsOnCurrentView(app).Select(e => e.Id));
            }
        }

        [Fact]
        public void TextHelpersReachTheRoomThroughItsTagAndKeepViewNamesUnique()
        {
            using (TestModel m = new TestModel(Model))
            {
                Document doc = new Application(m.UIApplication).ActiveDocument;
                Element tag = doc.get_Element(new ElementId { Value = 4 });
                Element plan = doc.get_Element(new ElementId { Value = 10 });
                // Tag 4 leads through its Room attribute to room 3, whose name is returned. A plan
                // view has no room, so the result is null.
                Assert.Equal("Office", global::RevitUtils.RevitUtils.GetTextFromRoom(tag));
                Assert.Null(global::RevitUtils.RevitUtils.GetTextFromRoom(plan));

                new Autodesk.Revit.DB.Transaction(m.Document, "case").Start();
                global::RevitUtils.RevitUtils.SetRoomText(tag, "OFFICE");
                // After SetRoomText, the native room's Name reads back with its number 101
                // appended to the new name.
                Assert.Equal("OFFICE 101", m.Document.GetElement(new Autodesk.Revit.DB.ElementId(3)).Name);
                // Giving sheet 11 the name already held by plan 10 throws, because a view name may
                // only repeat the element's own value.
                Exception e = Assert.Throws<Exception>(() => global::RevitUtils.RevitUtils.SetViewText(doc.get_Element(new ElementId { Value = 11 }), "Level 1 Plan"));
                Assert.Equal("Duplicate value other than self.", e.Message);
            }
        }

        [Theory]
        [InlineData("12\n3\n", true, 3)]   // a text note is refused, the room is taken
        [InlineData("\n", false, 0)]      // an empty answer cancels
        public void PickOneAsksForAnAllowedElement(string answers, bool picked, int id)
        {
            // The answers are split on newlines, one entry per prompt, so the trailing newline
            // adds a final empty entry. In the first case 12 is refused and 3 accepted; in the
            // second case the first answer is already empty.
            using (TestModel m = new TestModel(Model))
            using (TestModel.ConsoleScope console = TestModel.Console(answers.Split('\n')))
            {
                Element element;
                // When cancelled, PickOne returns false and leaves the element null, which the
                // next line maps to 0.
                Assert.Equal(picked, new Application(m.UIApplication).ActiveDocument.Selection.PickOne(out element, typeof(Room)));
                Assert.Equal(id, element == null ? 0 : element.Id);
            }
        }

        [Fact]
        public void WindowSelectKeepsOnlyTheAllowedTypes()
        {
            using (TestModel m = new TestModel(Model))
            using (TestModel.Console("3 4 5 12"))
            {
                List<Element> selected;
                Assert.True(new Application(m.UIApplication).ActiveDocument.Selection.WindowSelect(out selected, typeof(Room), typeof(Space)));
                Assert.Equal(new[] { 3, 5 }, selected.Select(e => e.Id));
            }
        }
    }
}
