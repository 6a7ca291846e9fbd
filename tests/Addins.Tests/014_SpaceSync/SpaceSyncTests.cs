/*
 * Exercises the space and room synchronisation processing directly, without its windows, on models
 * built from text. One test updates spaces from their rooms or mapped areas. Another follows the
 * whole link path: it finds the linked file, reads its rooms, maps them to host rooms from a
 * picked pair of anchor rooms, and writes the numbers and names. A theory probes the distance and
 * level rules of the mapping, using two separately opened models. Private members are reached
 * through Call, and each test that writes does so inside a transaction, then saves and reopens the
 * model to check what was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Addins.Tests.Helpers;
using RevitUtils;
using SpaceSync;
using Xunit;
using Element = RevitUtils.Element;

namespace Addins.Tests.SpaceSyncTests
{
    /// <summary>
    /// The processing behind the WPF windows (which do not run under Mono): spaces from rooms, and
    /// host room numbers from the rooms of a linked model.
    /// </summary>
    public class SpaceSyncTests
    {
        /// <summary>
        /// Room 10 is in phase New Construction and room 11 in Existing. Spaces 20 and 22 point at
        /// those rooms, 21 has only a mapped area, 23 is itself in Existing, and 24 has neither a
        /// room nor a mapped area.
        /// </summary>
        private const string SpacesModel = @"<Model ActiveView='2'>
  <Element Id='1' Class='Level' Name='Level 1' Elevation='0'/>
  <Element Id='2' Class='ViewPlan' Name='Level 1' Level='1'/>
  <Element Id='3' Class='Phase' Name='Existing'/>
  <Element Id='4' Class='Phase' Name='New Construction'/>
  <Element Id='10' Class='Room' Level='1'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='101'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='4'/>
  </Element>
  <Element Id='11' Class='Room' Level='1'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Store'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='102'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='3'/>
  </Element>
  <Element Id='20' Class='Space' Level='1' Room='10'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Space'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='S1'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='4'/>
  </Element>
  <Element Id='21' Class='Space' Level='1'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Space'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='S2'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='4'/>
    <Parameter Name='Mapped Area Name' StorageType='String' Value='Lobby'/>
    <Parameter Name='Mapped Area Number' StorageType='String' Value='A1'/>
  </Element>
  <Element Id='22' Class='Space' Level='1' Room='11'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Space'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='S3'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='4'/>
  </Element>
  <Element Id='23' Class='Space' Level='1' Room='10'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Space'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='S4'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='3'/>
  </Element>
  <Element Id='24' Class='Space' Level='1'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Space'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='S5'/>
    <Parameter Name='Phase' StorageType='ElementId' Value='4'/>
  </Element>
</Model>";

        [Fact]
        public void SpacesTakeTheNameAndNumberOfTheirRoomOrMappedArea()
        {
            using (TestModel m = new TestModel(SpacesModel))
            {
                Application application = new Application(m.UIApplication);
                // All spaces, as the "all" scope of the command collects them
                List<Space> spaces = (List<Space>)Call(typeof(ControllerSpaceSync), new ControllerSpaceSync(application), "GetAllSpaces");
                // UpdateSpaces changes the model, so the test opens the transaction around it
                // itself and commits before saving.
                Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(m.Document, "SpaceSyncTransaction");
                transaction.Start();
                // The phase is passed by its name, matching the Name of Phase element 4.
                SpaceProcessor.UpdateSpaces(spaces, application, "New Construction");
                transaction.Commit();

                // Reopening reads the saved file, so the checks see only what was stored. Each
                // expected Name is the name and the number joined by a space.
                Autodesk.Revit.DB.Document saved = m.SaveAndReopen();
                // 22: its room is of another phase; 23: the space is; 24: no room and no mapped area
                Assert.Equal(new[] { "Office 101", "Lobby A1", "Space S3", "Space S4", "Space S5" },
                    new[] { 20, 21, 22, 23, 24 }.Select(id => saved.GetElement(new Autodesk.Revit.DB.ElementId(id)).Name));
            }
        }

        [Fact]
        public void HostRoomsTakeTheNumbersAndNamesOfTheLinkedRoomsMappedToThem()
        {
            // A unique temp path keeps repeated runs from sharing a link file; the host's
            // RevitLinkType below is named after this file name.
            string linkPath = Path.Combine(Path.GetTempPath(), "link-" + Guid.NewGuid().ToString("N") + ".rvt");
            // The linked model is the host's plan moved by (1000, 500); host rooms 11 and 12 are equally
            // far from the picked anchor 10, so only a later pass (from 13) tells them apart; 14 has no match.
            File.WriteAllText(linkPath, RoomModel("", "110 1000 500 1 101 Office", "111 1020 500 1 102 Meeting",
                "112 1000 520 1 103 Kitchen", "113 1030 500 1 104 Lab"));
            try
            {
                // Host rooms 11, 12 and 13 sit 20, 20 and 30 units from anchor 10, just as the
                // linked rooms sit from 101, so each lines up with one of them. Room 14 at (200,
                // 200) has no linked room near it.
                using (TestModel m = new TestModel(RoomModel("<Element Id='50' Class='RevitLinkType' Name='" + Path.GetFileName(linkPath) + "'/><Element Id='51' Class='RevitLinkInstance' Type='50'/>",
                    "10 0 0 1 1 Room", "11 20 0 1 2 Room", "12 0 20 1 3 Room", "13 30 0 1 4 Room", "14 200 200 1 5 Store")))
                {
                    Application application = new Application(m.UIApplication);
                    List<string> linkedFile = new List<string>();
                    // The static helpers are called with a null target. FindLinkedRevitFile fills
                    // linkedFile, which FindRoomsInLink then reads to fill linkedList, so these
                    // two calls must run in this order.
                    Call(typeof(RoomSnycProcessor), null, "FindLinkedRevitFile", application, linkedFile);
                    List<Room> linkedList = new List<Room>();
                    Call(typeof(RoomSnycProcessor), null, "FindRoomsInLink", application, linkedList, linkedFile);
                    List<Element> roomList = application.ActiveDocument.get_Elements(typeof(Room));
                    // The anchors are host room 10 and the linked room numbered 101.
                    Dictionary<Room, Room> map = (Dictionary<Room, Room>)Call(typeof(RoomSnycProcessor), null, "MapRooms",
                        roomList, linkedList, (Room)roomList.First(r => r.Id == 10), linkedList.First(r => r.Number == "101"));

                    // The review window's rows: one per host room, with its mapped room or none
                    List<RoomMappingContainer> rows = roomList.Cast<Room>().Select(r => new RoomMappingContainer
                        { CurrentRoom = r, MappedRoom = map.ContainsKey(r) ? map[r] : null }).ToList();
                    Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(m.Document, "SpaceSyncTransaction");
                    transaction.Start();
                    Call(typeof(RoomSnycProcessor), null, "UpdateRoomNumbers", rows);
                    transaction.Commit();

                    Autodesk.Revit.DB.Document saved = m.SaveAndReopen();
                    // The linked name without its number keeps the space that stood before the number
                    Assert.Equal(new[] { "Office  101", "Meeting  102", "Kitchen  103", "Lab  104", "Store 5" },
                        new[] { 10, 11, 12, 13, 14 }.Select(id => saved.GetElement(new Autodesk.Revit.DB.ElementId(id)).Name));
                }
            }
            finally
            {
                // Placed in finally so the temp link file is removed even when an assertion fails.
                File.Delete(linkPath);
            }
        }

        [Theory]
        // The distance from the linked anchor differs from a host room's by less than 12, or by 12
        [InlineData("102", new[] { "111 1031.9 500 1 102 Meeting" })]
        [InlineData(null, new[] { "111 1032 500 1 102 Meeting" })]
        // On a level of another elevation
        [InlineData(null, new[] { "111 1020 500 2 102 Meeting" })]
        // A second linked room claiming the same host room takes it when closer, else the host room is dropped
        [InlineData(null, new[] { "111 1020 500 1 102 Meeting", "112 1021 500 1 103 Lab" })]
        [InlineData("102", new[] { "111 1021 500 1 103 Lab", "112 1020 500 1 102 Meeting" })]
        public void LinkedRoomsMapByDistanceFromTheAnchorsAndLevel(string mappedNumber, string[] linkedRooms)
        {
            // Two independent models stand for host and link, so no link file is needed;
            // DictionaryOfMapRooms is given both room lists directly. In the last two cases the
            // room at 1020 differs by 0 and the one at 1021 by 1. When 1021 comes second it loses
            // and room 11 is dropped; when 1020 comes second it wins and room 11 maps to 102.
            using (TestModel host = new TestModel(RoomModel("", "10 0 0 1 1 Room", "11 20 0 1 2 Room")))
            using (TestModel link = new TestModel(RoomModel("", new[] { "110 1000 500 1 101 Office" }.Concat(linkedRooms).ToArray())))
            {
                List<Element> roomList = new Application(host.UIApplication).ActiveDocument.get_Elements(typeof(Room));
                List<Room> linkedList = new Application(link.UIApplication).ActiveDocument.get_Elements(typeof(Room)).Cast<Room>().ToList();
                Dictionary<Room, Room> map = (Dictionary<Room, Room>)Call(typeof(RoomSnycProcessor), null, "DictionaryOfMapRooms",
                    roomList, linkedList, (Room)roomList.First(r => r.Id == 10), linkedList.First(r => r.Number == "101"));

                // The anchor pair must map to each other in every case.
                Assert.Equal("101", map.Single(p => p.Key.Id == 10).Value.Number);
                // SingleOrDefault yields null when room 11 has no entry, which is what the null
                // rows expect.
                Assert.Equal(mappedNumber, map.Where(p => p.Key.Id == 11).Select(p => p.Value.Number).SingleOrDefault());
            }
        }

        // Levels 1 (elevation 0) and 2 (elevation 3); rooms given as "id x y level number name", each a 10 x 10 box
        // around its point.
        private static string RoomModel(string elements, params string[] rooms)
        {
            // Level 2 at elevation 3 lets a test put a room on a level of another elevation.
            string xml = "<Model><Element Id='1' Class='Level' Name='Level 1' Elevation='0'/><Element Id='2' Class='Level' Name='Level 2' Elevation='3'/>" + elements;
            // Fields are split on single spaces, so room names here must be one word.
            foreach (string[] f in rooms.Select(r => r.Split(' ')))
            {
                // The invariant culture makes "1031.9" parse the same in any locale.
                double x = double.Parse(f[1], System.Globalization.CultureInfo.InvariantCulture), y = double.Parse(f[2], System.Globalization.CultureInfo.InvariantCulture);
                // Each box spans x ± 5 and y ± 5 at heights 0 to 3. Placeholders {6} and {7} take
                // the number and the name, fields 4 and 5.
                xml += string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "<Element Id='{0}' Class='Room' Level='{1}' BoundingBox='{2},{3},0;{4},{5},3'><Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='{7}'/>"
                    + "<Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='{6}'/></Element>", f[0], f[3], x - 5, y - 5, x + 5, y + 5, f[4], f[5]);
            }
            return xml + "</Model>";
        }

        /// <summary>
        /// Invokes a method by name whatever its visibility, with a null target for static ones.
        /// Rethrowing the inner exception lets a failure report the method's own exception rather
        /// than the reflection wrapper.
        /// </summary>
        private static object Call(Type type, object target, string method, params object[] args)
        {
            try
            {
                // GetMethod returns null for an unknown name, and the call then fails with a
                // NullReferenceException.
                return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
