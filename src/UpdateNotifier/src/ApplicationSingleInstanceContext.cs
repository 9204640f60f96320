/*
 * Shows a popup only when the feed lists a newer version, and lets only one instance per temp
 * folder run at a time. A one-byte lock on a shared temp file makes a concurrent second start
 * return at once. The first start keeps the lock until its popup closes. With updates disabled the
 * feed is never fetched and no window appears.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Tobii.Cx.Popup.Common;
using Tobii.Cx.Popup.Common.SettingsProviders;
using Tobii.Internal.BuildInfo;

namespace Tobii.UpdateNotifier
{
    public class ApplicationSingleInstanceContext : ApplicationContext
    {
        private readonly INameProvider _nameProvider;
        private readonly ISerialNumberProvider _serialNumberProvider;
        private readonly ISettingsProvider _settingsProvider;

        public ApplicationSingleInstanceContext(INameProvider nameProvider, ISerialNumberProvider serialNumberProvider, ISettingsProvider settingsProvider)
        {
            _nameProvider = nameProvider;
            _serialNumberProvider = serialNumberProvider;
            _settingsProvider = settingsProvider;
        }

        public void Run(string[] args)
        {
            // FileShare.ReadWrite lets a second instance open the file, so it reaches Lock and
            // fails there.
            using (var lockFile = new FileStream(Path.Combine(Path.GetTempPath(), "Tobii.UpdateNotifier.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                try
                {
                    lockFile.Lock(0, 1);
                }
                catch (IOException)
                {
                    // Another instance holds byte 0, so this start ends silently.
                    return;
                }

                var update = _settingsProvider.AutomaticUpdatesEnabled ? UpdateFeed.FindNewer(ConfigurationManager.AppSettings["UpdateUrl"], _serialNumberProvider.SerialNumber, new Version(VersionInfo.FullBuildNumber)) : null;
                if (update != null)
                {
                    MainForm = new Form { Text = _nameProvider.Name };
                    // update holds the feed fields: index 1 is the version and index 2 is the
                    // download location.
                    MainForm.Controls.Add(new Label { Dock = DockStyle.Fill, Text = String.Format(CultureInfo.InvariantCulture, "Version {0} is available at {1}", update[1], update[2]) });
                    // Blocks until MainForm closes, so the using block, and with it the lock, ends
                    // only afterwards.
                    Application.Run(this);
                }
            }
        }
    }
}
