/*
 * Checks the parameter jobs of FamilyProcessor end to end. Each test opens a view from the
 * Processing ribbon tab, queues a change to the family's parameters or OmniClass code, and runs it
 * with Execută. It then asserts on the family reopened from the saved file. Two tests look at the
 * window alone: one gives it a project document, which the command refuses, and one reorders the
 * action queue in the log view.
 */
using System.Collections.Generic;
using System.IO;
using FamilyProcessor.Commands;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor;
using Xunit;
using static Addins.Tests.FamilyProcessorTests.FamilyProcessorRun;

namespace Addins.Tests.FamilyProcessorTests
{
    [Collection("FamilyProcessor windows")]
    public class ParameterJobsTests
    {
        [Fact]
        public void SetOmniClassCodeFromTheListIsQueuedAndExecuted()
        {
            using (var run = new FamilyProcessorRun())
            {
                // The run points APPDATA at its folder and the family's VersionName is Test, so
                // the list is placed at BIMAssist/OmniclassTest.txt. Each line holds a code and a
                // name separated by a tab.
                Directory.CreateDirectory(run.File("BIMAssist"));
                File.WriteAllLines(run.File("BIMAssist/OmniclassTest.txt"), new[] { "23.30.00.00\tDoors", "23.30.10.00\tSwing Doors" });
                Result result = run.Run(window =>
                {
                    Ribbon(window, "Processing", "Set OmniClass Code");
                    FamilyProcessor.View view = window.RightView;
                    Field<RadioButton>(view, "categoriesButton").Checked = true;
                    TreeView tree = Field<TreeView>(view, "treeView1");
                    // The assertion below expects the first child of the first root node to carry
                    // the code 23.30.10.00.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Click(view, "Save");
                    Click(window, "Execută");
                });

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal("23.30.10.00", run.Reopen().OwnerFamily.get_Parameter(BuiltInParameter.OMNICLASS_CODE).AsString());
            }
        }
    
        [Fact]
        public void AddedParameterGetsItsFormulaAndValueInEveryType()
        {
            // The first family parameter (Width) is a Text one with values
            using (var run = new FamilyProcessorRun(FamilyProcessorRun.Family.Replace("'Length'", "'Text'").Replace("'Double'", "'String'")))
            {
                // Set inside the window's work and checked once Run returns.
                int found = -1;
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Add Parameters");
                    FamilyProcessor.View view = window.RightView;
                    // A wildcard typed into the search box is a plain character of the name
                    Field<TextBox>(view, "T_Search").Text = "Width*";
                    // Counts the rows the typed filter leaves in the document parameter grid, so
                    // zero means Width* matched no name.
                    found = ((System.Data.DataTable)Field<DataGridView>(view, "_parametersInDocument").DataSource).DefaultView.Count;
                    Field<ComboBox>(view, "Disciplines").SelectedIndex = 0;
                    Field<TextBox>(view, "NewParameter").Text = "Depth";
                    // The type is chosen through the combo's bound value rather than its displayed
                    // text.
                    Field<ComboBox>(view, "ParameterTypes").SelectedValue = ParameterType.Length;
                    Click(view, "Add");
                    DataGridView toCreate = Field<DataGridView>(view, "_parametersToCreate");
                    // Formula and value are typed into the first row of the grid of parameters to
                    // create before Apply queues it.
                    SetCell(toCreate, "Formula", "Width / 2");
                    SetCell(toCreate, "Value", "50");
                    Click(view, "Apply");
                    Click(window, "Execută");
                });

