/*
 * Tests BAMain's startup and BALicenseAgreements' EULA update against an agreement server that is
 * a temporary folder reached by a file URI. The three modules below are all marked with BAModule
 * and write into one shared static call list, so a test can see which modules were started,
 * activated or revoked. Around each test, the constructor points the server property at that
 * test's own folder and empties the local EULA folder. Afterwards, Dispose puts the properties
 * file back as it was and deletes the server folder. Dialogs raised inside a test are answered by
 * a DialogCloser with the result the test chooses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Addins.Tests.Helpers;
using Autodesk.Revit.UI;
using BIMAssist;
using BIMAssist.UserInterface;
using Xunit;

namespace Addins.Tests.BIMAssistTests
{
    // Modules that BAMain finds in the test assembly beside it; each records what BAMain called.
    [BAModule]
    public class RecordingModule : IBAModule
    {
        /// <summary>
        /// This list is static and shared with both subclasses, so it keeps entries from earlier
        /// tests, and each test that reads it clears it first. Entries are the module name plus the
        /// call, for example "Free activated".
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        public virtual string ModuleName { get { return "Recording"; } }
        public ButtonData GetApplicationButton() { return new PushButtonData(ModuleName, ModuleName, GetType().Assembly.Location, "None"); }
        public void ActivateLicense(UIControlledApplication application, BAMain baMain) { Calls.Add(ModuleName + " activated"); }
        public void RevokeLicense() { Calls.Add(ModuleName + " revoked"); }
        /// <summary>
        /// Recording needs a licence, so the startup test expects it to be revoked and never
        /// activated.
        /// </summary>
        public virtual Boolean IsLicenseRequired { get { return true; } }
        public string ProductIdentifier { get { return ModuleName; } }
        public virtual void OnStartup(UIControlledApplication application, BAMain baMain) { Calls.Add(ModuleName + " started"); }
    }

    [BAModule]
    public class FreeModule : RecordingModule
    {
        public override string ModuleName { get { return "Free"; } }
        public override Boolean IsLicenseRequired { get { return false; } }
    }

    [BAModule]
    public class FailingModule : RecordingModule
    {
        public override string ModuleName { get { return "Failing"; } }
        /// <summary>
        /// This throws before recording anything, yet the startup test still expects Succeeded, no
        /// entry starting with "Failing" (not even a licence call) and no menu item for it.
        /// </summary>
        public override void OnStartup(UIControlledApplication application, BAMain baMain) { throw new InvalidOperationException("no icons here"); }
    }

    public class BAMainTests : IDisposable
    {
        /// <summary>
        /// The file's text is kept in savedProperties so that Dispose can write it back, or delete
        /// the file if there was none before.
        /// </summary>
        private readonly string propertiesFile = Path.Combine(BAProperties.WorkingPath, "BAProperties.txt");
        private readonly string savedProperties;
        /// <summary>
        /// A fresh folder name per test object. The folder exists only once Publish creates it,
        /// which UnreachableServerReportsAndDeclines relies on by not calling Publish.
        /// </summary>
        private readonly string server = Path.Combine(Path.GetTempPath(), "eula-server-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The constructor empties this folder so that no agreement accepted in an earlier run is
        /// counted.
        /// </summary>
        private readonly string localEulas = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/BA/EULAs";

        public BAMainTests()
        {
            savedProperties = File.Exists(propertiesFile) ? File.ReadAllText(propertiesFile) : null;
            // The server property becomes the file URI of the temporary folder, so the lists
            // written by Publish are what the agreement code fetches.
            BAProperties.Properties.setProperty(BAConstants.PropertyLicenseAgreementServer, new Uri(server).AbsoluteUri);
            if (Directory.Exists(localEulas)) { Directory.Delete(localEulas, true); }
        }

        public void Dispose()
        {
            if (savedProperties == null) { File.Delete(propertiesFile); } else { File.WriteAllText(propertiesFile, savedProperties); }
            if (Directory.Exists(server)) { Directory.Delete(server, true); }
        }

        // The server publishes "/License.txt" in its main list and nothing in the installation list.
        private void Publish()
        {
            Directory.CreateDirectory(Path.Combine(server, "EULAs"));
            // The main list has one entry: the path /License.txt, followed by a second field after
            // the semicolon. The agreement test looks for that file's text, "Terms of use", in a
            // shown dialog.
            File.WriteAllText(Path.Combine(server, "EULAList.txt"), "/License.txt;2020-01-01");
            File.WriteAllText(Path.Combine(server, "License.txt"), "Terms of use");
            File.WriteAllText(Path.Combine(server, "EULAs", "EULAList.txt"), string.Empty);
        }

        [Fact]
        public void StartLoadsModulesAndEnablesOnlyThoseWithoutLicence()
        {
            Publish();
            RecordingModule.Calls.Clear();
            BAMain main = new BAMain();
            Result result;
            // Every dialog raised during startup, the agreement included, is answered Yes.
            using (new DialogCloser(DialogResult.Yes))
            {
                result = main.OnStartup(new UIControlledApplication());
            }

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("Recording revoked", RecordingModule.Calls);
            Assert.Contains("Free activated", RecordingModule.Calls);
            Assert.DoesNotContain("Recording activated", RecordingModule.Calls);
            Assert.DoesNotContain(RecordingModule.Calls, c => c.StartsWith("Failing"));
            // A revoked licence does not remove a module's menu item: Recording keeps its item,
            // while Failing, whose startup threw, gets none.
            Assert.Contains(main.MainMenu.GetItems(), i => i.Name == "Recording");
            Assert.DoesNotContain(main.MainMenu.GetItems(), i => i.Name == "Failing");
        }

        [Fact]
        public void DeclinedAgreementStopsStart()
        {
            Publish();
            RecordingModule.Calls.Clear();
            using (new DialogCloser(DialogResult.No))
            {
                Assert.Equal(Result.Failed, new BAMain().OnStartup(new UIControlledApplication()));
            }

            // Declining stops startup, so no module is started, activated or revoked.
            Assert.Empty(RecordingModule.Calls);
        }

        [Theory]
        [InlineData(DialogResult.Yes, true)]
        [InlineData(DialogResult.No, false)]
        public void AgreementIsKeptWhenAcceptedAndDeletedWhenDeclined(DialogResult answer, bool accepted)
        {
            Publish();
            // A local agreement the server does not list, used to check that it is removed whether
            // the answer is Yes or No.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(localEulas).FullName, "Old.txt"), "withdrawn");
            using (DialogCloser closer = new DialogCloser(answer))
            {
                // UpdateEULAs returns whether the agreement was accepted, and the dialog must have
                // shown the text of License.txt.
                Assert.Equal(accepted, BALicenseAgreements.UpdateEULAs());
                Assert.Contains(closer.Seen, s => s.Contains("Terms of use"));
            }

            Assert.Equal(accepted, File.Exists(localEulas + "/License.txt"));
            // A file the server no longer lists is removed
            Assert.False(File.Exists(localEulas + "/Old.txt"));
        }

        [Fact]
        public void UnreachableServerReportsAndDeclines()
        {
            // Publish is not called here, so the server folder does not exist. The message
            // reporting that is answered with OK, and UpdateEULAs returns false.
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                Assert.False(BALicenseAgreements.UpdateEULAs());
                Assert.Contains(closer.Seen, s => s.Contains("not available"));
            }
        }
    }
}
