/*
 * Builds a small plan model in XML with rooms on both sides of a wall and four hosted doors. It
 * then runs the door mark add-in's room lookup and mark proposal on that model. The tests check
 * the rooms each door gets, the proposed marks, the grid's cell click handler, and the marks saved
 * after the form closes with OK. ProposeMarks repeats the controller's steps in a fixed order: a
 * DoorInfo per instance, the room lookup for the phase, SetRooms, then SetDoorMarkValues, so marks
 * are built only once every door knows its rooms. Private form members are reached by reflection,
 * and modal dialogs are closed by DialogCloser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using DoorMarkUpdate;
using Xunit;

namespace Addins.Tests.DoorMarkUpdateTests
{
    public class DoorMarkUpdateTests
    {
        // Wall 20 runs along y=10 with rooms 101, 103 (below) and 102 (right, below) on one side and the corridor 100
        // above it; room 901 is room 101 in the other phase. Doors 51 and 53 face up, door 52 faces down, door 54
        // sits in wall 21, which bounds no room.
        private static readonly string Model = "<Model ActiveView='10'>"
            + "<Element Id='2' Class='Phase' Name='New Construction'/><Element Id='3' Class='Phase' Name='Existing'/>"
            + "<Element Id='10' Class='ViewPlan' Name='Level 1'/>"
            + "<Element Id='20' Class='Wall' Category='Walls'/><Element Id='21' Class='Wall' Category='Walls'/>"
            + Room(31, "101", 2, 0, 0, 10, 10, -1, 20) + Room(32, "100", 2, 0, 10, 20, 20, 20, -1)
            + Room(33, "102", 2, 10, 0, 20, 10, -1, 20) + Room(34, "901", 3, 0, 0, 10, 10, -1, 20)
            + Room(35, "103", 2, 7, 2, 9, 10, -1, 20)
            + "<Element Id='40' Class='Family' Name='Single-Flush'/><Element Id='41' Class='FamilySymbol' Name='36x84' Family='40'/>"
            + Door(51, 20, "5,10,0", "0,1,0") + Door(52, 20, "15,10,0", "0,-1,0")
            + Door(53, 20, "8,10,0", "0,1,0") + Door(54, 21, "5,40,0", "0,1,0")
            + "</Model>";

        // Each side of the room is split into parts equal boundary segments
        private static string Room(int id, string number, int phase, int x0, int y0, int x1, int y1, int bottomWall, int topWall, int parts = 1)
        {
            // Point is the room's centre, so (0,0)-(10,10) gives 5,5. The Phase parameter holds
            // the id of one of the two phase elements, 2 or 3.
            string s = "<Element Id='" + id + "' Class='Room' Category='Rooms' Name='Room' Number='" + number + "' Point='"
                + (x0 + x1) / 2.0 + "," + (y0 + y1) / 2.0 + ",0'>"
                + "<Parameter Name='Phase' BuiltIn='ROOM_PHASE' StorageType='ElementId' Value='" + phase + "'/>";
            // Corners run counterclockwise from (x0,y0) and repeat the first, so side k goes from
            // corner k to corner k+1: 0 is the bottom, 1 the right, 2 the top and 3 the left.
            double[] xs = { x0, x1, x1, x0, x0 }, ys = { y0, y0, y1, y1, y0 };
            // Only the bottom and top sides name a wall; -1 marks a side with no bounding element.
            int[] walls = { bottomWall, -1, topWall, -1 };
            for (int i = 0; i < 4 * parts; i++)
            {
                int side = i / parts;
                // For parts=3 and i=7 the side is 7/3=2 (top), running from 1/3 to 2/3 of it. For
                // room 103's top, from (9,10) to (7,10), that is a segment from about x=8.33 to
                // x=7.67.
                double from = (double)(i % parts) / parts, to = (double)(i % parts + 1) / parts;
                s += "<Boundary Loop='0' Element='" + walls[side] + "' Start='" + Between(xs, ys, side, from) + ",0' End='" + Between(xs, ys, side, to) + ",0'/>";
            }
            return s + "</Element>";
        }

        /// <summary>
        /// Interpolates linearly along the side from its start corner (t=0) to its end corner
        /// (t=1); for side 0 of room 101 and t=0.5 it gives 5,0. Invariant formatting keeps a dot
        /// as the decimal separator in the XML.
        /// </summary>
        private static string Between(double[] xs, double[] ys, int side, double t)
        {
            return FormattableString.Invariant($"{xs[side] + (xs[side + 1] - xs[side]) * t},{ys[side] + (ys[side + 1] - ys[side]) * t}");
        }

        private static string Door(int id, int wall, string point, string facing)
        {
            // Every door starts with Mark D plus its id, so a door the form leaves alone, like 54,
            // still reads D54 after saving.
            return "<Element Id='" + id + "' Class='FamilyInstance' Category='Doors' Name='36x84' Type='41' Host='" + wall
                + "' Point='" + point + "' Facing='" + facing + "'>"
                + "<Parameter Name='Mark' BuiltIn='ALL_MODEL_MARK' StorageType='String' Value='D" + id + "'/></Element>";
        }

        // The controller's steps after the selection window, for all doors in the phase "New Construction".
        private static List<DoorInfo> ProposeMarks(RevitUtils.Application app)
        {
            // All family instances in the model are doors, so each becomes a DoorInfo in the New
            // Construction phase. Room 901, which lies in the Existing phase, must not be found
            // for any of them.
            List<DoorInfo> doors = app.ActiveDocument.get_Elements(typeof(RevitUtils.FamilyInstance))
                .Select(e => new DoorInfo((RevitUtils.FamilyInstance)e, app, "New Construction")).ToList();
            Dictionary<DoorInfo, List<RevitUtils.Room>> rooms = DoorInfoProcessor.FindRoomsWithDoor(app, "New Construction", doors);
            foreach (DoorInfo door in doors)
            {
                // Doors missing from the lookup, such as 54 in wall 21, get an empty room list
                // rather than being skipped, so SetDoorMarkValues sees every door.
                door.SetRooms(rooms.ContainsKey(door) ? rooms[door] : new List<RevitUtils.Room>());
            }
            DoorInfoProcessor.SetDoorMarkValues(doors);
            return doors;
        }

        private static T Field<T>(object form, string name)
        {
            // Reads a non-public instance field; a wrong name makes GetField return null and the
            // cast or GetValue throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MarksFromTheRoomsAreWrittenOnOk()
        {
            using (TestModel model = new TestModel(Model))
            {
                RevitUtils.Application app = new RevitUtils.Application(model.UIApplication);
                // The test writes the marks itself after the dialog closes, which needs an open
                // transaction. Committing it before SaveAndReopen makes the reopened file carry
                // them.
                Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(model.Document, "DoorMarkUpdate");
                transaction.Start();
                FormDoorMarkInfo form = new FormDoorMarkInfo(app, ProposeMarks(app), ControllerDoorMarkUpdate.AppPath);
                // A door filtered out of the grid by its to room is written too.
                using (new DialogCloser(f => { Field<ComboBox>(f, "comboTo").SelectedIndex = 1; Field<Button>(f, "buttonOk").PerformClick(); }))
                {
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                }
                // Only doors flagged Update are written; door 54 found no rooms, so it keeps D54.
                foreach (DoorInfo door in form.DoorList.Where(d => d.Update))
                {
                    door.DoorInstance.get_Parameter("Mark").Set(door.NewMark);
                }
                transaction.Commit();

                Autodesk.Revit.DB.Document saved = model.SaveAndReopen();
                // Doors 51 and 53 both open into room 100, so they share that number with suffixes
                // A and B in list order. Door 52 is the only door into room 102 and gets no
                // suffix.
                Assert.Equal(new[] { "100A", "102", "100B", "D54" }, new[] { 51, 52, 53, 54 }.Select(id =>
                    saved.GetElement(new Autodesk.Revit.DB.ElementId(id)).LookupParameter("Mark").AsString()));
            }
        }

        [Theory]
        [InlineData(51, "100", "101")]
        [InlineData(52, "102", "100")]
        [InlineData(53, "100", "103")] // two rooms on the from side: the nearer one must not become the to room
        [InlineData(54, "", "")]
        public void DoorsGetTheRoomsOnEitherSideInThePhase(int doorId, string toRoom, string fromRoom)
        {
            using (TestModel model = new TestModel(Model))
            {
                DoorInfo door = ProposeMarks(new RevitUtils.Application(model.UIApplication)).Single(d => d.DoorInstance.Id == doorId);
                // Door 51 faces +y from (5,10), so room 100 above the wall is its to room and 101
                // below is its from room. Door 52 faces -y, which swaps the sides and gives 102
                // and 100.
                Assert.Equal(toRoom + "/" + fromRoom, door.ToRoomName + "/" + door.FromRoomName);
                // Update is set only for doors that found rooms, which leaves door 54 out.
                Assert.Equal(doorId != 54, door.Update);
            }
        }

        [Fact]
        public void ARoomOfManySegmentsGetsNoDoorBeyondItsEnd()
        {
            // Room 103's sides in three segments each, and door 53 2.5 feet past its end in the same wall
            string model = Model.Replace(Room(35, "103", 2, 7, 2, 9, 10, -1, 20), Room(35, "103", 2, 7, 2, 9, 10, -1, 20, 3))
                .Replace("'8,10,0'", "'11.5,10,0'");
            using (TestModel m = new TestModel(model))
            {
                DoorInfo door = ProposeMarks(new RevitUtils.Application(m.UIApplication)).Single(d => d.DoorInstance.Id == 53);
                // At x=11.5 the door lies past room 103 (x 7 to 9) and room 101 (x 0 to 10), so
                // only room 102 (x 10 to 20) bounds it below. This holds even though 103's three
                // top segments lie in the same wall 20.
                Assert.Equal("100/102", door.ToRoomName + "/" + door.FromRoomName);
            }
        }

        [Fact]
        public void RepeatedMarksGetDistinctLetterSuffixes()
        {
            using (TestModel model = new TestModel(Model))
            {
                RevitUtils.Application app = new RevitUtils.Application(model.UIApplication);
                RevitUtils.FamilyInstance instance = (RevitUtils.FamilyInstance)app.ActiveDocument.get_Elements(typeof(RevitUtils.FamilyInstance)).First();
                RevitUtils.Room room = (RevitUtils.Room)app.ActiveDocument.get_Elements(typeof(RevitUtils.Room)).First();
                // Sixty DoorInfos share one instance and are all given room 101 as from room, so
                // every mark starts from the same number and only the suffix tells them apart.
                List<DoorInfo> doors = Enumerable.Range(0, 60).Select(i => new DoorInfo(instance, app, "New Construction")).ToList();
                doors.ForEach(d => { d.FromRoom = room; d.FromRoomName = "101"; });

                DoorInfoProcessor.SetDoorMarkValues(doors);

                List<string> marks = doors.Select(d => d.NewMark).ToList();
                // Expected suffixes run A to Y for indices 0 to 24, then AA to AY for 25 to 49,
                // then BA from 50. So index 59 is B followed by the tenth letter, J.
                Assert.Equal(new[] { "101A", "101Y", "101AA", "101AB", "101AY", "101BA", "101BJ" },
                    new[] { 0, 24, 25, 26, 49, 50, 59 }.Select(i => marks[i]));
                Assert.Equal(60, marks.Distinct().Count());
            }
        }

        [Fact]
        public void SetMarksCheckBoxProposesFromTheFromRooms()
        {
            using (TestModel model = new TestModel(Model))
            {
                RevitUtils.Application app = new RevitUtils.Application(model.UIApplication);
                List<DoorInfo> doors = ProposeMarks(app);
                FormDoorMarkInfo form = new FormDoorMarkInfo(app, doors, ControllerDoorMarkUpdate.AppPath);

                // Ticking the box alone rewrites NewMark on the DoorInfo objects passed to the
                // form, using each door's from room number. There is no suffix because the three
                // from rooms differ, and door 54 gets an empty mark.
                Field<CheckBox>(form, "checkBoxSetMarks").Checked = true;

                Assert.Equal(new[] { "101", "100", "103", "" }, doors.Select(d => d.NewMark));
            }
        }

        /// <summary>
        /// Row 1 is door 52. Column 2 gives its to room 102 (element 33), column 3 its from room
        /// 100 (element 32), and column 6 the door itself.
        /// </summary>
        [Theory]
        [InlineData(1, 2, "33")]
        [InlineData(1, 3, "32")]
        [InlineData(1, 6, "52")]
        public void ClickingACellShowsItsRoomOrTheDoor(int row, int column, string shown)
        {
            using (TestModel model = new TestModel(Model))
            {
                RevitUtils.Application app = new RevitUtils.Application(model.UIApplication);
                FormDoorMarkInfo form = new FormDoorMarkInfo(app, ProposeMarks(app), ControllerDoorMarkUpdate.AppPath);
                using (var console = TestModel.Console())
                {
                    // The handler is private, so it is invoked by reflection with a null sender
                    // and the column and row as event args; its console line is compared trimmed.
                    form.GetType().GetMethod("DataGridView_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { null, new DataGridViewCellEventArgs(column, row) });
                    Assert.Equal("Showing elements: " + shown, console.Output.Trim());
                }
            }
        }
    }
}