                Assert.Equal(0, found);
                FamilyManager manager = run.Reopen().FamilyManager;
                FamilyParameter depth = manager.get_Parameter("Depth");
                Assert.Equal(ParameterType.Length, depth.Definition.ParameterType);
                Assert.Equal("Width / 2", depth.Formula);
                // Every type, Small and Large, must hold 50 for Depth.
                Assert.All(manager.Types.Cast<FamilyType>(), type => Assert.Equal(50, type.AsDouble(depth)));
            }
        }

        [Fact]
        public void SharedParameterFromTheFileIsAdded()
        {
            using (var run = new FamilyProcessorRun())
            {
                string sharedFile = run.File("shared.txt");
                File.WriteAllText(sharedFile, "*GROUP\tID\tNAME\nGROUP\t1\tDoors\n"
                    + "PARAM\t5c0c2f3e-1111-4a4a-9b9b-123456789abc\tFire Rating\tTEXT\t\t1\t1\t\t1\n");
                // The shared file is set on the application before the run so the view can list
                // Fire Rating.
                run.Model.UIApplication.Application.SharedParametersFilename = sharedFile;
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Add Shared Parameters");
                    FamilyProcessor.View view = window.RightView;
                    Select(Field<DataGridView>(view, "availableParametersGrid"), "Fire Rating");
                    Click(view, "Add Selected");
                    Click(view, "Save changes");
                    Click(window, "Execută");
                });

                FamilyParameter fireRating = run.Reopen().FamilyManager.get_Parameter("Fire Rating");
                Assert.True(fireRating.IsShared);
                Assert.Equal("5c0c2f3e-1111-4a4a-9b9b-123456789abc", fireRating.GUID.ToString());
            }
        }

        [Fact]
        public void ChangedParameterIsRenamedAndMadeInstance()
        {
            using (var run = new FamilyProcessorRun())
            {
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Change Parameters");
                    FamilyProcessor.View view = window.RightView;
                    Select(Field<DataGridView>(view, "dataGridView_project"), "Width");
                    Click(view, "Add To New File");
                    DataGridView changes = Field<DataGridView>(view, "dataGridView_family");
                    // New name, formula and instance flag are all set on the one row for Width and
                    // queued together.
                    SetCell(changes, "NewName", "Breadth");
                    SetCell(changes, "Formula", "Height * 2");
                    SetCell(changes, "Instance", true);
                    Click(view, "Edit Family Parameters");
                    Click(window, "Execută");
                });

                FamilyManager manager = run.Reopen().FamilyManager;
                // The old name must be gone, not kept beside the new one.
                Assert.Null(manager.get_Parameter("Width"));
                FamilyParameter breadth = manager.get_Parameter("Breadth");
                Assert.True(breadth.IsInstance);
                Assert.Equal("Height * 2", breadth.Formula);
            }
        }

        [Fact]
        public void DeletedParameterIsGoneAndTheOthersStay()
        {
            using (var run = new FamilyProcessorRun())
            {
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Delete Parameters");
                    FamilyProcessor.View view = window.RightView;
                    Select(Field<DataGridView>(view, "DataGrid_Parameters"), "Note");
                    Click(view, "Add all listed");
                    Click(view, "Delete Parameters");
                    Click(window, "Execută");
                });

                FamilyManager manager = run.Reopen().FamilyManager;
                // Of the two family parameters, only Width is left.
                Assert.Equal(new[] { "Width" }, manager.GetParameters().Select(p => p.Name));
            }
        }

        [Fact]
        public void ProjectDocumentIsRefused()
        {
            // A model with no elements that is not a family document.
            using (var run = new FamilyProcessorRun("<Model IsFamilyDocument='false'/>"))
            {
                // The work is empty. Only the Cancelled result and an [Error] line in the captured
                // output are checked.
                Assert.Equal(Result.Cancelled, run.Run(window => { }));
                Assert.Contains("[Error]", run.Output);
            }
        }

        [Fact]
        public void LogMovesTheSelectedActionUpAndApplyKeepsTheQueue()
        {
            using (var run = new FamilyProcessorRun())
            {
                List<string> before = null, order = null;
                int queued = 0;
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Delete Parameters");
                    // Selecting both parameters queues two delete actions.
                    Select(Field<DataGridView>(window.RightView, "DataGrid_Parameters"), "Width", "Note");
                    Click(window.RightView, "Add all listed");
                    Click(window.RightView, "Delete Parameters");
                    ListBox actions = Field<ListBox>(window.RightView, "actionCommandListBox");
                    before = ((List<ICommand>)actions.DataSource).Select(c => c.ToString()).ToList();
                    actions.ClearSelected();
                    // Selects the second queued action, which the up button is expected to swap
                    // with the first.
                    actions.SetSelected(1, true);
                    Click(window, "În sus");
                    order = ((List<ICommand>)actions.DataSource).Select(c => c.ToString()).ToList();
                    Click(window, "Apply Actions");
                    // Apply Actions is expected to leave both actions in the list.
                    queued = ((List<ICommand>)Field<ListBox>(window.RightView, "actionCommandListBox").DataSource).Count;
                });

                Assert.Equal(new[] { before[1], before[0] }, order);
                Assert.Equal(2, queued);
            }
        }
    }
}
