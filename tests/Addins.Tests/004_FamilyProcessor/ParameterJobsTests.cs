using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor;
using Xunit;
using static Addins.Tests.FamilyProcessorTests.FamilyProcessorRun;

namespace Addins.Tests.FamilyProcessorTests
{
    public class ParameterJobsTests
    {
        [Fact]
        public void SetOmniClassCodeFromTheListIsQueuedAndExecuted()
        {
            using (var run = new FamilyProcessorRun())
            {
                Directory.CreateDirectory(run.File("BIMAssist"));
                File.WriteAllLines(run.File("BIMAssist/OmniclassTest.txt"), new[] { "23.30.00.00\tDoors", "23.30.10.00\tSwing Doors" });
                Result result = run.Run(window =>
                {
                    Ribbon(window, "Processing", "Set OmniClass Code");
                    FamilyProcessor.View view = window.RightView;
                    Field<RadioButton>(view, "categoriesButton").Checked = true;
                    TreeView tree = Field<TreeView>(view, "treeView1");
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Click(view, "Save");
                    Click(window, "Execută");
                });

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal("23.30.10.00", run.Reopen().OwnerFamily.get_Parameter(BuiltInParameter.OMNICLASS_CODE).AsString());
            }
        }
    }
}
