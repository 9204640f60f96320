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
            var lockPath = Path.Combine(Path.GetTempPath(), "Tobii.UpdateNotifier.lock");
            using (var lockFile = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                try
                {
                    lockFile.Lock(0, 1);
                }
                catch (IOException)
                {
                    return;
                }

                if (!_settingsProvider.AutomaticUpdatesEnabled)
                {
                    return;
                }

                var update = AvailableUpdate.Find(ConfigurationManager.AppSettings["UpdateUrl"], _serialNumberProvider.SerialNumber, new Version(VersionInfo.FullBuildNumber));
                if (update != null)
                {
                    MainForm = CreatePopup(update);
                    Application.Run(this);
                }
            }
        }

        private Form CreatePopup(AvailableUpdate update)
        {
            var label = new Label
            {
                Dock = DockStyle.Fill,
                Text = String.Format(CultureInfo.InvariantCulture, "Version {0} is available at {1}", update.Version, update.DownloadUrl)
            };
            var popup = new Form { Text = _nameProvider.Name, Width = 480, Height = 120 };
            popup.Controls.Add(label);
            return popup;
        }
    }
}
