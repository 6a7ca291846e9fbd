/*
 * Drives the FamilyProcessor main window through FamilyProcessorRun to queue material, shared
 * parameter, action file and batch jobs. Each test then checks the reopened family or the text
 * files written. Most tests open a view from the Processing ribbon tab, fill its grids and fields,
 * queue the change and press Execută. A few check views that write a file as soon as their button
 * is pressed. Shared parameter files are written as tab-separated text into the run's temporary
 * folder.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using FamilyProcessor.Forms.SaveAndShareForms;
using FamilyProcessor.Utils;
using Xunit;
using static Addins.Tests.FamilyProcessorTests.FamilyProcessorRun;

namespace Addins.Tests.FamilyProcessorTests
{
    [Collection("FamilyProcessor windows")]
    public class FileAndBatchJobsTests
    {
        /// <summary>
        /// A shared parameter file with one group, Doors with id 1, holding two definitions in this
        /// order: Fire Rating of type TEXT and Door Width of type LENGTH.
        /// </summary>
        private const string DoorsFile = "*GROUP\tID\tNAME\nGROUP\t1\tDoors\n"
            + "PARAM\t5c0c2f3e-1111-4a4a-9b9b-123456789abc\tFire Rating\tTEXT\t\t1\t1\t\t1\n"
            + "PARAM\t5c0c2f3e-2222-4a4a-9b9b-123456789abc\tDoor Width\tLENGTH\t\t1\t1\t\t1\n";

        /// <summary>
        /// Writes the text into the run's temporary folder, which Dispose deletes, and returns the
        /// full path.
        /// </summary>
        private static string SharedFile(FamilyProcessorRun run, string name, string text)
        {
            File.WriteAllText(run.File(name), text);
            return run.File(name);
        }

        [Fact]
        public void MaterialsAreDeletedAddedAndChanged()
        {
            // A second material, Pine, is added to the family so that one material can be deleted
            // while Oak is changed.
            using (var run = new FamilyProcessorRun(FamilyProcessorRun.Family.Replace("</Model>", "<Element Id='7' Class='Material' Name='Pine' Color='1,2,3'/></Model>")))
            {
                run.Run(window =>
                {
                    // Three views are worked in turn and each queues its own action: Pine deleted,
                    // Steel added with red 200, and Oak renamed and recoloured. Only Execută
                    // applies them to the document.
                    Ribbon(window, "Processing", "Delete Materials");
                    Select(Field<DataGridView>(window.RightView, "materialsGrid"), "Pine");
                    Click(window.RightView, "Add Selected");
                    Click(window.RightView, "Delete Materials");

                    Ribbon(window, "Processing", "Add Materials");
                    Field<TextBox>(window.RightView, "newMaterialName").Text = "Steel";
                    Click(window.RightView, "Add New Material");
                    SetCell(Field<DataGridView>(window.RightView, "pendingGrid"), "Red", "200");
                    Click(window.RightView, "Add Materials");

                    Ribbon(window, "Processing", "Change Materials");
                    Select(Field<DataGridView>(window.RightView, "materialsGrid"), "Oak");
                    Click(window.RightView, "Add Selected");
                    DataGridView changes = Field<DataGridView>(window.RightView, "pendingGrid");
                    SetCell(changes, "NewName", "Walnut");
                    SetCell(changes, "Blue", "90");
                    SetCell(changes, "Transparency", "25");
                    Click(window.RightView, "Change Materials");
                    Click(window, "Execută");
                });

                List<Material> materials = new FilteredElementCollector(run.Reopen()).OfClass(typeof(Material)).Cast<Material>().ToList();
                Assert.Equal(new[] { "Walnut", "Steel" }, materials.Select(m => m.Name));
                // Walnut keeps Oak's red and green, 120 and 80, and takes the blue 90 and
                // transparency 25 typed in. Steel had only red set, so the rest are the values the
                // new material is expected to get: 0, 0 and 100.
                Assert.Equal(new[] { "120,80,90,25", "200,0,0,100" },
                    materials.Select(m => m.Color.Red + "," + m.Color.Green + "," + m.Color.Blue + "," + m.Transparency));
            }
        }

        [Fact]
        public void FamilyParameterIsReplacedBySharedOneKeepingItsValues()
        {
            using (var run = new FamilyProcessorRun())
            {
                // The application's shared parameter file is set before the run so the view can
                // list its definitions.
                run.Model.UIApplication.Application.SharedParametersFilename = SharedFile(run, "shared.txt", DoorsFile);
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Replace Parameters");
                    Select(Field<DataGridView>(window.RightView, "parametersGrid"), "Width");
                    // Index 1 picks the file's second definition, Door Width, as the assertion on
                    // its GUID shows.
                    Field<ComboBox>(window.RightView, "sharedParameters").SelectedIndex = 1;
                    Click(window.RightView, "Replace Selected With It");
                    Click(window.RightView, "Replace Parameters");
                    Click(window, "Execută");
                });

                FamilyManager manager = run.Reopen().FamilyManager;
                FamilyParameter doorWidth = manager.get_Parameter("Door Width");
                Assert.Null(manager.get_Parameter("Width"));
                Assert.Equal("5c0c2f3e-2222-4a4a-9b9b-123456789abc", doorWidth.GUID.ToString());
                // The first type, Small, held 600 for Width, and that value must carry over to
                // Door Width.
                Assert.Equal(600, manager.Types.Cast<FamilyType>().First().AsDouble(doorWidth));
            }
        }

        [Fact]
        public void NewSharedParameterFileGetsAGroup()
        {
            using (var run = new FamilyProcessorRun())
            {
                // The file starts empty, so the first group added is expected to get id 1. No
                // Execută is pressed, because the view writes the file itself.
                string file = SharedFile(run, "new.txt", string.Empty);
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Create Project File");
                    FamilyProcessor.View view = window.RightView;
                    Field<TextBox>(view, "filePathTxt").Text = file;
                    // Browsing with the path already typed loads that file before the group is
                    // added to it.
                    Field<Button>(view, "browseFileBtn").PerformClick();
                    Field<TextBox>(view, "newGroupTextbox").Text = "Frames";
                    Field<Button>(view, "addGroupBtn").PerformClick();
                });

                Assert.Contains("GROUP\t1\tFrames", File.ReadAllLines(file));
                // The success line is read from the console output the run captured.
                Assert.Contains("[Success!] Group Added", run.Output);
            }
        }

        [Fact]
        public void TickedDefinitionsOfTwoFilesAreMerged()
        {
            using (var run = new FamilyProcessorRun())
            {
                string source = SharedFile(run, "a.txt", DoorsFile);
                // The destination holds group 4, Windows, with the single definition Sill Height.
                string destination = SharedFile(run, "b.txt", "*GROUP\tID\tNAME\nGROUP\t4\tWindows\n"
                    + "PARAM\t5c0c2f3e-3333-4a4a-9b9b-123456789abc\tSill Height\tLENGTH\t\t4\t1\t\t1\n");
                string merged = run.File("merged.txt");
                // Read inside the window's work and checked after Run returns, since the window is
                // closed by then.
                object failedDestination = null;
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Merge Project Files");
                    FamilyProcessor.View view = window.RightView;
                    Field<OpenFileDialog>(view, "ofdSharedParameter").FileName = source;
                    Field<Button>(view, "btnImport").PerformClick();
                    // A destination file in a wrong format shows nothing, not the source file's definitions
                    Field<OpenFileDialog>(view, "ofdSharedParameter").FileName = SharedFile(run, "bad.txt", "GROUP\t1\tDoors\nPARAM\tnot-a-guid\tBad\tTEXT\t\t1\n");
                    // Importing the badly formed file raises a form, which this closer answers
                    // with run.Answer.
                    using (new Helpers.DialogCloser(run.Answer))
                    {
                        Field<Button>(view, "btnImportDestination").PerformClick();
                    }
                    failedDestination = Field<DataGridView>(view, "dgDestination").DataSource;
                    Field<OpenFileDialog>(view, "ofdSharedParameter").FileName = destination;
                    // The file dialog shows the same form again, which a new closer answers.
                    using (new Helpers.DialogCloser(run.Answer))
                    {
                        Field<Button>(view, "btnImportDestination").PerformClick();
                    }
                    // Column 3 is the tick column. Only the first row of each grid is ticked: Fire
                    // Rating from the source and Sill Height from the destination.
                    Field<DataGridView>(view, "dgSource").Rows[0].Cells[3].Value = true;
                    Field<DataGridView>(view, "dgDestination").Rows[0].Cells[3].Value = true;
                    // The merged file's path is set on the save dialog first, so the answered
                    // dialog picks it. Export shared file and Merge then write the ticked
                    // definitions there.
                    Field<SaveFileDialog>(view, "ofdSharedParameterNew").FileName = merged;
                    Click(view, "Export shared file");
                    Click(view, "Merge");
                });

                Assert.Null(failedDestination);
                string[] lines = File.ReadAllLines(merged);
                Assert.Equal(new[] { "Fire Rating", "Sill Height" }, lines.Where(l => l.StartsWith("PARAM\t")).Select(l => l.Split('\t')[2]));
                // The destination's group 4 is expected as group 2 in the merged file.
                Assert.Contains("GROUP\t2\tWindows", lines);
            }
        }

        [Fact]
        public void SavedActionsLoadBackWithTheirSharedParameter()
        {
            using (var run = new FamilyProcessorRun())
            {
                // The first run needs the shared file so it can offer Door Width as a replacement
                // and Fire Rating to add.
                run.Model.UIApplication.Application.SharedParametersFilename = SharedFile(run, "shared.txt", DoorsFile);
                string actions = run.File("actions.txt");
                // This run queues three actions and saves them to actions.txt without Execută, so
                // the model saved after it is unchanged.
                run.Run(window =>
                {
                    Ribbon(window, "Processing", "Replace Parameters");
                    Select(Field<DataGridView>(window.RightView, "parametersGrid"), "Width");
                    Field<ComboBox>(window.RightView, "sharedParameters").SelectedIndex = 1;
                    Click(window.RightView, "Replace Selected With It");
                    Click(window.RightView, "Replace Parameters");
                    Ribbon(window, "Processing", "Add Shared Parameters");
                    Select(Field<DataGridView>(window.RightView, "availableParametersGrid"), "Fire Rating");
                    Click(window.RightView, "Add Selected");
                    Click(window.RightView, "Save changes");
                    // An instance parameter made a type parameter: the saved change keeps no flag of what it was
                    Ribbon(window, "Processing", "Change Parameters");
                    Select(Field<DataGridView>(window.RightView, "dataGridView_project"), "Note");
                    Click(window.RightView, "Add To New File");
                    SetCell(Field<DataGridView>(window.RightView, "dataGridView_family"), "Instance", false);
                    Click(window.RightView, "Edit Family Parameters");
                    Field<SaveFileDialog>(window, "saveFileDialog").FileName = actions;
                    Click(window, "Save Actions");
                });
                // Clearing the shared file before the second run means the loaded actions must
                // bring their shared definitions with them.
                run.Model.UIApplication.Application.SharedParametersFilename = string.Empty;
                run.Run(window =>
                {
                    Field<OpenFileDialog>(window, "openFileDialog").FileName = actions;
                    // Load Actions fills the queue from the saved file, and Execută then applies
                    // it to the same family.
                    Click(window, "Load Actions");
                    Click(window, "Execută");
                });

                FamilyManager manager = run.Reopen().FamilyManager;
                // Door Width takes Width's place at the front, Note follows, and the added Fire
                // Rating comes last.
                Assert.Equal(new[] { "Door Width", "Note", "Fire Rating" }, manager.GetParameters().Select(p => p.Name));
                Assert.All(manager.GetParameters().Where(p => p.Name != "Note"), p => Assert.True(p.IsShared));
                // Note was an instance parameter in the model and was set to a type parameter in
                // the saved change.
                Assert.False(manager.get_Parameter("Note").IsInstance);
            }
        }

        [Theory]
        [InlineData(false, "f1.xml")]
        [InlineData(true, "out/A_f1_v2.rfa")]
        public void QueueRunsOnEachPickedFamily(bool saveAs, string saved)
        {
            using (var run = new FamilyProcessorRun())
            {
                // Two files, each a copy of the test family, are the batch's targets, and the out
                // folder receives renamed copies.
                List<string> families = new List<string> { run.File("f1.xml"), run.File("f2.xml") };
                families.ForEach(f => File.WriteAllText(f, FamilyProcessorRun.Family));
                Directory.CreateDirectory(run.File("out"));
                // For this run the default answer is replaced: only a SaveAndShareForm is handled.
                run.Answer = form =>
                {
                    if (!(form is SaveAndShareForm)) return;
                    // The file search pattern is a hidden string, so the picked files are put in the list directly.
                    Field<ListBox>(form, "SelectedListBox").DataSource = families;
                    Field<Button>(form, "saveBtn").PerformClick();
                };
                run.Run(window =>
                {
                    // One delete action for Note is queued. Multiple then switches to batch work
                    // and Save Actions Batch follows, after which the right view is expected to be
                    // the LogForm.
                    Ribbon(window, "Processing", "Delete Parameters");
                    Select(Field<DataGridView>(window.RightView, "DataGrid_Parameters"), "Note");
                    Click(window.RightView, "Add all listed");
                    Click(window.RightView, "Delete Parameters");
                    Click(window, "Multiple");
                    Click(window, "Save Actions Batch");
                    LogForm log = (LogForm)window.RightView;
                    // With saveAs false, f1 is expected to be saved in place as f1.xml. With it
                    // true, f1 goes into out with the A_ prefix, the _v2 suffix and the .rfa
                    // extension, as A_f1_v2.rfa.
                    Field<CheckBox>(log, "customFolderCheckBox").Checked = saveAs;
                    Field<TextBox>(log, "customFolderPathTextBox").Text = run.File("out");
                    Field<CheckBox>(log, "originalFolderCheckBox").Checked = true;
                    Field<TextBox>(log, "customFolderNameTextBox").Text = "A_";
                    Field<CheckBox>(log, "customSuffixCheckBox").Checked = true;
                    Field<TextBox>(log, "customSuffixInputTextBox").Text = "_v2";
                    Click(window, "Execută");
                });

                Document processed = new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(run.File(saved));
                Assert.Null(processed.FamilyManager.get_Parameter("Note"));
                // A renamed copy of the second file exists only when the custom folder is used.
                Assert.Equal(saveAs, File.Exists(run.File("out/A_f2_v2.rfa")));
                // The open family saved by the run still has Note: the batch changes the picked
                // files, not the active document.
                Assert.NotNull(run.Reopen().FamilyManager.get_Parameter("Note"));
            }
        }

        /// <summary>
        /// Finds the first row's cell by the DataPropertyName of its column and sets its value;
        /// First throws if no column is bound to that property.
        /// </summary>
        private static void SetCell(DataGridView grid, string property, object value)
        {
            grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == property).Value = value;
        }
    }
}
