/*
 * Tests of ProjectCleaner. ContentType keeps its storage folder and file path in static fields, so
 * the constructor points both into a fresh temporary folder, and Dispose restores them and deletes
 * the folder. One test saves a few content types, loads them back filled out to the full default
 * list, fills each list from the model, copies the saved ticks onto it and cleans the project. The
 * other runs the command on a workshared model and checks that nothing is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using Autodesk.Revit.UI;
using ProjectCleaner;
using Xunit;
using Application = RevitUtils.Application;

namespace Addins.Tests.ProjectCleanerTests
{
    public class ProjectCleanerTests : IDisposable
    {
        private const string Model = @"<Model ActiveView='10'>
  <Element Id='10' Class='ViewPlan' Name='Level 1'/>
  <Element Id='11' Class='ViewPlan' Name='Level 2'/>
  <Element Id='12' Class='ViewPlan' Name='RCP 1' ViewType='CeilingPlan'/>
  <Element Id='13' Class='ViewSheet' Name='A101'/>
  <Element Id='14' Class='View' Name='Area 1' ViewType='AreaPlan'/>
  <Element Id='15' Class='View' Name='Key' ViewType='Legend'/>
  <Element Id='16' Class='TextNote' OwnerView='11' Text='note'/>
</Model>";

        /// <summary>
        /// Field initializers run before the constructor, so the previous paths are captured before
        /// they are replaced.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cleaner-" + Guid.NewGuid().ToString("N"));
        private readonly string storagePath = ContentType.ParameterStoragePath;
        private readonly string filePath = ContentType.ParameterFilePath;

        public ProjectCleanerTests()
        {
            ContentType.ParameterStoragePath = folder;
            ContentType.ParameterFilePath = Path.Combine(folder, "ProjectCleaner.cln");
        }

        public void Dispose()
        {
            ContentType.ParameterStoragePath = storagePath;
            ContentType.ParameterFilePath = filePath;
            if (Directory.Exists(folder)) { Directory.Delete(folder, true); }
        }

        private static ContentType Saved(string name, bool enabled, bool removeAll, params string[] ticks)
        {
            ContentType type = new ContentType(name) { Enabled = enabled, RemoveAll = removeAll };
            foreach (string tick in ticks)
            {
                // A tick that starts with "-" is added with the dash trimmed and false as its
                // flag. For example, "-Keep Me" becomes "Keep Me" with false; any other tick gets
                // true.
                type.ElementList.Add(new ContentElement(tick.TrimStart('-'), !tick.StartsWith("-")));
            }
            return type;
        }

        [Fact]
        public void TheTickedContentOfEnabledTypesIsDeletedWithTheSavedDefaults()
        {
            using (TestModel m = new TestModel(Model))
            {
                // An upper-case extension: the temporary file that makes the host reread it must not be the file itself
                string sharedFile = Path.Combine(Path.GetTempPath(), "shared-" + Guid.NewGuid().ToString("N") + ".TXT");
                // A shared parameter file with one group and two text parameters, "Drop Me" and
                // "Keep Me", each in group 1.
                File.WriteAllLines(sharedFile, new[] { "*GROUP\tID\tNAME", "GROUP\t1\tCommon", "*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE",
                    "PARAM\t" + Guid.NewGuid() + "\tDrop Me\tTEXT\t\t1\t1", "PARAM\t" + Guid.NewGuid() + "\tKeep Me\tTEXT\t\t1\t1" });
                m.UIApplication.Application.SharedParametersFilename = sharedFile;
                ContentType.Save(new List<ContentType>
                {
                    Saved("Floor Plans", true, false, "Level 2"),
                    Saved("Sheets", false, true),
                    Saved("All Other Views (Not on sheets)", true, false, "Area 1 (AreaPlan"),
                    Saved("Shared Parameters", true, true, "-Keep Me"),
                });

                Application app = new Application(m.UIApplication);
                List<ContentType> contentList = ContentType.Load();
                // Four types were saved, yet Load returns one entry for every default type.
                Assert.Equal(ContentType.GetDefaults().Count, contentList.Count);
                ProjectCleanerProcessor.ProcessContent(contentList, app.ActiveDocument.Elements, app);
                // The saved ticks are copied onto the lists just filled from the model, so the
                // lists hold the model's elements with the saved choices applied.
                ProjectCleanerProcessor.CopyChildDefaults(contentList, ContentType.Load());
                Assert.Equal("Level 1 Level 2", string.Join(" ", contentList.Single(c => c.Name == "Floor Plans").ElementList.Select(e => e.Name)));
                Assert.Equal("RCP 1", contentList.Single(c => c.Name == "Ceiling Plans").ElementList.Single().Name);
                Assert.Equal("Key", contentList.Single(c => c.Name == "Legendss").ElementList.Single().Name);

                new Autodesk.Revit.DB.Transaction(m.Document, "Project Cleaner").Start();
                ProjectCleanerProcessor.CleanProject(app, contentList);

                // Level 2 (11), its text note 16 and Area 1 (14) are removed. The sheet 13 stays
                // because its type was saved disabled.
                Assert.Equal(new[] { 10, 12, 13, 15 }, app.ActiveDocument.Elements.Select(e => e.Id).OrderBy(id => id));
                string shared = File.ReadAllText(sharedFile);
                File.Delete(sharedFile);
                // The shared parameter type removes all entries except the one saved unticked.
                Assert.DoesNotContain("Drop Me", shared);
                Assert.Contains("\tKeep Me\t", shared);
            }
        }

        [Fact]
        public void AWorksharedModelIsRefused()
        {
            // The CentralPath attribute makes the model workshared.
            using (TestModel m = new TestModel(Model.Replace("<Model ", "<Model CentralPath='central.rvt' ")))
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                string message = string.Empty;
                // The refusal still reports Succeeded; DialogCloser answers the message with OK.
                Assert.Equal(Result.Succeeded, new ProjectCleanerCommand().Execute(m.CommandData, ref message, null));
                Assert.Contains("worksharing enabled", closer.Seen.Single());
                // All seven elements remain.
                Assert.Equal(7, new Application(m.UIApplication).ActiveDocument.Elements.Count);
            }
        }
    }
}
