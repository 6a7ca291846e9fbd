/*
 * Warns users when the main license or any sub-license expires within 14 days, and keeps a local
 * folder of license agreements (EULAs) in step with a server. For the EULAs, UpdateEULAs builds an
 * instance and UpdateLicenseAgreements shows a progress window around PerformUpdate. PerformUpdate
 * reads two list files from the server, downloads any entry newer than its local copy and asks the
 * user to accept it, then deletes local files that match no listed entry. The downloadedFiles
 * list, the current EULA path and the declined flag are shared between these steps.
 * PerformLocalCleanup depends on downloadedFiles, so it must run after both server passes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Reflection;
using log4net;
using BIMAssist.UserInterface;
using System.Diagnostics;

// Namespace to manage any helping (Methods) class - Business Logic
namespace BIMAssist
{
    // Expiration License help
    public class BALicExpirationHelper
    {
        //Check Expiration License time and raise message
        public static void CheckLicenseDatesToOfferUpdate(BAProperties properties, IDSUtils.License.Protection protection, string licenseData)
        {
            // Any exception is swallowed, so bad license data simply shows no notice. At most one
            // notice is shown per call: the first date within 14 days returns at once.
            try
            {
                //If disable message bool property to true return
                if (properties.getProperty(BAConstants.PropertyDisableExpirationLicense) == true.ToString()) { return; }

                TimeSpan daysRemaining;
                //Check main license 
                IDSUtils.License.Protection.LicenseInformation licInfo = protection.getLicenseInformation(licenseData, string.Empty);
                DateTime mainLicenceExpirationDate = DateTime.Now;
                // If the main date does not parse, the sub-licenses are not checked either,
                // because their loop sits inside this branch.
                if (DateTime.TryParse(licInfo.expirationDate, out mainLicenceExpirationDate))
                {
                    daysRemaining = mainLicenceExpirationDate.Subtract(DateTime.Today);
                    // For example, a date 10 days from today gives Days = 10, so a notice is
                    // shown; a date in the past gives a negative count, which also passes this
                    // test.
                    if (daysRemaining.Days <= 14)
                    {
                        daysRemaining = DisplayMessage(properties, daysRemaining);
                        return;
                    }

                    //Check sub-licenses 
                    foreach (IDSUtils.License.Protection.LicenseInformation.SubLicenseInformation item in licInfo.subLicenseInformationList)
                    {
                        DateTime subLicenceExpirationDate = DateTime.Now;
                        if (DateTime.TryParse(item.subLicenseExpirationDate, out subLicenceExpirationDate))
                        {
                            // Sub-license dates are measured from the current time rather than
                            // from midnight, so a date later today gives Days = 0.
                            daysRemaining = subLicenceExpirationDate.Subtract(DateTime.Now);
                            if (daysRemaining.Days <= 14)
                            {
                                daysRemaining = DisplayMessage(properties, daysRemaining);
                                return;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the notice window, acts on the user's choices and returns the span unchanged.
        /// </summary>
        private static TimeSpan DisplayMessage(BAProperties properties, TimeSpan timeSpan)
        {
            //Days label
            string labelTextDays;
            // With Days = 10 the text reads "It will expire in 10 days."; with 0 or fewer it
            // reports that the license has already expired.
            if (timeSpan.Days > 0) { labelTextDays = "It will expire in " + timeSpan.Days.ToString() + " days."; }
            else { labelTextDays = "Now, it is expired."; }

            WindowExpirationNotice wExpNot = new WindowExpirationNotice(labelTextDays);
            wExpNot.ShowDialog();

            //Open update license site Button
            if (wExpNot.DialogResult == true)
            {
                // A true dialog result means the user asked to renew, so the purchase link is
                // opened through the shell.
                Process.Start(BAConstants.ExpirationLicenceDateBuyNew);
            }

            //Disable expiration Message checkbox
            if (wExpNot.DisableCheck == true)
            {
                // Stores "True", the same text checked at the start of
                // CheckLicenseDatesToOfferUpdate, so later checks return without showing a notice.
                properties.setProperty(BAConstants.PropertyDisableExpirationLicense, true.ToString());
            }

            return timeSpan;
        }
    }

    // BIMAssist License Agreements help
    public class BALicenseAgreements
    {
        private readonly log4net.ILog logger =
            log4net.LogManager.GetLogger(typeof(BALicenseAgreements));

        // Files to keep
        private readonly List<string> downloadedFiles = new List<string>();

        private bool licenseAgreementDeclined;
        /// <summary>
        /// Set only inside this class. It becomes true when the user rejects a EULA, when the EULA
        /// form fails, or when the update fails.
        /// </summary>
        public bool IsLicenseAgreementDeclined
        {
            get { return licenseAgreementDeclined; }
            private set { licenseAgreementDeclined = value; }
        }

        private bool licenseAgreementUnavailable;
        /// <summary>
        /// Set only when PerformUpdate fails, which is what makes UpdateEULAs show its message.
        /// </summary>
        public bool IsLicenseAgreementUnavailable
        {
            get { return licenseAgreementUnavailable; }
            private set { licenseAgreementUnavailable = value; }
        }

        /// <summary>
        /// Set just before ShowEULA runs, because ShowEULA reads the path from this field rather
        /// than taking a parameter.
        /// </summary>
        private string currentEulaFile;

        // Always update where EULAs are required
        public void UpdateLicenseAgreements()
        {
            // Failures here are logged and reported in an error dialog. If the report itself
            // fails, that error is ignored so the caller keeps running.
            try
            {
                BAWindowDownloadEULAs window = new BAWindowDownloadEULAs();
                window.Show();

                PerformUpdate(window);

                window.Hide();
            }
            catch (Exception exception)
            {
                try
                {
                    // Warn in the log file
                    logger.Warn(LanguageResources.RevitDatabaseException, exception);

                    // Show crash error
                    System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    IDSUtils.General.ErrorReportDialog crashPopUp = new IDSUtils.General.ErrorReportDialog(string.Empty);
                    crashPopUp.ShowErrorReportDialog(version.ToString(), exception, "License Agreement");
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        private void PerformUpdate(BAWindowDownloadEULAs window)
        {
            try
            {
                string preText;

                // Falls back to the built-in server address when no property is set.
                string server = BAProperties.Properties.getProperty(BAConstants.PropertyLicenseAgreementServer) ?? BAConstants.LicenseAgreementServer;

                // Check server EULAs
                preText = server;
                // The first pass reads the list at the server root. The second reads the list
                // under the installation folder name, and it still runs if the user declined
                // during the first pass.
                PerformServerUpdate(preText, window);

                // Check internal EULAs
                preText = server + "/" + BAProperties.Properties.getProperty(BAConstants.PropertyBimAssistInstallationFolderName) + "/EULAs";
                PerformServerUpdate(preText, window);

                // Runs only when both passes finish without an exception; a failure skips cleanup
                // so no local files are deleted.
                PerformLocalCleanup();
            }
            catch (Exception e)
            {
                // Any failure counts as both declined and unavailable, so UpdateEULAs returns
                // false and shows its message.
                IsLicenseAgreementDeclined = true;
                IsLicenseAgreementUnavailable = true;

                logger.Warn(LanguageResources.RevitDatabaseException, e);
                return;
            }
        }

        private void PerformLocalCleanup()
        {
            string localPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\BA\\EULAs";
            if (!Directory.Exists(localPath))
            {
                return;
            }

            string[] localFiles = Directory.GetFiles(localPath);
            // If downloadedFiles is empty, for example because both lists returned 404, the inner
            // loop never runs and every local file is deleted.
            foreach (string localFile in localFiles)
            {
                bool found = false;

                string localFileWithoutFolder = localFile;
                foreach (string serverFile in downloadedFiles)
                {
                    string serverFileWithoutFolder = serverFile.Substring(
                        serverFile.LastIndexOf('\\') + 1).ToUpper();

                    string localFileName = localFileWithoutFolder.Substring(
                        serverFile.LastIndexOf('\\') + 1).ToUpper();

                    found = serverFileWithoutFolder == localFileName;
                    if (found)
                    {
                        break;
                    }
                }

                if (!found)
                {
                    File.Delete(localFile);
                }
            }
        }


        /// <summary>
        /// Returns true unless the user declined a EULA or the update failed.
        /// </summary>
        public static bool UpdateEULAs()
        {
            BALicenseAgreements licenseAgreements = new BALicenseAgreements();

            licenseAgreements.UpdateLicenseAgreements();
            if (licenseAgreements.IsLicenseAgreementUnavailable)
            {
                System.Windows.Forms.MessageBox.Show("License agreements not available. Please contact support@vendor.example for support.", "License Agreements");
            }

            return !licenseAgreements.IsLicenseAgreementDeclined;
        }

        private void PerformServerUpdate(string serverLocation, BAWindowDownloadEULAs window)
        {
            try
            {
                string localEulaFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\BA\\EULAs";
                if (!Directory.Exists(localEulaFolder))
                {
                    Directory.CreateDirectory(localEulaFolder);
                }

                string[] arraySeparated;
                string localFileLocation;

                // The list file is saved in the same local folder as the EULAs, so it is also
                // subject to cleanup.
                string configFile = localEulaFolder + "/EULAList.txt";

                WebClient webClient = new WebClient();
                // A 404 for this list is absorbed by the catch below, so a location with no list
                // adds no entries.
                webClient.DownloadFile(new Uri(serverLocation + "/EULAList.txt"), configFile);

                foreach (string configLine in File.ReadAllLines(configFile))
                {
                    // Each line has the form "relativePath;timestamp". The first field is appended
                    // unchanged to both the local folder and the server URL, so it must carry its
                    // own leading separator. A line without a ';' throws when index 1 is read.
                    arraySeparated = configLine.Split(';');

                    localFileLocation = localEulaFolder + arraySeparated[0];
                    // Skips entries that resolve outside the local EULA folder, such as paths
                    // containing "..". Skipped entries are not recorded and not downloaded.
                    if (!IsPathInsideFolder(localEulaFolder, localFileLocation))
                    {
                        continue;
                    }
                    downloadedFiles.Add(localFileLocation);

                    DateTime lastModifiedServer = DateTime.Parse(arraySeparated[1]);

                    // With no local copy the date stays at MinValue, so any server date counts as
                    // newer and the file is downloaded.
                    DateTime lastModifiedLocal = DateTime.MinValue;
                    if (File.Exists(localFileLocation))
                    {
                        // The local time is converted to UTC before it is compared with the server
                        // timestamp.
                        lastModifiedLocal = new FileInfo(localFileLocation).LastWriteTime.ToUniversalTime();
                    }

                    if (lastModifiedServer.CompareTo(lastModifiedLocal) > 0)
                    {
                        // Only files that are newer on the server are shown to the user, so an
                        // unchanged EULA is not offered again.
                        webClient.DownloadFile(new Uri(serverLocation + arraySeparated[0]), localFileLocation);

                        // Set current eula
                        currentEulaFile = localFileLocation;

                        // Show the EULA
                        window.Hide();

                        // Sleep so that the preceding window has time to close.
                        System.Threading.Thread.Sleep(1000);

                        ShowEULA();
                        if (IsLicenseAgreementDeclined)
                        {
                            if (File.Exists(localFileLocation))
                            {
                                // Deleting the rejected file means the next run finds no local
                                // copy and asks again.
                                File.Delete(localFileLocation);
                            }

                            // Stops reading the rest of this list once the user declines.
                            break;
                        }
                    }
                }
            }
            catch (WebException exception)
            {
                // Only an HTTP 404 is absorbed; every other web error is rethrown to
                // PerformUpdate, which marks the update as failed.
                if (exception.Response is HttpWebResponse)
                {
                    if (((HttpWebResponse)exception.Response).StatusCode != HttpStatusCode.NotFound)
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        private static bool IsPathInsideFolder(string folder, string path)
        {
            try
            {
                // Adding a trailing separator to the folder path stops a sibling folder such as
                // "EULAs2" from matching "EULAs". The comparison ignores case.
                string folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string pathFull = Path.GetFullPath(path);
                return pathFull.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A path that cannot be resolved is treated as being outside the folder.
                return false;
            }
        }

        /// <summary>
        /// Shows currentEulaFile in a modal form. Only a "No" result counts as declining; any other
        /// way of closing the form is treated as acceptance.
        /// </summary>
        private void ShowEULA()
        {
            try
            {
                // Create the EULA window
                System.Windows.Forms.Form formEULA = new FormEULA(this.currentEulaFile);

                // Show it
                formEULA.ShowDialog();

                // Set answer
                if (formEULA.DialogResult == DialogResult.No)
                {
                    IsLicenseAgreementDeclined = true;
                }
            }
            catch (Exception exception)
            {
                // Warn in the log file
                logger.Warn(LanguageResources.RevitDatabaseException, exception);

                // Show crash error
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                IDSUtils.General.ErrorReportDialog crashPopUp = new IDSUtils.General.ErrorReportDialog(string.Empty);
                // A failure to show the agreement is reported to the user and then treated as a
                // refusal.
                crashPopUp.ShowErrorReportDialog(version.ToString(), exception, "License Agreement");

                // End the process
                IsLicenseAgreementDeclined = true;
            }
        }
    }

    public static class BALog4NetExtensions
    {
        /// <summary>
        /// Formats args into format and logs the text as a warning with the exception attached; a
        /// format string that does not match args throws from string.Format.
        /// </summary>
        public static void WarnFormat(log4net.ILog log, Exception exception, string format, params object[] args)
        {
            log.Warn(string.Format(format, args), exception);
        }
    }
}
