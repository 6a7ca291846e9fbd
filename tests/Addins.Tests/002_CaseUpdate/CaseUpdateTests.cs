/*
 * Tests the case-update command and its form against the XML model string below, which TestModel
 * opens. Private form controls are reached through reflection by field name. A DialogCloser
 * answers each dialog that opens: on the form it queues radio choices and clicks with BeginInvoke,
 * and any other dialog gets Yes. The command tests save and reopen the model and compare seven
 * texts, while the form tests build the form without showing it and check the rows bound to its
 * grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using CaseUpdate;
using Xunit;

namespace Addins.Tests.CaseUpdateTests
{
    public class CaseUpdateTests
    {
        // On view 10: the room tag 19 (listed before its room 20), the text note 30 and the walls 41 (comment) and 42
        // (comment without value). Level 2 is already upper case and has the name level 1 gets in upper case.
        private const string Model = @"<Model ActiveView='10'>
  <Element Id='1' Class='Level' Name='level one'/>
  <Element Id='2' Class='Level' Name='LEVEL ONE'/>
  <Element Id='10' Class='ViewPlan' Name='first floor plan' Level='1'/>
  <Element Id='19' Class='RoomTag' Room='20' OwnerView='10'/>
  <Element Id='20' Class='Room' Level='1' Views='10'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='main office'/>
  </Element>
  <Element Id='30' Class='TextNote' OwnerView='10' Text='first FLOOR notes'/>
  <Element Id='40' Class='WallType' Name='basic wall'/>
  <Element Id='41' Class='Wall' Type='40' Views='10'>
    <Parameter Name='Comments' BuiltIn='ALL_MODEL_INSTANCE_COMMENTS' StorageType='String' Value='fire rated'/>
  </Element>
  <Element Id='42' Class='Wall' Type='40' Views='10'>
    <Parameter Name='Comments' BuiltIn='ALL_MODEL_INSTANCE_COMMENTS' StorageType='String'/>
  </Element>
  <Element Id='50' Class='ViewSheet' Name='general notes'/>
</Model>";

        /// <summary>
        /// Looks the field up on FormCaseUpdate whatever the runtime type of form is; if the name
        /// is misspelt, GetField returns null and the call throws.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)typeof(FormCaseUpdate).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// The rows are the grid's DataSource, so the cast fails if the form binds anything other
        /// than a List&lt;ElementCaseInfo&gt;.
        /// </summary>
        private static List<ElementCaseInfo> Rows(FormCaseUpdate form)
        {
            return (List<ElementCaseInfo>)Field<DataGridView>(form, "dataGridCaseInfo").DataSource;
        }

        /// <summary>
        /// Returns seven texts in a fixed order: the names of level 1, view 10, room 20, wall type
        /// 40 and sheet 50, then the text of note 30 and the Comments of wall 41. Level 2, tag 19
        /// and wall 42 are not read.
        /// </summary>
        private static string[] Texts(Autodesk.Revit.DB.Document doc)
        {
            return new[] { 1, 10, 20, 40, 50 }.Select(id => doc.GetElement(new Autodesk.Revit.DB.ElementId(id)).Name)
                .Concat(new[] { ((Autodesk.Revit.DB.TextNote)doc.GetElement(new Autodesk.Revit.DB.ElementId(30))).Text,
                    doc.GetElement(new Autodesk.Revit.DB.ElementId(41)).LookupParameter("Comments").AsString() }).ToArray();
        }

        private static void Toggle(DataGridViewCell cell)
        {
            cell.Value = !(bool)cell.Value;
        }

        /// <summary>
        /// Each case lists steps run in order after upper case and the whole document are chosen: a
        /// name starting with radio checks that button, "30" toggles the note's tick, and any other
        /// name clicks that button. written says whether the upper-case texts must be found after
        /// reopening. The Refresh then Cancel case expects text written before cancelling to stay.
        /// </summary>
        [Theory]
        [InlineData(true, "buttonFixText")]
        [InlineData(true, "buttonRefresh", "buttonCancel")]
        [InlineData(false, "buttonCancel")]
        // A case or a tick changed after Apply is written on OK ("30" toggles the note's Update tick)
        [InlineData(true, "radioLowerCase", "buttonRefresh", "radioUpperCase", "buttonFixText")]
        [InlineData(true, "30", "buttonRefresh", "30", "30", "buttonFixText")]
        public void UpperCaseOfTheWholeDocumentIsSavedUnlessCancelled(bool written, params string[] buttons)
        {
            using (TestModel model = new TestModel(Model))
            {
                // Dialogs other than the form, such as the hint counted below, get Yes and close
                // at once.
                DialogCloser closer = new DialogCloser(f =>
                {
                    if (!(f is FormCaseUpdate))
                    {
                        f.DialogResult = DialogResult.Yes;
                        return;
                    }
                    // Used after this answer returns, so the closer can answer the dialogs the form opens.
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        Field<RadioButton>(f, "radioUpperCase").Checked = true;
                        Field<RadioButton>(f, "radioEntireDocument").Checked = true;
                        // The radios are set first, so every listed step runs with upper case on
                        // the whole document; the "30" row is found through its bound item's Id.
                        foreach (string button in buttons)
                        {
                            if (button.StartsWith("radio")) Field<RadioButton>(f, button).Checked = true;
                            else if (button == "30") Toggle(Field<DataGridView>(f, "dataGridCaseInfo").Rows.Cast<DataGridViewRow>()
                                .Single(r => ((ElementCaseInfo)r.DataBoundItem).Id == 30).Cells["ColUpdate"]);
                            else Field<Button>(f, button).PerformClick();
                        }
                    });
                });
                using (closer)
                {
                    string message = null;
                    new CaseUpdateCommand().Execute(model.CommandData, ref message, new Autodesk.Revit.DB.ElementSet());
                }

                // Saving and reopening checks what the model file keeps, not only the open
                // document.
                Autodesk.Revit.DB.Document saved = model.SaveAndReopen();
                // Level 1 keeps its name: upper case would give it the name of level 2, which is refused with a hint.
                Assert.Equal(written
                    ? new[] { "level one", "FIRST FLOOR PLAN", "MAIN OFFICE", "BASIC WALL", "GENERAL NOTES", "FIRST FLOOR NOTES", "FIRE RATED" }
                    : new[] { "level one", "first floor plan", "main office", "basic wall", "general notes", "first FLOOR notes", "fire rated" },
                    Texts(saved));
                // A hint is expected only when texts are written, since only then does upper case
                // run into level 1 clashing with level 2.
                Assert.Equal(written, closer.Seen.Any(s => s.StartsWith("Hint")));
            }
        }

        [Fact]
        public void UpperCaseOfTheSelectionTheModelOpensWithChangesOnlyThatNote()
        {
            // Selection='30' becomes the selection the model opens with, so the current-selection
            // source holds only the note.
            using (TestModel model = new TestModel(Model.Replace("<Model ", "<Model Selection='30' ")))
            {
                using (new DialogCloser(f =>
                {
                    if (!(f is FormCaseUpdate))
                    {
                        f.DialogResult = DialogResult.Yes;
                        return;
                    }
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        Field<RadioButton>(f, "radioUpperCase").Checked = true;
                        Field<RadioButton>(f, "radioCurrentSelection").Checked = true;
                        Field<Button>(f, "buttonFixText").PerformClick();
                    });
                }))
                {
                    string message = null;
                    new CaseUpdateCommand().Execute(model.CommandData, ref message, new Autodesk.Revit.DB.ElementSet());
                }
                // Only the sixth text, note 30, changes; the other six stay as in the file.
                Assert.Equal(new[] { "level one", "first floor plan", "main office", "basic wall", "general notes", "FIRST FLOOR NOTES", "fire rated" },
                    Texts(model.SaveAndReopen()));
            }
        }

        [Theory]
        [InlineData("radioUpperCase", "FIRST FLOOR NOTES", null)]
        [InlineData("radioLowerCase", "first floor notes", "level one")]
        [InlineData("radioTitleCase", "First Floor Notes", "Level One")]
        public void CaseRulesGiveTheFixedTextAndHideMatchedRows(string radio, string note, string level)
        {
            // The closer answers OK to any dialog and records it, so an empty Seen shows that
            // building and filtering the form opened none.
            using (TestModel model = new TestModel(Model))
            using (DialogCloser errors = new DialogCloser(DialogResult.OK))
            {
                FormCaseUpdate form = new FormCaseUpdate(new RevitUtils.Application(model.UIApplication));
                Field<RadioButton>(form, "radioEntireDocument").Checked = true;
                Field<RadioButton>(form, radio).Checked = true;

                // For title case, "first FLOOR notes" becomes "First Floor Notes" and level 2's
                // "LEVEL ONE" becomes "Level One".
                Assert.Equal(note, Rows(form).Single(r => r.Id == 30).FixedText);
                // Level 2 already reads in upper case, so under upper case its row matches and is
                // hidden, which gives null here.
                Assert.Equal(level, Rows(form).Where(r => r.Id == 2).Select(r => r.FixedText).SingleOrDefault());
                // Wall 42's comment has no value, so its row counts as matched and stays hidden
                // while checkHideMatched is ticked.
                Assert.DoesNotContain(Rows(form), r => r.Id == 42);

                // Unticking lists matched rows again; they are shown but not ticked for update.
                Field<CheckBox>(form, "checkHideMatched").Checked = false;
                ElementCaseInfo matched = Rows(form).Single(r => r.Id == 42);
                Assert.True(matched.Matched && !matched.UpdateText);
                Assert.Equal(level == null, Rows(form).Single(r => r.Id == 2).Matched);
                Assert.Empty(errors.Seen);
            }
        }

        /// <summary>
        /// The selection is set to 30 and 40 before the form is made. Ids are compared in order, so
        /// each case also fixes the row order: for the whole document, the wall type 40 comes last
        /// and tag 19 comes before the room.
        /// </summary>
        [Theory]
        [InlineData("radioCurrentSelection", CaseTypes.All, 30, 40)]
        [InlineData("radioCurrentView", CaseTypes.All, 19, 30, 41)]
        [InlineData("radioEntireDocument", CaseTypes.All, 1, 2, 10, 19, 30, 41, 50, 40)]
        [InlineData("radioEntireDocument", CaseTypes.LevelName, 1, 2)]
        [InlineData("radioEntireDocument", CaseTypes.Room, 19)]
        [InlineData("radioEntireDocument", CaseTypes.NoteBlockParameter, 41)]
        [InlineData("radioEntireDocument", CaseTypes.ViewSheet, 50)]
        public void SourceAndTypeChooseTheRows(string source, CaseTypes type, params int[] ids)
        {
            using (TestModel model = new TestModel(Model))
            using (DialogCloser errors = new DialogCloser(DialogResult.OK))
            {
                model.UIApplication.ActiveUIDocument.Selection.SetElementIds(new[] { new Autodesk.Revit.DB.ElementId(30), new Autodesk.Revit.DB.ElementId(40) });
                FormCaseUpdate form = new FormCaseUpdate(new RevitUtils.Application(model.UIApplication));
                Field<RadioButton>(form, source).Checked = true;
                Field<ComboBox>(form, "comboCaseType").SelectedItem = type;

                // Wall 42 is absent from every case because it is hidden as matched, and room 20
                // appears only as the row of its tag 19.
                Assert.Equal(ids, Rows(form).Select(r => r.Id));
                Assert.Empty(errors.Seen);
            }
        }
    }
}
