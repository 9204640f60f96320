/*
 * Tests serial lookup, feed selection and single-instance startup against the real HKLM registry,
 * a feed file at the configured UpdateUrl and a second process. The class is its own settings
 * provider, so a test can turn updates on between runs.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Tobii.Cx.Popup.Common.NameProviders;
using Tobii.Cx.Popup.Common.SerialNumberProviders;
using Tobii.Cx.Popup.Common.SettingsProviders;
using Tobii.UpdateNotifier;
using Xunit;

namespace Tobii.PCEye.UpdateNotifier.Tests
{
    public class NotifierTests : ISettingsProvider
    {
        private const string OemInfo = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\OEMInformation";

        public bool AutomaticUpdatesEnabled { get; private set; }

        /// <summary>
        /// Rows: the primary model wins, an empty primary falls back to legacy, a Tobii-prefixed
        /// manufacturer forces GENPC even for PCEye2, and nothing set gives GENPC.
        /// </summary>
        [Theory]
        [InlineData("", "PCEye", "", "PCEYE")]
        [InlineData("", "", "PCEyeExplore", "PCEXP")]
        [InlineData("Tobii Dynavox", "PCEye2", "", "GENPC")]
        [InlineData("", "", "", "GENPC")]
        public void SerialNumberComesFromTheEyeTrackerModel(string manufacturer, string model, string legacyModel, string expected)
        {
            // All three values are written every time so that no earlier row's values leak in.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Tobii\ProductInformation", "EyeTrackerModel", model);
            Registry.SetValue(OemInfo, "EyeTrackerModel", legacyModel);
            Registry.SetValue(OemInfo, "Manufacturer", manufacturer);
            Assert.Equal(expected, new PcEyeSerialNumberProvider().SerialNumber);
        }

        [Fact]
        public void FeedGivesOnlyANewerVersionForTheSerialNumber()
        {
            var url = WriteFeed("PCEGO 2.0 go.exe\nGENPC 2.x genpc.exe\nPCEYE 1.6.0.400 pceye.exe");
            Assert.Equal(new[] { "PCEYE", "1.6.0.400", "pceye.exe" }, UpdateFeed.FindNewer(url, "PCEYE", new Version(1, 5)));
            Assert.Null(UpdateFeed.FindNewer(url, "PCEYE", new Version(1, 6, 0, 400)));
            // "2.x" fails Version.TryParse, so GENPC gives null.
            Assert.Null(UpdateFeed.FindNewer(url, "GENPC", new Version(1, 5)));
            // Nothing listens on port 1, so the WebException is swallowed and the result is null.
            Assert.Null(UpdateFeed.FindNewer("http://localhost:1/", "PCEYE", new Version(1, 5)));
        }

        [Fact]
        public void RunShowsThePopupOnlyWithUpdatesOnAndEndsASecondStart()
        {
            SerialNumberComesFromTheEyeTrackerModel("", "PCEye", "", "PCEYE");
            WriteFeed("PCEYE 99.0 pceye.exe");
            var secondStart = typeof(ApplicationSingleInstanceContext).Assembly.Location;
            // The copied config lets the second process, run from the assembly path, read the same
            // UpdateUrl.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, secondStart + ".config", true);
            string shown = null;
            // Runs only inside the popup's message loop: it starts a second instance while the
            // lock is held, waits up to 10 s for it to exit, records the popup text, then closes
            // the popup to end Run.
            EventHandler idle = (sender, e) =>
            {
                var popup = Application.OpenForms[0];
                var secondStartEnded = Process.Start("mono", secondStart).WaitForExit(10000);
                shown = popup.Text + ": " + popup.Controls[0].Text + (secondStartEnded ? "" : "; a second start runs");
                popup.Close();
            };
            var context = new ApplicationSingleInstanceContext(new PCEyeNameProvider(), new PcEyeSerialNumberProvider(), this);
            Application.Idle += idle;
            // Updates are off, so no window opens, Idle never fires and shown stays null.
            context.Run(new string[0]);
            Assert.Null(shown);
            AutomaticUpdatesEnabled = true;
            context.Run(new string[0]);
            Application.Idle -= idle;
            Assert.Equal("Tobii PCEye: Version 99.0 is available at pceye.exe", shown);
        }

        private static string WriteFeed(string feed)
        {
            var url = ConfigurationManager.AppSettings["UpdateUrl"];
            // UpdateUrl must be a file URI; the feed is written to its local path and read back
            // through WebClient.
            File.WriteAllText(new Uri(url).LocalPath, feed);
            return url;
        }
    }
}
