/*
 * Tests RoomProcessor, which copies the rooms and spaces of one level from a source phase into a
 * target phase. Each test opens the model with its placeholders filled and starts a native
 * transaction. It then calls CopyLevel, CopyLevelSpaces or both with wrapper ids for the level,
 * source phase and target phase, followed by the update-parameters and create-tags flags. Elements
 * with ids above 33, the highest id in the model, are the ones created.
 */
using System;
using System.Linq;
using Addins.Tests.Helpers;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using log4net;
using RoomPhaseCopy;
using Xunit;

namespace Addins.Tests.RoomPhaseCopyTests
{
    public class RoomPhaseCopyTests
    {
        // Phases Existing (5) and New Construction (6); the plan shows New Construction. The phase
        // parameter is read under the processor's hidden name, so the model names it that way.
        private const string Model = @"<Model ActiveView='10'>
  <Category Name='Rooms' BuiltIn='OST_Rooms'/>
  <Category Name='Spaces' BuiltIn='OST_MEPSpaces'/>
  <Element Id='1' Class='Level' Name='Level 1' Elevation='0'/>
  <Element Id='2' Class='Level' Name='Level 2' Elevation='3'/>
  <Element Id='5' Class='Phase' Name='Existing'/>
  <Element Id='6' Class='Phase' Name='New Construction'/>
  <Element Id='10' Class='ViewPlan' Name='Level 1' Level='1'>
    <Parameter Name='{phase}' BuiltIn='VIEW_PHASE' StorageType='ElementId' Value='{view}'/>
  </Element>
  <Element Id='20' Class='Room' Category='Rooms' Level='1' Point='1,1,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
    <Parameter Name='Number' BuiltIn='ROOM_NUMBER' StorageType='String' Value='101'/>
    <Parameter Name='{comments}' StorageType='String' Value='carpet'/>
    <Parameter Name='Occupants' StorageType='Integer' Value='4'/>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='5' ReadOnly='true'/>
  </Element>
  <Element Id='21' Class='Room' Category='Rooms' Level='1' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Store'/>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='5' ReadOnly='true'/>
  </Element>
  <Element Id='22' Class='Room' Category='Rooms' Level='1' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Store'/>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='6' ReadOnly='true'/>
  </Element>
  <Element Id='23' Class='Room' Category='Rooms' Level='2' Point='1,1,3'>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='5' ReadOnly='true'/>
  </Element>
  <Element Id='24' Class='RoomTag' Room='20' OwnerView='10' Point='1.5,1,0'>
    <Parameter Name='Leader' StorageType='Integer' Value='1'/>
  </Element>
  <Element Id='30' Class='Space' Category='Spaces' Level='1' Point='1,1,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Office'/>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='5' ReadOnly='true'/>
  </Element>
  <Element Id='31' Class='Space' Category='Spaces' Level='1' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Store'/>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='6' ReadOnly='true'/>
  </Element>
  <Element Id='32' Class='Space' Category='Spaces' Level='1' Point='5,5,0'>
    <Parameter Name='Name' BuiltIn='ROOM_NAME' StorageType='String' Value='Store'/>
    <Parameter Name='{phase}' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='5' ReadOnly='true'/>
  </Element>
  <Element Id='33' Class='SpaceTag' Space='30' OwnerView='10' Point='1,1.5,0'/>
</Model>";

        /// <summary>
        /// The logger is handed to RoomProcessor with each call.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(RoomPhaseCopyTests));

        /// <summary>
        /// The {phase} placeholder becomes the string StringResources.at returns for that key, and
        /// {view} becomes the phase the plan shows. {comments} names room 20's text parameter, and
        /// passing Name gives room 20 two parameters called Name.
        /// </summary>
        private static TestModel Open(int viewPhase, string comments = "Comments")
        {
            return new TestModel(Model.Replace("{phase}", StringResources.at(-356862271)).Replace("{view}", viewPhase.ToString()).Replace("{comments}", comments));
        }

        private static RevitUtils.ElementId Id(int value)
        {
            return new RevitUtils.ElementId { Value = value };
        }

        private static int Phase(Element e)
        {
            // Reads the phase through the ROOM_PHASE built-in, whatever the parameter's display
            // name is.
            return e.get_Parameter(BuiltInParameter.ROOM_PHASE).AsElementId().IntegerValue;
        }

        private static string Point(Element e)
        {
            XYZ p = ((LocationPoint)e.Location).Point;
            // The invariant culture keeps a dot as the decimal separator, as in 1.5,1,0,
            // regardless of the machine's settings.
            return FormattableString.Invariant($"{p.X},{p.Y},{p.Z}");
        }

