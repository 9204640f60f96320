using System;
using Microsoft.Win32;

namespace Tobii.Cx.Popup.Common.Utilities
{
    public static class PlatformInfo
    {
        private const string OemInfoKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\OEMInformation";
        private const string ManufacturerKey = "Manufacturer";

        public static PlatformIdentity Identity
        {
            get
            {
                using (var key = Registry.LocalMachine.OpenSubKey(OemInfoKeyPath))
                {
                    var manufacturer = key == null ? null : key.GetValue(ManufacturerKey) as string;
                    if (manufacturer != null && manufacturer.StartsWith("Tobii", StringComparison.Ordinal))
                    {
                        return PlatformIdentity.TobiiDevice;
                    }
                }
                return PlatformIdentity.Desktop;
            }
        }
    }
}
