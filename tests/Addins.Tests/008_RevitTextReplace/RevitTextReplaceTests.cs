/*
 * Tests of RevitTextReplace on a model in which every kind of text the search reads contains
 * "Office". Helpers read private fields of FormTextReplaceOptions and call its private event
 * handlers by reflection, so find, edit and replace can run on a form that is never shown. When
 * the command itself shows the form, DialogCloser's callback drives it instead. Find results are
 * read from the form's _results BindingSource as DataRowViews with Type, Id and Description
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTextReplace;
using Xunit;

namespace Addins.Tests.RevitTextReplaceTests
{
    public class RevitTextReplaceTests
    {
        // Each kind the search reads holds "Office": view and sheet names, a view's sheet name, a text
        // note (given by its Text attribute), a room and an area (with their numbers), marks and type marks,
        // annotation parameters.
        private const string Model = @"<Model ActiveView='10'>
  <Category Name='Rooms' BuiltIn='OST_Rooms'/>
  <Category Name='Text Notes' BuiltIn='OST_TextNotes'/>
  <Element Id='1' Class='Level' Name='Level 1'/>
  <Element Id='10' Class='ViewPlan' Name='Office plan' Level='1'/>
  <Element Id='11' Class='ViewSheet'>
    <Parameter Name='Sheet Name' BuiltIn='SHEET_NAME' StorageType='String' Value='Office plans'/>
  </Element>
  <Element Id='12' Class='ViewPlan' Name='Level 1' Level='1'>
    <Parameter Name='Sheet Name' StorageType='String' Value='Office plans'/>
  </Element>
  <Element Id='20' Class='TextNote' Category='Text Notes' OwnerView='10' Point='1,1,0' Text='Office entrance (north)'/>
  <Element Id='30' Class='Room' Category='Rooms' Level='1' Views='10' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='101'/>
  </Element>
  <Element Id='31' Class='RoomTag' Room='30' OwnerView='10'/>
  <Element Id='40' Class='Area'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office area'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='A1'/>
  </Element>
  <Element Id='41' Class='AreaTag' Area='40' OwnerView='10'/>
  <Element Id='50' Class='FamilyInstance' Name='Door' Type='51' Views='10'>
    <Parameter Name='Mark' StorageType='String' Value='Office door'/>
  </Element>
  <Element Id='51' Class='FamilySymbol' Name='Door'>
    <Parameter Name='Type Mark' StorageType='String' Value='Office door type'/>
  </Element>
  <Element Id='60' Class='Wall' Type='61' Views='10'/>
  <Element Id='61' Class='WallType' Name='Generic'>
    <Parameter Name='Type Mark' StorageType='String' Value='Office wall'/>
  </Element>
  <Element Id='70' Class='AnnotationSymbol' Type='71' OwnerView='10'>
    <Parameter Name='Mark' StorageType='String' Value='Office note'/>
  </Element>
  <Element Id='71' Class='AnnotationSymbolType' Name='Note'>
    <Parameter Name='Family Name' StorageType='String' Value='Notes'/>
  </Element>
  <Element Id='72' Class='AnnotationSymbol' Type='71' OwnerView='10'>
    <Parameter Name='Room Number' StorageType='String' Value='Office 2'/>
  </Element>
  <Element Id='73' Class='AnnotationSymbol' Type='74' OwnerView='11'/>
  <Element Id='74' Class='AnnotationSymbolType' Name='Symbol'>
    <Parameter Name='Family Name' StorageType='String' Value='Office symbol'/>
  </Element>
  <Element Id='80' Class='IndependentTag' OwnerView='10'/>
</Model>";

        private static object Field(object form, string name)
        {
            // Looks up a private instance field by name; a wrong name yields a null FieldInfo and
            // fails the test.
            return typeof(FormTextReplaceOptions).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Handle(object form, string handler, EventArgs args)
        {
            // Calls a private handler with a null sender and the given event arguments.
            typeof(FormTextReplaceOptions).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, args });
        }

        private static string Value(Document doc, int id, string parameter)
        {
            Element e = doc.GetElement(new ElementId(id));
            // A null parameter name reads the element's own Name instead of a parameter.
            return parameter == null ? e.Name : e.LookupParameter(parameter).AsString();
        }

        // The rows a find lists, as "Type Id Description".
        private static List<string> Find(FormTextReplaceOptions form, string text)
        {
            form.FindText = text;
            // The private click handler runs the find and fills _results.
            Handle(form, "_buttonRepalceInModel_Click", EventArgs.Empty);
            BindingSource results = (BindingSource)Field(form, "_results");
            return results.Cast<DataRowView>().Select(r => r["Type"] + " " + r["Id"] + " " + r["Description"]).ToList();
        }

        [Fact]
        public void FindThenReplaceAllInTheDialogWritesEveryMatchToTheModel()
        {
            using (TestModel m = new TestModel(Model))
            using (DialogCloser closer = new DialogCloser(form =>
            {
                // Every dialog passes through this callback; any dialog other than the options
                // form is answered OK.
                FormTextReplaceOptions options = form as FormTextReplaceOptions;
                if (options == null) { form.DialogResult = DialogResult.OK; return; }
                // Turning InView off makes the search cover the whole model rather than the active
                // view.
                options.InView = false;
                options.FindText = "Office";
                ((Button)Field(options, "_buttonFind")).PerformClick();
                options.ReplaceText = "Studio";
                ((Button)Field(options, "_buttonReplaceAll")).PerformClick();
            }))
            {
                string message = string.Empty;
                Assert.Equal(Result.Succeeded, new ControllerTextReplace().Execute(m.CommandData, ref message, new ElementSet()));
                // Only one other dialog is seen, and its first 14 characters are "Text Replace: ".
                Assert.Equal(new[] { "Text Replace: " }, closer.Seen.Select(s => s.Substring(0, 14)));

                // Reopening shows only what was committed by the command.
                Document doc = m.SaveAndReopen();
                Assert.Equal("Studio plan", Value(doc, 10, null));
                Assert.Equal("Studio plans", Value(doc, 11, null));
                // View 12 keeps its own name; only its Sheet Name parameter changes.
                Assert.Equal(new[] { "Level 1", "Studio plans" }, new[] { Value(doc, 12, null), Value(doc, 12, "Sheet Name") });
                Assert.Equal("Studio entrance (north)", Value(doc, 20, "Text"));
                // The room's number 101 holds no "Office" and stays as it was.
                Assert.Equal(new[] { "Studio", "101" }, new[] { Value(doc, 30, "Name"), Value(doc, 30, "Number") });
                Assert.Equal("Studio area", Value(doc, 40, "Name"));
                Assert.Equal(new[] { "Studio door", "Studio door type", "Studio wall" }, new[] { Value(doc, 50, "Mark"), Value(doc, 51, "Type Mark"), Value(doc, 61, "Type Mark") });
                // Type 71's Family Name "Notes" holds no match and stays; type 74's Family Name
                // changes.
                Assert.Equal(new[] { "Studio note", "Notes", "Studio 2", "Studio symbol" }, new[] { Value(doc, 70, "Mark"), Value(doc, 71, "Family Name"), Value(doc, 72, "Room Number"), Value(doc, 74, "Family Name") });
            }
        }

        [Fact]
        public void FindListsEachKindOnceWithItsText()
        {
            using (TestModel m = new TestModel(Model))
            using (FormTextReplaceOptions form = new FormTextReplaceOptions(new RevitUtils.Application(m.UIApplication), false))
            {
                form.InView = false;
                // One row per kind. For example, the Sheet Name parameter of view 12 is listed as
                // SheetNumber, the area appears through its tag 41, and type marks are listed
                // under the type's id (51, 61). Room 30 is found directly and through tag 31, but
                // listed once.
                Assert.Equal(new[] {
                    "SheetName 10 Office plan", "SheetName 11 Office plans", "SheetNumber 12 Office plans", "Text 20 Office entrance (north)",
                    "RoomName 30 Office", "AreaType 41 Office area", "Door 50 Office door", "FamilyInstance 51 Office door type",
                    "WallType 61 Office wall", "AnnotationInstanceMark 70 Office note", "Tag 72 Office 2", "AnnotationSymbolText 73 Office symbol" },
                    Find(form, "Office"));
                // A room is found through its tag as well, and its number apart from its name
                Assert.Equal(new[] { "RoomName 30 Office", "RoomNumber 30 101" }, Find(form, "101"));
            }
        }

        /// <summary>
        /// The selection holds room 30 and the independent tag 80. Searching it yields only the
        /// room and a warning. Searching the active view yields only elements in view 10, so symbol
        /// 73 on the sheet and the view names are not found.
        /// </summary>
        [Theory]
        [InlineData(false, true, new[] { 20, 30, 41, 50, 51, 61, 70, 72 }, "")]                                     // the active view
        [InlineData(true, false, new[] { 30 }, "Select the original object, not the tag")]                     // the selection, with a tag
        public void FindSearchesTheSelectionOrTheActiveView(bool selection, bool inView, int[] ids, string warning)
        {
            using (TestModel m = new TestModel(Model))
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                m.UIApplication.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(30), new ElementId(80) });
                List<FindTextResult> results = ModelTextReplace.FindElements(new RevitUtils.Application(m.UIApplication), "Office", false, false, false, selection, inView);
                // Distinct, because one element can yield more than one row.
                Assert.Equal(ids, results.Select(r => r.Id).Distinct());
                // Spaces and colons are trimmed from each dialog text before joining.
                Assert.Equal(warning, string.Join("", closer.Seen.Select(s => s.Trim(' ', ':'))));
            }
        }

        /// <summary>
        /// Plain "(north" matches as text, while as a regular expression it is refused. Matching
        /// case rejects "office", matching whole words rejects the partial word "entr", and an
        /// empty find text lists nothing.
        /// </summary>
        [Theory]
        [InlineData("(north", false, false, false, 1, "")]              // plain text is not taken as a pattern
        [InlineData("(north", true, false, false, 0, "Please ensure the find text is a valid regular expression string for replacement functions.")]
        [InlineData(@"entrance \(\w+\)", true, false, false, 1, "")]
        [InlineData("office", false, true, false, 0, "")]               // match case
        [InlineData("Office entr", false, false, true, 0, "")]          // whole word
        [InlineData("", false, false, false, 0, "")]                    // no find text finds nothing
        public void FindTakesTheTextAsTheOptionsSay(string text, bool regex, bool matchCase, bool wholeWord, int found, string refusal)
        {
            using (TestModel m = new TestModel(Model))
            using (FormTextReplaceOptions form = new FormTextReplaceOptions(new RevitUtils.Application(m.UIApplication), false))
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                form.UseRegEx = regex;
                form.MatchCase = matchCase;
                form.MatchWholeWord = wholeWord;
                // Counts only rows for text note 20, so matches elsewhere in the model do not
                // affect the number.
                Assert.Equal(found, Find(form, text).Count(r => r.StartsWith("Text 20")));
                // Keeps the text after the first colon of each dialog, leaving just the message.
                Assert.Equal(refusal, string.Join("", closer.Seen.Select(s => s.Substring(s.IndexOf(':') + 1).Trim())));
            }
        }

        [Fact]
        public void AnEditedDescriptionIsWrittenAtOnceToItsElement()
        {
            using (TestModel m = new TestModel(Model))
            using (FormTextReplaceOptions form = new FormTextReplaceOptions(new RevitUtils.Application(m.UIApplication), false))
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                form.InView = false;
                List<string> rows = Find(form, "Office");
                BindingSource results = (BindingSource)Field(form, "_results");
                // The edit handler writes to the model, so a transaction must be open.
                new Transaction(m.Document, "temporary").Start();
                foreach (string row in new[] { "RoomName 30 Office", "SheetNumber 12 Office plans", "AreaType 41 Office area" })
                {
                    int i = rows.IndexOf(row);
                    ((DataRowView)results[i])["Description"] = "Edited";
                    // Column 3 is the Description column; ending the edit writes the new text to
                    // the row's element at once.
                    Handle(form, "_dataGridViewResults_CellEndEdit", new DataGridViewCellEventArgs(3, i));
                }
                Assert.Empty(closer.Seen);
                // The SheetNumber row of view 12 edits its Sheet Name parameter, not the view's
                // name. The AreaType row, listed under tag 41, edits area 40.
                Assert.Equal(new[] { "Edited", "Level 1", "Edited", "Edited" }, new[] { Value(m.Document, 30, "Name"), Value(m.Document, 12, null), Value(m.Document, 12, "Sheet Name"), Value(m.Document, 40, "Name") });
            }
        }

        /// <summary>
        /// Replace all writes only the rows of the type chosen in the filter: with "Text", the room
        /// keeps its name. A blank replacement asks first; No leaves the model unchanged, and Yes
        /// removes the found text.
        /// </summary>
        [Theory]
        [InlineData("Text", DialogResult.Yes, "Studio", "Studio entrance (north)", "Office")]   // only the rows of the type shown
        [InlineData("(All)", DialogResult.No, "", "Office entrance (north)", "Office")]        // a blank replacement refused
        [InlineData("(All)", DialogResult.Yes, "", " entrance (north)", "")]                   // a blank replacement confirmed
        public void ReplaceAllWritesTheRowsShownOnceABlankReplacementIsConfirmed(string type, DialogResult answer, string replace, string text, string room)
        {
            using (TestModel m = new TestModel(Model))
            using (DialogCloser closer = new DialogCloser(form =>
            {
                FormTextReplaceOptions options = form as FormTextReplaceOptions;
                // The confirmation question is any dialog other than the options form, and it gets
                // the answer under test.
                if (options == null) { form.DialogResult = answer; return; }
                options.FindText = "Office";
                ((Button)Field(options, "_buttonFind")).PerformClick();
                ((ComboBox)Field(options, "_comboBoxResultType")).SelectedItem = type;
                options.ReplaceText = replace;
                // Posted, so that the question it may ask is answered in turn
                options.BeginInvoke(new Action(() =>
                {
                    ((Button)Field(options, "_buttonReplaceAll")).PerformClick();
                    // If the form is still open after replace all, for example after a refused
                    // blank replacement, Cancel closes it so that Execute can return.
                    if (options.Visible) { ((Button)Field(options, "_buttonCancel")).PerformClick(); }
                }));
            }))
            {
                string message = string.Empty;
                new ControllerTextReplace().Execute(m.CommandData, ref message, new ElementSet());
                Assert.Equal(new[] { text, room }, new[] { Value(m.Document, 20, "Text"), Value(m.Document, 30, "Name") });
            }
        }

        [Fact]
        public void ReplacingARoomNumberLeavesTheRoomNameAsItWas()
        {
            using (TestModel m = new TestModel(Model))
            {
                RevitUtils.Application app = new RevitUtils.Application(m.UIApplication);
                // The room's name ends with its number, so its name row is found as well as its number row
                List<FindTextResult> results = ModelTextReplace.FindElements(app, "101", false, false, false, false, false);
                new Transaction(m.Document, "Text Replace").Start();
                // The rows for the name and the number are both passed in. Only the number
                // changes, as the next assertion shows.
                new ModelTextReplace(app).ReplaceText("101", "102", false, false, false, results);
                Assert.Equal(new[] { "Office", "102" }, new[] { Value(m.Document, 30, "Name"), Value(m.Document, 30, "Number") });
            }
        }
    }
}