        [Fact]
        public void RoomsAndSpacesOfTheSourcePhaseMissingFromTheViewPhaseAreCreatedThere()
        {
            // On level 1, phase 5 holds rooms 20 and 21 and spaces 30 and 32. Room 21 and space 32
            // have counterparts in phase 6, room 22 and space 31, and are not copied. Room 23 is
            // on level 2.
            using (TestModel m = Open(6))
            {
                // As the command does for the level picked, with Update parameters and Create tags ticked
                Transaction transaction = new Transaction(m.Document, "Copy Rooms");
                transaction.Start();
                RoomProcessor.CopyLevel(Id(1), Id(5), Id(6), new RevitUtils.Application(m.UIApplication), true, true, Log);
                RoomProcessor.CopyLevelSpaces(Id(1), Id(5), Id(6), new RevitUtils.Application(m.UIApplication), true, true, Log);
                transaction.Commit();

                Document doc = m.SaveAndReopen();
                Element[] made = new FilteredElementCollector(doc).ToElements().Where(e => e.Id.IntegerValue > 33).ToArray();
                Room room = made.OfType<Room>().Single();
                // The new room keeps level 1 and point 1,1,0, moves to phase 6, and copies
                // Comments and Occupants. Its Name joins name and number.
                Assert.Equal(new object[] { 1, "1,1,0", 6, "Office 101", "carpet", 4 },
                    new object[] { room.LevelId.IntegerValue, Point(room), Phase(room), room.Name, room.LookupParameter("Comments").AsString(), room.LookupParameter("Occupants").AsInteger() });
                RoomTag roomTag = made.OfType<RoomTag>().Single();
                // The new tag points at the new room, sits where tag 24 was, and keeps Leader 1.
                Assert.Equal(new object[] { room.Id, "1.5,1,0", 1 }, new object[] { roomTag.Room.Id, Point(roomTag), roomTag.LookupParameter("Leader").AsInteger() });

                Space space = made.OfType<Space>().Single();
                Assert.Equal(new object[] { 1, "1,1,0", 6, "Office" }, new object[] { space.LevelId.IntegerValue, Point(space), Phase(space), space.Name });
                Assert.Equal(new object[] { space.Id, "1,1.5,0" }, new object[] { made.OfType<SpaceTag>().Single().Space.Id, Point(made.OfType<SpaceTag>().Single()) });
                // Exactly four elements are new: a room, its tag, a space and its tag.
                Assert.Equal(4, made.Length);
            }
        }

        [Fact]
        public void SpacesAreMadeInTheViewPhaseThoughItIsNotTheLast()
        {
            using (TestModel m = Open(5))
            {
                new Transaction(m.Document, "Copy Rooms").Start();
                // Without its twin in Existing, space 31 of New Construction is copied
                m.Document.Delete(new ElementId(32));
                // The source is phase 6 and the target is phase 5, with both flags off, so no
                // parameters are copied and no tags are made.
                RoomProcessor.CopyLevelSpaces(Id(1), Id(6), Id(5), new RevitUtils.Application(m.UIApplication), false, false, Log);
                Space space = new FilteredElementCollector(m.Document).OfClass(typeof(Space)).Cast<Space>().Single(e => e.Id.IntegerValue > 33);
                // Phase 5 comes before phase 6, yet the new space still lands in phase 5, the
                // target.
                Assert.Equal(new object[] { "5,5,0", 5 }, new object[] { Point(space), Phase(space) });
            }
        }

        [Fact]
        public void WithoutUpdateParametersTagsAreMadeButNoParametersCopied()
        {
            using (TestModel m = Open(6))
            {
                new Transaction(m.Document, "Copy Rooms").Start();
                RoomProcessor.CopyLevel(Id(1), Id(5), Id(6), new RevitUtils.Application(m.UIApplication), false, true, Log);
                RoomProcessor.CopyLevelSpaces(Id(1), Id(5), Id(6), new RevitUtils.Application(m.UIApplication), false, true, Log);
                Element[] made = new FilteredElementCollector(m.Document).ToElements().Where(e => e.Id.IntegerValue > 33).ToArray();
                Room room = made.OfType<Room>().Single();
                RoomTag roomTag = made.OfType<RoomTag>().Single();
                // A null Comments value and a Leader without a value show that nothing was copied,
                // while the tag's room link and position are still set.
                Assert.Equal(new object[] { "1,1,0", null, room.Id, "1.5,1,0", false },
                    new object[] { Point(room), room.LookupParameter("Comments").AsString(), roomTag.Room.Id, Point(roomTag), roomTag.LookupParameter("Leader").HasValue });
                Space space = made.OfType<Space>().Single();
                Assert.Equal(space.Id, made.OfType<SpaceTag>().Single().Space.Id);
                Assert.Equal(4, made.Length);
            }
        }

        [Fact]
        public void AFailingLevelThrowsSoTheCommandRollsItsRoomsBack()
        {
            // Two parameters named alike on the rooms make the parameter copy fail after the room is made
            using (TestModel m = Open(6, "Name"))
            {
                Transaction transaction = new Transaction(m.Document, "Copy Rooms");
                transaction.Start();
                // The ArgumentException leaves CopyLevel after room 34 was already created, and
                // the room stays present until the rollback.
                Assert.Throws<ArgumentException>(() => RoomProcessor.CopyLevel(Id(1), Id(5), Id(6), new RevitUtils.Application(m.UIApplication), true, true, Log));
                Assert.NotNull(m[34]);
                // Rolling back the transaction removes room 34, so the command can undo a failing
                // level by rolling back.
                transaction.RollBack();
                Assert.Null(m[34]);
            }
        }
    }
}
