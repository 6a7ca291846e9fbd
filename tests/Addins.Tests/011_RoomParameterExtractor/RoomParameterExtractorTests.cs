/*
 * Tests the work RoomParameterExtractor does after its mapping window closes. Mapping rows are
 * saved to and loaded from an XML file in a temporary folder unique to each test instance.
 * RoomParameterProcessor.ExtractRoomParameters then runs inside a transaction, with every dialog
 * answered by a DialogCloser, and the values written to rooms and spaces are read back. The
 * constructor points the static ParameterMappingContainer paths at the folder before any test code
 * runs and writes an empty shared parameter file; Dispose deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using RoomParameterExtractor;
using Xunit;
using Application = RevitUtils.Application;
using Document = Autodesk.Revit.DB.Document;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace Addins.Tests.RoomParameterExtractorTests
{
    /// <summary>
    /// What follows the mapping window (WPF, which does not run under Mono): the mappings saved and
    /// loaded back, the surfaces gathered around each room and space, and the mapped values written.
    /// </summary>
    public class RoomParameterExtractorTests : IDisposable
    {
        // Room 10 on level 1 is bounded by walls 40-43 (layers Paint, Concrete, Paint); wall 40 hosts door 50 and
        // wall 41 window 51; floor 60 (Tile, Concrete) lies under it and ceiling 61 (Gypsum) over it. Space 20 is
        // in room 10; space 21 names room 10 only in its comments, and link instance 71 is in the model.
        private const string Model = @"<Model ActiveView='2'>
  <Category Name='Rooms' BuiltIn='OST_Rooms'/>
  <Category Name='Spaces' BuiltIn='OST_MEPSpaces'/>
  <Element Id='1' Class='Level' Name='Level 1' Elevation='0'/>
  <Element Id='3' Class='Level' Name='Level 2' Elevation='3'/>
  <Element Id='2' Class='ViewPlan' Name='Level 1' Level='1'/>
  <Element Id='5' Class='Material' Name='Paint'/>
  <Element Id='6' Class='Material' Name='Concrete'/>
  <Element Id='7' Class='Material' Name='Tile'/>
  <Element Id='8' Class='Material' Name='Gypsum'/>
  <Element Id='30' Class='WallType' Name='Interior' Layers='Finish1,5,0.04;Structure,6,0.25;Finish2,5,0.04'/>
  <Element Id='31' Class='FloorType' Name='Tiled slab' Layers='Finish1,7,0.02;Structure,6,0.5'/>
  <Element Id='32' Class='CeilingType' Name='Board' Layers='Finish1,8,0.05'/>
  <Element Id='40' Class='Wall' Category='Walls' Type='30' Level='1' Curve='0,0,0;10,0,0'/>
  <Element Id='41' Class='Wall' Category='Walls' Type='30' Level='1' Curve='10,0,0;10,10,0'/>
  <Element Id='42' Class='Wall' Category='Walls' Type='30' Level='1' Curve='10,10,0;0,10,0'/>
  <Element Id='43' Class='Wall' Category='Walls' Type='30' Level='1' Curve='0,10,0;0,0,0'/>
  <Element Id='50' Class='FamilyInstance' Category='Doors' Name='Single 900' Host='40' Level='1'>
    <Parameter Name='Head Height' StorageType='Double' Value='2.1'/>
    <Parameter Name='Sill Height' StorageType='Double' Value='0'/>
  </Element>
  <Element Id='51' Class='FamilyInstance' Category='Windows' Name='Casement 1200' Host='41' Level='1'>
    <Parameter Name='Head Height' StorageType='Double' Value='2.2'/>
    <Parameter Name='Sill Height' StorageType='Double' Value='0.9'/>
  </Element>
  <Element Id='60' Class='Floor' Category='Floors' Type='31' Level='1' BoundingBox='-1,-1,-0.5;11,11,0'/>
  <Element Id='61' Class='Ceiling' Category='Ceilings' Type='32' Level='1' BoundingBox='-1,-1,2.6;11,11,2.7'>
    <Parameter Name='Height Offset From Level' StorageType='Double' Value='2.7'/>
  </Element>
  <Element Id='62' Class='Floor' Category='Floors' Type='31' Level='3' BoundingBox='-1,-1,2.5;11,11,3'/>
  <Element Id='10' Class='Room' Category='Rooms' Level='1' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='101'/>
    <Parameter Name='Floor Finish' StorageType='String'/>
    <Parameter Name='Ceiling Finish' StorageType='String'/>
    <Parameter Name='Ceiling Height' StorageType='String'/>
    <Parameter Name='Door Heights' StorageType='String'/>
    <Parameter Name='Windows' StorageType='String'/>
    <Boundary Loop='0' Element='40' Start='0,0,0' End='10,0,0'/>
    <Boundary Loop='0' Element='41' Start='10,0,0' End='10,10,0'/>
    <Boundary Loop='0' Element='42' Start='10,10,0' End='0,10,0'/>
    <Boundary Loop='0' Element='43' Start='0,10,0' End='0,0,0'/>
  </Element>
  <Element Id='20' Class='Space' Category='Spaces' Level='1' Room='10'>
    <Parameter Name='Floor Finish' StorageType='String'/>
    <Parameter Name='Wall Structural Material' StorageType='String'/>
  </Element>
  <Element Id='21' Class='Space' Category='Spaces' Level='1'>
    <Parameter Name='Comments' StorageType='String' Value='101'/>
    <Parameter Name='Floor Finish' StorageType='String'/>
    <Parameter Name='Wall Structural Material' StorageType='String'/>
  </Element>
  <Element Id='70' Class='RevitLinkType' Name='Architecture.rvt'/>
  <Element Id='71' Class='RevitLinkInstance' Type='70'/>
</Model>";

        /// <summary>
        /// The N format gives the GUID as 32 hex digits without dashes, so each test instance gets
        /// its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rpe-" + Guid.NewGuid().ToString("N"));
        private readonly string sharedParameters;

        public RoomParameterExtractorTests()
        {
            ParameterMappingContainer.ParameterStoragePath = folder;
            ParameterMappingContainer.ParameterFilePath = Path.Combine(folder, "Parameters.xml");
            Directory.CreateDirectory(folder);
            sharedParameters = Path.Combine(folder, "SharedParameters.txt");
            // An existing, empty shared parameter file that a test can set on the application
            // before new parameters are created.
            File.WriteAllText(sharedParameters, string.Empty);
        }

        public void Dispose()
        {
            // The recursive delete removes the saved mappings and the shared parameter file
            // together.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MappedSurfaceValuesAreWrittenIntoRoomsAndSpaces()
        {
            // The mappings as the window saves them on OK, with three of the defaults turned on
            List<ParameterMappingContainer> mappings = ParameterMappingContainer.GetDefaults();
            mappings.Single(p => p.Surface == "Floor" && p.SourceParameter == "FloorMaterial").Update = true;
            mappings.Single(p => p.Surface == "Ceiling" && p.SourceParameter == "FloorMaterial").Update = true;
            // The wall mapping is switched on and told to take the last material instead of the
            // whole list.
            ParameterMappingContainer wall = mappings.Single(p => p.Surface == "Wall" && p.SourceParameter == "StructuralMaterial");
            wall.Update = true;
            wall.SurfaceToUse = ParameterMappingContainer.LASTINLIST;
            mappings.Add(Mapping("Ceiling", "CeilingHeight", "Ceiling Height"));
            mappings.Add(Mapping("Door", "Head Height", "Door Heights"));
            mappings.Add(Mapping("Window", "Id", "Windows"));
            // Floor Area is kept out of the saved file, so the load below must add that default
            // back.
            ParameterMappingContainer floorArea = mappings.Single(p => p.RoomParameter == "Floor Area");
            ParameterMappingContainer.Save(mappings.Where(p => p != floorArea).ToList());

            // Load reads ParameterFilePath, which the constructor set for this instance.
            List<ParameterMappingContainer> loaded = ParameterMappingContainer.Load();
            // Saved rows first, then the default that was not saved
            Assert.Equal(mappings.Where(p => p != floorArea).Concat(new[] { floorArea }).Select(p => p.Surface + "/" + p.SourceParameter + "/" + p.Update + "/" + p.SurfaceToUse),
                loaded.Select(p => p.Surface + "/" + p.SourceParameter + "/" + p.Update + "/" + p.SurfaceToUse));

            Document saved;
            List<string> seen;
            using (TestModel m = new TestModel(Model))
            {
                // Yes to creating the missing parameter, and yes to all, which keeps the shared parameter file in use
                m.UIApplication.Application.SharedParametersFilename = sharedParameters;
                // The selection scope is All Elements, and every dialog is answered Yes.
                seen = Extract(m, "All Elements", loaded, DialogResult.Yes);
                saved = m.SaveAndReopen();
            }

            // Asked once whether to create all missing parameters
            Assert.Equal(1, seen.Count(s => s.StartsWith("Create Parameters")));
            // Floor type 31 gives Tile, Concrete and ceiling type 32 gives Gypsum. The last wall
            // material is Concrete. Door 50 in wall 40 gives head height 2.1, and the Id source
            // yields Casement 1200, the name of window 51 in wall 41.
            Assert.Equal(new[] { "Tile, Concrete", "Gypsum", "Concrete", "2.7", "2.1", "Casement 1200" },
                new[] { "Floor Finish", "Ceiling Finish", "Wall Structural Material", "Ceiling Height", "Door Heights", "Windows" }
                    .Select(n => saved.GetElement(new ElementId(10)).LookupParameter(n).AsString()));
            // Room 10 had no Wall Structural Material parameter, so the one written here was
            // created as a shared parameter.
            Assert.True(saved.GetElement(new ElementId(10)).LookupParameter("Wall Structural Material").IsShared);
            // Both spaces get their room's floor: 20 through its room, 21 through the room number in its comments
            Assert.Equal(new[] { "Tile, Concrete", "Tile, Concrete" },
                new[] { 20, 21 }.Select(id => saved.GetElement(new ElementId(id)).LookupParameter("Floor Finish").AsString()));
        }

        /// <summary>
        /// Wall type 30 stacks Paint, Concrete and Paint. The list keeps each material once, Paint
        /// then Concrete, so first gives Paint, last gives Concrete, and the comma-delimited form
        /// gives both.
        /// </summary>
        [Theory]
        [InlineData(ParameterMappingContainer_FIRST, "Paint")]
        [InlineData(ParameterMappingContainer_LAST, "Concrete")]
        [InlineData("Comma delimited list", "Paint, Concrete")]
        public void TheSurfaceToUsePicksFromTheLayers(string surfaceToUse, string expected)
        {
            using (TestModel m = new TestModel(Model))
            {
                ParameterMappingContainer mapping = Mapping("Wall", "WallLayers", "Floor Finish");
                mapping.SurfaceToUse = surfaceToUse;
                Extract(m, "All Elements", new List<ParameterMappingContainer> { mapping }, DialogResult.Yes);
                // The model indexer returns the native element, here room 10.
                Assert.Equal(expected, m[10].LookupParameter("Floor Finish").AsString());
            }
        }

        [Fact]
        public void DecliningToCreateAMissingParameterStopsTheRun()
        {
            using (TestModel m = new TestModel(Model))
            {
                List<ParameterMappingContainer> mappings = new List<ParameterMappingContainer> {
                    Mapping("Floor", "FloorMaterial", "Floor Material"), Mapping("Floor", "FloorMaterial", "Floor Finish") };
                // Floor Material does not exist on room 10, and the No answer declines to create
                // it. Only two dialogs appear, and Floor Finish, which does exist, stays empty, so
                // the run stops before the second mapping.
                List<string> seen = Extract(m, "All Elements", mappings, DialogResult.No);

                Assert.Equal(2, seen.Count);
                Assert.Contains("Not able to create the parameter \"Floor Material\"", seen[1]);
                Assert.Null(m[10].LookupParameter("Floor Material"));
                Assert.Null(m[10].LookupParameter("Floor Finish").AsString());
            }
        }

        [Fact]
        public void SpacesFindRoomsByCommentWithOrWithoutAnInstanceInTheScope()
        {
            using (TestModel m = new TestModel(Model))
            {
                List<ParameterMappingContainer> mappings = new List<ParameterMappingContainer> { Mapping("Floor", "FloorMaterial", "Floor Finish") };
                // The selection holds space 21 alone
                m.UIApplication.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { new ElementId(21) });
                // Space 21 has no Room attribute, and room 10 is not selected, yet the number 101
                // in the space's comments still finds it.
                Extract(m, "Selected Elements", mappings, DialogResult.Yes);
                Assert.Equal("Tile, Concrete", m[21].LookupParameter("Floor Finish").AsString());

                m.UIApplication.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { new ElementId(21), new ElementId(71) });
                // With link instance 71 also in the selection, space 21 still gets its room's
                // floor finish.
                Extract(m, "Selected Elements", mappings, DialogResult.Yes);
                Assert.Equal("Tile, Concrete", m[21].LookupParameter("Floor Finish").AsString());
            }
        }

        /// <summary>
        /// These texts travel through InlineData, whose arguments must be constants, as the first
        /// and last material choices for SurfaceToUse.
        /// </summary>
        private const string ParameterMappingContainer_FIRST = "First material in list";
        private const string ParameterMappingContainer_LAST = "Last material in list";

        private static ParameterMappingContainer Mapping(string surface, string source, string roomParameter)
        {
            // Every mapping made here is switched on and writes the comma-delimited list unless a
            // test changes SurfaceToUse.
            return new ParameterMappingContainer { Surface = surface, SourceParameter = source, RoomParameter = roomParameter, SurfaceToUse = ParameterMappingContainer.COMMADELIMITED, Update = true };
        }

        // Runs the processor as the window's OK does, in the command's transaction; the dialogs shown are answered.
        private static List<string> Extract(TestModel m, string selectionType, List<ParameterMappingContainer> mappings, DialogResult answer)
        {
            // The transaction is committed inside the closer's scope. Seen returns the texts of
            // the dialogs answered during the run.
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(m.Document, "Room Parameter Extractor");
            transaction.Start();
            using (DialogCloser closer = new DialogCloser(answer))
            {
                RoomParameterProcessor.ExtractRoomParameters(new Application(m.UIApplication), selectionType, mappings);
                transaction.Commit();
                return closer.Seen;
            }
        }
    }
}
