/*
 * Tests of NoteProcessor against a model with one plan, one sheet, two text note types and five
 * annotation symbols. Each symbol carries a note number, a note text and an "Owner ID" naming its
 * view. The gathered containers go from GetNoteBlockAnnotations through AddChildrenAndCounts into
 * AddNoteBlock, which writes a text note on the sheet and stamps its id onto the symbols it lists.
 * Writes need an open transaction, so most tests start one and never commit it. Private helpers
 * are reached by reflection with NonPublic | Static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Addins.Tests.Helpers;
using NoteBlockCreator;
using RevitUtils;
using Xunit;

namespace Addins.Tests.NoteBlockCreatorTests
{
    public class NoteProcessorTests
    {
        // Notes in the plan "Level 1" (1, 2 twice, 10) and on the sheet "A101" (1); "Owner ID" names the view.
        private const string Model = @"<Model ActiveView='10' DefaultTextNoteType='20'>
  <Element Id='10' Class='ViewPlan' Name='Level 1'/>
  <Element Id='11' Class='ViewSheet' Name='A101' Outline='0,0;2,1'/>
  <Element Id='20' Class='TextNoteType' Name='3mm'/>
  <Element Id='21' Class='TextNoteType' Name='5mm'/>
  <Element Id='30' Class='AnnotationSymbol' OwnerView='10'>" + Note + @"'1'/><Parameter Name='NOTE' StorageType='String' Value='Paint walls'/>" + Ids + @"'10'/></Element>
  <Element Id='31' Class='AnnotationSymbol' OwnerView='10'>" + Note + @"'2'/><Parameter Name='NOTE' StorageType='String' Value='Seal floor'/>" + Ids + @"'10'/></Element>
  <Element Id='32' Class='AnnotationSymbol' OwnerView='10'>" + Note + @"'2'/><Parameter Name='NOTE' StorageType='String' Value=''/>" + Ids + @"'10'/></Element>
  <Element Id='33' Class='AnnotationSymbol' OwnerView='10'>" + Note + @"'10'/><Parameter Name='NOTE' StorageType='String' Value='Fix door'/>" + Ids + @"'10'/></Element>
  <Element Id='34' Class='AnnotationSymbol' OwnerView='11'>" + Note + @"'1'/><Parameter Name='NOTE' StorageType='String' Value='See legend'/>" + Ids + @"'11'/></Element>
</Model>";
        /// <summary>
        /// The string ends at "Value=" so that each element line supplies its own quoted number.
        /// "Note ID Param" starts with no value.
        /// </summary>
        private const string Note = "<Parameter Name='Note ID Param' StorageType='String'/><Parameter Name='Note Number Param' StorageType='String' Value=";
        /// <summary>
        /// Also ends at "Value=": each element line appends the id of the view that owns the note.
        /// </summary>
        private const string Ids = "<Parameter Name='Owner ID' StorageType='String' Value=";

        [Fact]
        public void NotesAreGatheredPerViewCountedAndWrittenAsANoteBlockOnTheSheet()
        {
            using (TestModel m = new TestModel(Model))
            {
                Application app = new Application(m.UIApplication);
                // The transaction is started and left open so that AddNoteBlock and the parameter
                // Set calls below can write.
                new Autodesk.Revit.DB.Transaction(m.Document, "Creation du cartouche").Start();

                List<NoteBlockAnnotationContainer> notes = NoteProcessor.GetNoteBlockAnnotations(app);
                // Five notes are gathered in element order, four from the plan and one from the
                // sheet, each named after the view given in its Owner ID.
                Assert.Equal(new[] { "Level 1", "Level 1", "Level 1", "Level 1", "A101" }, notes.Select(n => n.ViewName));

                // Only the plan's notes go in, so the block holds no note from the sheet.
                List<NoteBlockAnnotationContainer> block = NoteProcessor.AddChildrenAndCounts(notes.Where(n => n.ViewName == "Level 1").ToList());
                // Numbers 1, 2, 2 and 10 merge to one entry per number with its count. The order
                // 1, 2, 10 is numeric; a text sort would put 10 before 2.
                Assert.Equal(new[] { "1:1", "2:2", "10:1" }, block.Select(n => n.Number + ":" + n.NumberOfOccurences));
                // The second note numbered 2 (symbol 32, with an empty note) becomes the only
                // child of the first one (symbol 31).
                Assert.Equal(32, block[1].Children.Single().Symbol.Id);

                ViewSheet sheet = (ViewSheet)NoteProcessor.GetViewSheets(app).Single();
                TextNote note = NoteProcessor.AddNoteBlock(app, sheet, block, 2, 1, true);
                string nl = Environment.NewLine;
                // The block text is the view name with a colon, then one line per number with a
                // period, spaces and the note. The child's empty note adds no line.
                Assert.Equal("Level 1:" + nl + "1.   Paint walls" + nl + "2.   Seal floor" + nl + "10.   Fix door" + nl, note.Text);
                // The note is owned by the sheet, element 11, not by the active plan.
                Assert.Equal(11, m.Document.GetElement(new Autodesk.Revit.DB.ElementId(note.Id)).OwnerViewId.IntegerValue);
                // A listed symbol records the note's id followed by a semicolon.
                Assert.Equal(note.Id + ";", m[33].LookupParameter("Note ID Param").AsString());
                // The child symbol 32 is not stamped.
                Assert.Null(m[32].LookupParameter("Note ID Param").AsString());

                // The window's grid edits are written under the CommonGeneral names and read back by the gathering.
                notes[0].Symbol.get_Parameter(CommonGeneral.STR_RevitParameterNameNoteBlockNumber).Set("3");
                notes[0].Symbol.get_Parameter(CommonGeneral.STR_RevitParameterNameNoteBlockNote).Set("Paint ceiling");
                // Gathering again reads the edited values back, so the first note now shows number
                // 3.
                NoteBlockAnnotationContainer edited = NoteProcessor.GetNoteBlockAnnotations(app)[0];
                Assert.Equal("3 Paint ceiling", edited.Number + " " + edited.Note);
            }
        }

        [Fact]
        public void AnUpdatedNoteBlockKeepsTheIndentItWasWrittenWith()
        {
            using (TestModel m = new TestModel(Model))
            {
                Application app = new Application(m.UIApplication);
                new Autodesk.Revit.DB.Transaction(m.Document, "Creation du cartouche").Start();
                List<NoteBlockAnnotationContainer> block = NoteProcessor.AddChildrenAndCounts(NoteProcessor.GetNoteBlockAnnotations(app).Where(n => n.ViewName == "Level 1").ToList());
                TextNote note = NoteProcessor.AddNoteBlock(app, (ViewSheet)NoteProcessor.GetViewSheets(app).Single(), block, 3, 1, true);
                // GetSpaceString recovers from the written text the indent it was built with.
                string spaces = NoteProcessor.GetSpaceString(note.Text);
                Assert.Equal("   ", spaces);
                MethodInfo rebuild = typeof(NoteProcessor).GetMethod("GetViewString", BindingFlags.NonPublic | BindingFlags.Static);
                // Rebuilding with the same block, view and indent reproduces the note text except
                // for its final line break.
                Assert.Equal(note.Text, rebuild.Invoke(null, new object[] { block, "Level 1", true, spaces, Environment.NewLine }) + Environment.NewLine);
            }
        }

        [Fact]
        public void TheViewSearchGivesANoteTheViewItShowsInAndRecordsItsId()
        {
            using (TestModel m = new TestModel(Model))
            {
                Document doc = new Application(m.UIApplication).ActiveDocument;
                new Autodesk.Revit.DB.Transaction(m.Document, "search").Start();
                // Clearing Owner ID makes note 30 one whose view has to be searched for.
                m[30].LookupParameter("Owner ID").Set(string.Empty);
                List<NoteBlockAnnotationContainer> pending = new[] { 30, 34 }.Select(id => new NoteBlockAnnotationContainer { Symbol = (AnnotationSymbol)doc.get_Element(new ElementId { Value = id }) }).ToList();
                // A copy, so both containers stay reachable after the search removes found ones
                // from pending.
                List<NoteBlockAnnotationContainer> all = pending.ToList();
                // Searching plan 10 finds note 30 there. It gets that view's name, drops out of
                // pending and has "10" written to its Owner ID. Note 34, on the sheet, is left
                // with an empty view name.
                typeof(NoteProcessor).GetMethod("UpdateListWithElements", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { pending, doc.get_Element(new ElementId { Value = 10 }) });
                Assert.Equal(new[] { "Level 1", "" }, all.Select(n => n.ViewName));
                Assert.Equal(34, pending.Single().Symbol.Id);
                Assert.Equal("10", m[30].LookupParameter("Owner ID").AsString());
            }
        }

        [Fact]
        public void TheAnnotationFamilyIsLoadedOnce()
        {
            using (TestModel m = new TestModel(Model))
            {
                Application app = new Application(m.UIApplication);
                new Autodesk.Revit.DB.Transaction(m.Document, "load").Start();
                Assert.False(NoteProcessor.FamilyExists(app, CommonGeneral.STR_RevitFamilyNotationName));
                // The first load returns true; once the family exists, a second load returns
                // false.
                Assert.True(NoteProcessor.LoadAnnotationFamily(app, NoteBlockCommand.AppPath));
                Assert.True(NoteProcessor.FamilyExists(app, CommonGeneral.STR_RevitFamilyNotationName));
                Assert.False(NoteProcessor.LoadAnnotationFamily(app, NoteBlockCommand.AppPath));
            }
        }

        /// <summary>
        /// Numbers are audited per view. A repeated number is reported once as a duplicate, and
        /// each missing number between two others is reported on its own, as 2 and 3 are between 1
        /// and 4. Notes of different views interleaved in any order raise nothing.
        /// </summary>
        [Theory]
        [InlineData("A:1 A:2 A:2", "On 'A', duplicate 2")]
        [InlineData("A:1 A:4", "On 'A', skipped number 2|On 'A', skipped number 3")]
        [InlineData("A:1 B:3 B:4 A:2", "")]
        public void AuditFindsDuplicatesAndGapsPerView(string notes, string errors)
        {
            // Each token is "view:number", split on the colon into the two fields.
            List<NoteBlockAnnotationContainer> list = notes.Split(' ').Select(n => new NoteBlockAnnotationContainer { ViewName = n.Split(':')[0], Number = n.Split(':')[1] }).ToList();
            Assert.Equal(errors, string.Join("|", NoteProcessor.AuditProject(list).Select(e => e.Error)));
        }

        [Fact]
        public void SpacingTextKeepsTheLastNoteAndUsesTheWindowsMarkers()
        {
            List<NoteBlockAnnotationContainer> list = new List<NoteBlockAnnotationContainer>
            {
                new NoteBlockAnnotationContainer { ViewName = "Level 1", Number = "1", Note = "Paint walls" },
                new NoteBlockAnnotationContainer { ViewName = "Level 2", Number = "1", Note = "Other view" },
                new NoteBlockAnnotationContainer { ViewName = "Level 1", Number = "2", Note = "Seal floor" },
            };
            // The view name filters the list, so the note on "Level 2" is left out.
            MethodInfo spacing = typeof(NoteProcessor).GetMethod("GetSpacingViewString", BindingFlags.NonPublic | BindingFlags.Static);
            string text = (string)spacing.Invoke(null, new object[] { list, "Level 1", false });
            // The indent and line-break markers are replaced so the check does not depend on their
            // values. No marker follows the last note.
            Assert.Equal("Level 1:|1 Paint walls|2 Seal floor", text.Replace(CommonGeneral.STR_NoteIndentSpaces, " ").Replace(CommonGeneral.STR_NoteLineBreaks, "|"));
        }
    }
}
