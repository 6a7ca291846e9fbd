/*
 * Drives the sheet renumbering form and its number helper against a four-sheet test model. The
 * first theory runs the whole command and clicks the form's buttons from inside its modal loop
 * through DialogCloser, then saves, reopens and reads the stored numbers. The second calls the
 * form's private cell-edit handler directly on its sheet list. The third checks the increment
 * helper on its own. Private fields and the handler are reached by reflection by name, so renaming
 * them in the form breaks these tests.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using SheetRenumber;
using Xunit;

namespace Addins.Tests.SheetRenumberTests
{
    public class SheetRenumberTests
    {
        // Four sheets; the number is written through the built-in sheet number parameter.
        private static readonly string Model = "<Model ActiveView='10'><Element Id='10' Class='ViewPlan' Name='Level 1'/>"
            + Sheet(51, "A101") + Sheet(52, "A102") + Sheet(53, "A105") + Sheet(54, "A120") + "</Model>";

        private static string Sheet(int id, string number)
        {
            return "<Element Id='" + id + "' Class='ViewSheet' Name='Sheet " + id + "'>"
                + "<Parameter Name='Sheet Number' BuiltIn='SHEET_NUMBER' StorageType='String' Value='" + number + "'/></Element>";
        }

        /// <summary>
        /// Reads a private instance field of the form by name; an unknown name makes GetField
        /// return null and the call then fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)typeof(FormSheetRenumber).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Returns the stored numbers in id order 51 to 54, the order the expected arrays use.
        /// </summary>
        private static string[] Numbers(Autodesk.Revit.DB.Document doc)
        {
            return new[] { 51, 52, 53, 54 }.Select(id => ((Autodesk.Revit.DB.ViewSheet)doc.GetElement(new Autodesk.Revit.DB.ElementId(id))).SheetNumber).ToArray();
        }

        [Theory]
        [InlineData(new[] { 1, 2, 3 }, new[] { "A101", "A102", "A103", "A104" })]
        [InlineData(new[] { 0, 2, 3 }, new[] { "A101", "A102", "A105", "A120" })] // A102 twice: refused, then closed
        public void AutoRenumberOfTheSelectedRowsIsSavedUnlessDuplicate(int[] rows, string[] numbers)
        {
            using (TestModel model = new TestModel(Model))
            {
                DialogCloser closer = new DialogCloser(f =>
                {
                    if (!(f is FormSheetRenumber))
                    {
                        // Message boxes, such as the duplicate warning, are closed with OK.
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                    // Used after this answer returns, so the closer can answer the dialogs the form opens.
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        DataGridView grid = Field<DataGridView>(f, "dataGridViewSheets");
                        grid.ClearSelection();
                        foreach (int row in rows)
                        {
                            grid.Rows[row].Selected = true;
                        }
                        Field<Button>(f, "btnAutoRenumber").PerformClick();
                        Field<Button>(f, "btnRenumber").PerformClick();
                        // The form is still open when Renumber was refused, and Cancel closes it
                        // so that Execute can return.
                        if (f.Visible)
                        {
                            Field<Button>(f, "btnCancel").PerformClick();
                        }
                    });
                });
                using (closer)
                {
                    string message = null;
                    new SheetRenumberCommand().Execute(model.CommandData, ref message, new Autodesk.Revit.DB.ElementSet());
                }

                Assert.Equal(numbers, Numbers(model.SaveAndReopen()));
                // The duplicate warning must have been shown exactly when row 0 is part of the
                // selection.
                Assert.Equal(rows[0] == 0, closer.Seen.Any(s => s.Contains("Duplicate sheet number")));
            }
        }

        [Theory]
        [InlineData(3, "A102", "51:A101 54:A102 52:A103 53:A105")] // the clashing sheet is bumped
        [InlineData(3, "A101", "54:A101 51:A102 52:A103 53:A105")] // and so are the consecutive ones after it
        [InlineData(0, "A110", "52:A102 53:A105 51:A110 54:A120")] // no clash: only sorted
        public void EditedNumberBumpsTheClashingSheets(int row, string number, string expected)
        {
            using (TestModel model = new TestModel(Model))
            {
                // Row indices follow the starting order of _sheets, ids 51 to 54. The expected
                // text lists id:number in the list's order after the handler, which shows the list
                // re-sorted by new number. In the second case A101 pushes 51 to A102, which pushes
                // 52 to A103; A105 does not follow on, so sheet 53 keeps it.
                FormSheetRenumber form = new FormSheetRenumber(new RevitUtils.Application(model.UIApplication));
                System.Collections.Generic.List<SheetContainer> sheets = Field<System.Collections.Generic.List<SheetContainer>>(form, "_sheets");
                sheets[row].NewNumber = number;

                // Column 1 is passed as the edited cell's column.
                typeof(FormSheetRenumber).GetMethod("dataGridViewSheets_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new DataGridViewCellEventArgs(1, row) });

                Assert.Equal(expected, string.Join(" ", sheets.Select(s => s.Sheet.Id + ":" + s.NewNumber)));
            }
        }

        [Theory]
        [InlineData("12", 1, "13", 13)]
        [InlineData("A09", 1, "A10", 10)]
        [InlineData("A102", -1, "A101", 101)]
        [InlineData("12B", 2, "14B", 14)]
        [InlineData("A12-B", 1, "A13-B", 13)]
        [InlineData("COVER", 1, "COVER", 0)]
        public void IncrementKeepsPrefixAndSuffix(string number, int increment, string expected, int integer)
        {
            int result;
            // The out value is the new integer, or 0 when the number holds no digits, as COVER
            // shows; A09 becomes A10 at the same width.
            Assert.Equal(expected, NumberUtil.IncremenNumber(number, increment, out result));
            Assert.Equal(integer, result);
        }
    }
}
