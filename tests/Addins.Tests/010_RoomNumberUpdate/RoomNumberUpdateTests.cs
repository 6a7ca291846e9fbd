/*
 * Runs the room renumbering command end to end. TestModel.Console and a DialogCloser answer every
 * prompt and window it shows. The model is then saved and reopened, and the numbers of rooms 31 to
 * 34 are read back. Run steers the selection window to all rooms with either ordered or insert
 * numbering, then lets a test edit the renumber window before confirming. The last two tests call
 * NumberUtil directly for number incrementing and ordering.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using RoomNumberUpdate;
using Xunit;

namespace Addins.Tests.RoomNumberUpdateTests
{
    public class RoomNumberUpdateTests
    {
        // The active view shows phase 2; rooms 31-33 are in phase 2, room 34 in phase 3.
        private const string Model = @"<Model ActiveView='10'>
  <Element Id='2' Class='Phase' Name='New Construction'/>
  <Element Id='3' Class='Phase' Name='Existing'/>
  <Element Id='10' Class='ViewPlan' Name='Level 1'>
    <Parameter Name='Phase' BuiltIn='VIEW_PHASE' StorageType='ElementId' Value='2'/>
  </Element>
  <Element Id='31' Class='Room' Category='Rooms' Name='Office' Number='103'><Parameter Name='Phase' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='2'/></Element>
  <Element Id='32' Class='Room' Category='Rooms' Name='Lab' Number='101'><Parameter Name='Phase' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='2'/></Element>
  <Element Id='33' Class='Room' Category='Rooms' Name='Store' Number='102'><Parameter Name='Phase' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='2'/></Element>
  <Element Id='34' Class='Room' Category='Rooms' Name='Old office' Number='101'><Parameter Name='Phase' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='3'/></Element>
</Model>";

        /// <summary>
        /// Reads a private instance field of a WinForms window by reflection so the test can drive
        /// its controls. A misspelt name makes GetField return null, and the call then throws
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Runs the command for all rooms of the phase; renumber is what the user does in the room list window.
        private static string[] Run(TestModel model, bool insert, System.Action<Form> renumber, params string[] console)
        {
            using (TestModel.Console(console))
            using (new DialogCloser(form =>
            {
                if (form is WindowSelectionType)
                {
                    Field<RadioButton>(form, "radioButtonAll").Checked = true;
                    Field<RadioButton>(form, insert ? "radioButtonMethodInsertNumber" : "radioButtonSelectedOrder").Checked = true;
                    // Without a renumber action the selection window is cancelled instead of
                    // confirmed.
                    Field<Button>(form, renumber == null ? "buttonCancel" : "buttonOK").PerformClick();
                }
                else if (form is WindowRenumberRooms)
                {
                    renumber(form);
                    // buttonOk and buttonOK are separate fields, because reflection field lookup
                    // is case-sensitive. Both are clicked, in this order.
                    Field<Button>(form, "buttonOk").PerformClick();
                    Field<Button>(form, "buttonOK").PerformClick();
                }
                else
                {
                    // Any other form the command shows is closed with OK.
                    form.DialogResult = DialogResult.OK;
                }
            }))
            {
                string message = string.Empty;
                new RoomNumberUpdateCommand().Execute(model.CommandData, ref message, new Autodesk.Revit.DB.ElementSet());
            }
            Autodesk.Revit.DB.Document saved = model.SaveAndReopen();
            // Numbers come from the reopened copy, in the order of ids 31, 32, 33, 34. The cast to
            // SpatialElement gives access to Number.
            return new[] { 31, 32, 33, 34 }.Select(id => ((Autodesk.Revit.DB.SpatialElement)saved.GetElement(new Autodesk.Revit.DB.ElementId(id))).Number).ToArray();
        }

        [Fact]
        public void RoomsOfThePhaseAreNumberedInOrderSkippingUntickedOnes()
        {
            using (TestModel model = new TestModel(Model))
            {
                // Phase 2 holds 31 (103), 32 (101) and 33 (102). With 33 unticked and prefix 201,
                // room 32 becomes 201 and room 31 becomes 202, so the ticked rooms are taken by
                // current number. Room 34 is in phase 3 and keeps 101.
                string[] numbers = Run(model, false, form =>
                {
                    Field<TextBox>(form, "textBoxPrefix").Text = "201";
                    DataGridView grid = Field<DataGridView>(form, "roomDataGridView");
                    grid.Rows.Cast<DataGridViewRow>().Single(r => ((RoomContainer)r.DataBoundItem).Number == "102").Cells["Renumber"].Value = false;
                });

                Assert.Equal(new[] { "202", "201", "102", "101" }, numbers);
            }
        }

        [Fact]
        public void TemplateRoomIsInsertedAndTheRoomsAfterItMoveUp()
        {
            using (TestModel model = new TestModel(Model))
            {
                // Console answer 31 picks room 31 as the template, which takes 101. Phase 2 rooms
                // 32 and 33 shift to 102 and 103. Room 34, in phase 3, keeps 101.
                string[] numbers = Run(model, true, form => Field<ComboBox>(form, "comboBoxInsertIn").SelectedItem = "101", "31");

                Assert.Equal(new[] { "101", "102", "103", "101" }, numbers);
            }
        }

        [Fact]
        public void CancelledTemplatePickStartsOverAndChangesNothing()
        {
            using (TestModel model = new TestModel(Model))
            {
                int selectionWindows = 0;
                using (TestModel.Console(""))
                using (new DialogCloser(form =>
                {
                    if (form is WindowSelectionType)
                    {
                        Field<RadioButton>(form, "radioButtonMethodInsertNumber").Checked = true;
                        // The first selection window confirms insert mode. The empty console
                        // answer then cancels the template pick, the selection window returns, and
                        // this time it is cancelled.
                        Field<Button>(form, ++selectionWindows == 1 ? "buttonOK" : "buttonCancel").PerformClick();
                    }
                    else
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                }))
                {
                    string message = string.Empty;
                    new RoomNumberUpdateCommand().Execute(model.CommandData, ref message, new Autodesk.Revit.DB.ElementSet());
                }

                // Two selection windows show that the cancelled pick went back to the selection
                // window instead of ending the command.
                Assert.Equal(2, selectionWindows);
                Assert.Equal("103", ((Autodesk.Revit.DB.SpatialElement)model.SaveAndReopen().GetElement(new Autodesk.Revit.DB.ElementId(31))).Number);
            }
        }

        /// <summary>
        /// Only the digit run changes. For example, 12A with increment 2 gives 14A and integer 14,
        /// while text with no digits, or an empty number, comes back unchanged with 0.
        /// </summary>
        [Theory]
        [InlineData("101", 1, "102", 102)]
        [InlineData("B12", 1, "B13", 13)]
        [InlineData("12A", 2, "14A", 14)]
        [InlineData("A12B", 1, "A13B", 13)]
        [InlineData("ABC", 1, "ABC", 0)]
        [InlineData("", 1, "", 0)]         // a cleared starting number
        public void IncrementChangesOnlyTheNumberPart(string number, int increment, string expected, int expectedInteger)
        {
            int integer;
            Assert.Equal(expected, NumberUtil.IncremenNumber(number, increment, out integer));
            Assert.Equal(expectedInteger, integer);
        }

        [Fact]
        public void OrderTokenSortsEmbeddedNumbersByValue()
        {
            string[] numbers = { "A10", "010", "B1", "9", "A9", "10" };

            // Embedded digits compare by value, so 9 comes before 10 and A9 before A10. Among
            // equal values, 10 precedes 010, and pure numbers sort before lettered ones.
            Assert.Equal(new[] { "9", "10", "010", "A9", "A10", "B1" }, numbers.OrderBy(n => n.GetAlphaNumericOrderToken()));
        }
    }
}
