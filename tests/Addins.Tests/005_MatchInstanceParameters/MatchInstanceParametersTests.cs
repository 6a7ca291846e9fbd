/*
 * Tests of the MatchInstanceParameters chain, run against a model that TestModel builds from XML.
 * Walls 10 and 11 share the type name "Generic 200", and every wall carries the same seven
 * parameters with different values. MIPInstance keeps its storage folder in a static path. Each
 * test therefore points that path at a fresh temporary folder in the constructor, and Dispose
 * deletes the folder and restores the previous path. The private static methods of
 * InstanceParameterProcessor are invoked by reflection inside a transaction on the model's
 * document, so the write that follows OK runs without the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Addins.Tests.Helpers;
using MatchInstanceParameters;
using Xunit;
using Application = RevitUtils.Application;
using Document = Autodesk.Revit.DB.Document;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace Addins.Tests.MatchInstanceParametersTests
{
    /// <summary>
    /// The chain behind the WPF window (which does not run under Mono): the stored parameter sets, the
    /// source element's parameters as the window shows them, and the values written on OK.
    /// </summary>
    public class MatchInstanceParametersTests : IDisposable
    {
        // Walls 10 and 11 are of one kind ("Generic 200"), wall 12 of another.
        private const string Model = @"<Model ActiveView='2'>
  <Element Id='1' Class='Level' Name='Level 1' Elevation='0'/>
  <Element Id='3' Class='Level' Name='Level 2' Elevation='3'/>
  <Element Id='2' Class='ViewPlan' Name='Level 1' Level='1'/>
  <Element Id='10' Class='Wall' Category='Walls' Name='Generic 200' Level='1'>{0}</Element>
  <Element Id='11' Class='Wall' Category='Walls' Name='Generic 200' Level='1'>{1}</Element>
  <Element Id='12' Class='Wall' Category='Walls' Name='Generic 300' Level='1'>{1}</Element>
</Model>";

        /// <summary>
        /// The placeholders fill in, in order: Comments, the Base Constraint level id, Base Offset,
        /// Room Bounding as a yes/no integer, Location Line, Structural Usage and the read-only
        /// Length.
        /// </summary>
        private const string Parameters = @"
    <Parameter Name='Comments' StorageType='String' Group='PG_IDENTITY_DATA' Value='{0}'/>
    <Parameter Name='Base Constraint' StorageType='ElementId' Group='PG_CONSTRAINTS' Value='{1}'/>
    <Parameter Name='Base Offset' StorageType='Double' Group='PG_CONSTRAINTS' Value='{2}'/>
    <Parameter Name='Room Bounding' StorageType='Integer' ParameterType='YesNo' Group='PG_CONSTRAINTS' Value='{3}'/>
    <Parameter Name='Location Line' StorageType='Integer' Group='PG_CONSTRAINTS' Value='{4}'/>
    <Parameter Name='Structural Usage' StorageType='Integer' Group='PG_STRUCTURAL' Value='{5}'/>
    <Parameter Name='Length' StorageType='Double' Group='PG_DIMENSIONS' ReadOnly='true' Value='{6}'/>";

        private static readonly string TwoWalls = string.Format(Model,
            string.Format(Parameters, "first", 1, 0.25, 1, 2, 1, 10), string.Format(Parameters, "second", 3, 0, 0, 0, 0, 4));

        /// <summary>
        /// The field initializer runs before the constructor body, so this captures the path in
        /// force before the test replaces it.
        /// </summary>
        private readonly string storedPath = MIPInstance.ParameterStoragePath;

        public MatchInstanceParametersTests()
        {
            // The "N" format gives 32 hex digits with no dashes, so each test gets its own folder
            // and LoadMIPInstances starts empty.
            MIPInstance.ParameterStoragePath = Path.Combine(Path.GetTempPath(), "mip-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            // The folder exists only if something was saved, so it is checked before a recursive
            // delete.
            if (Directory.Exists(MIPInstance.ParameterStoragePath)) Directory.Delete(MIPInstance.ParameterStoragePath, true);
            MIPInstance.ParameterStoragePath = storedPath;
        }

        [Fact]
        public void OkStoresTheSetAndWritesTheCheckedValuesOnTheSourceAndItsTargets()
        {
            // Declared outside the using block so that the reopened document can still be read
            // after the TestModel is disposed.
            Document saved;
            using (TestModel m = new TestModel(TwoWalls))
            {
                Application application = new Application(m.UIApplication);
                Dictionary<string, MIPInstance> mipInstances = MIPInstance.LoadMIPInstances();
                Assert.Empty(mipInstances);

                // The source picked, its values edited in the grid, the walls of its kind chosen as targets
                MIPInstance source = new MIPInstance(application, Wrap(m, 10));
                Edit(source, "Comments", "changed");
                // Edit returns the parameter, so its Id can be set to 3, the element id of "Level
                // 2". The assertions below show that this Id, not the shown name, is what lands in
                // Base Constraint.
                Edit(source, "Base Constraint", "Level 2").Id = 3;
                Edit(source, "Base Offset", "1.5");
                Edit(source, "Room Bounding", "False");
                // The shown text "Core Centerline" is written as the integer 3, as asserted
                // further down.
                Edit(source, "Location Line", "Core Centerline");
                Edit(source, "Structural Usage", "2");
                // Length is read-only: although it is flagged here, both walls keep their lengths
                // of 10 and 4.
                Edit(source, "Length", "20");
                RevitUtils.Element target = Wrap(m, 11);
                // Only wall 11 is a target. Wall 12, of the other type, is neither passed nor
                // checked.
                Dictionary<MIPInstance, RevitUtils.Element> targets = new Dictionary<MIPInstance, RevitUtils.Element> { { new MIPInstance(application, target), target } };

                Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(m.Document, "MatchInstanceParameters");
                transaction.Start();
                // The set is saved under the source's type name inside the same transaction as the
                // writes.
                MIPInstance.Save(source, mipInstances);
                // The method is private static, so it is looked up with NonPublic | Static and
                // invoked with a null target.
                typeof(InstanceParameterProcessor).GetMethod("SetParameterValues", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { application, source, targets });
                transaction.Commit();
                // Reopening after the commit makes the assertions read the values as persisted
                // rather than as cached in memory.
                saved = m.SaveAndReopen();
            }

            foreach (int id in new[] { 10, 11 })
            {
                Autodesk.Revit.DB.Element wall = saved.GetElement(Id(id));
                Assert.Equal("changed", wall.LookupParameter("Comments").AsString());
                Assert.Equal(3, wall.LookupParameter("Base Constraint").AsElementId().IntegerValue);
                Assert.Equal(1.5, wall.LookupParameter("Base Offset").AsDouble());
                Assert.Equal(0, wall.LookupParameter("Room Bounding").AsInteger());
                Assert.Equal(3, wall.LookupParameter("Location Line").AsInteger());
                Assert.Equal(2, wall.LookupParameter("Structural Usage").AsInteger());
            }
            // Each wall keeps its own read-only length: wall 10 stays at 10 and wall 11 at 4.
            Assert.Equal(new[] { 10.0, 4.0 }, new[] { 10, 11 }.Select(id => saved.GetElement(Id(id)).LookupParameter("Length").AsDouble()));

            // The set is stored under the kind's name, with the checked values
            MIPInstance stored = MIPInstance.LoadMIPInstances()["Generic 200"];
            // Only entries flagged Update are kept, sorted so that the order of storage does not
            // matter. Length is absent even though Edit flagged it.
            Assert.Equal(new[] { "Base Constraint=Level 2", "Base Offset=1.5", "Comments=changed", "Location Line=Core Centerline", "Room Bounding=False", "Structural Usage=2" },
                stored.MIPParameters.Where(p => p.Update).Select(p => p.ParameterName + "=" + p.ParameterValue).OrderBy(s => s));
        }

        [Theory]
        [InlineData("Comments", "first")]
        [InlineData("Base Constraint", "Level 1")]
        [InlineData("Base Offset", "0.25")]
        [InlineData("Room Bounding", "True")]
        [InlineData("Location Line", "Finish Face: Interior")]
        [InlineData("Structural Usage", "1")]
        public void AValueShownForTheSourceIsWrittenBackAsTheSameValue(string name, string shown)
        {
            using (TestModel m = new TestModel(TwoWalls))
            {
                Application application = new Application(m.UIApplication);
                MIPParameter parameter = new MIPInstance(application, Wrap(m, 10)).MIPParameters.Single(p => p.ParameterName == name);
                Assert.Equal(shown, parameter.ParameterValue);

                Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(m.Document, "MatchInstanceParameters");
                transaction.Start();
                typeof(InstanceParameterProcessor).GetMethod("SetParameterFromMIPParameter", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { parameter, Wrap(m, 11) });
                transaction.Commit();
                // The check compares AsValueString, the displayed form, so a value shown as "True"
                // must map back to the stored integer.
                Assert.Equal(m[10].LookupParameter(name).AsValueString(), m[11].LookupParameter(name).AsValueString());
            }
        }

        [Fact]
        public void ElementValuesCanBeChosenAmongElementsOfTheKindTheyPointAt()
        {
            using (TestModel m = new TestModel(TwoWalls))
            {
                Application application = new Application(m.UIApplication);
                MIPParameter level = new MIPInstance(application, Wrap(m, 10)).MIPParameters.Single(p => p.ParameterName == "Base Constraint");
                // Base Constraint holds a Level id, so the choices are the model's two levels,
                // listed by name.
                Assert.Equal(new[] { "Level 1", "Level 2" }, ParameterTypeFinder.FindValidParameters(level, application).Select(e => e.Name));

                // With an id that matches no element there is no kind to search, and the list
                // comes back empty.
                level.Id = -1;
                Assert.Empty(ParameterTypeFinder.FindValidParameters(level, application));
            }
        }

        private static MIPParameter Edit(MIPInstance instance, string name, string value)
        {
            // Single throws if the name is missing or appears twice, so a misspelt parameter name
            // fails the test here.
            MIPParameter parameter = instance.MIPParameters.Single(p => p.ParameterName == name);
            parameter.ParameterValue = value;
            parameter.Update = true;
            return parameter;
        }

        private static RevitUtils.Element Wrap(TestModel m, int id)
        {
            // Wraps the host element from the model in the RevitUtils type that MIPInstance and
            // the processor take.
            return RevitUtils.Element.GetElementFromAutodeskType(m[id]);
        }

        private static ElementId Id(int id)
        {
            return new ElementId(id);
        }
    }
}
