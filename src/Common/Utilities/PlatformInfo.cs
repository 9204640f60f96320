/*
 * Classifies the machine from the OEM Manufacturer registry value, which is read fresh on every
 * access.
 */
using System;
using Microsoft.Win32;

namespace Tobii.Cx.Popup.Common.Utilities
{
    public static class PlatformInfo
    {
        private const string OemInfoKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\OEMInformation";

        public static PlatformIdentity Identity
        {
            get
            {
                // A missing key, a missing value or a non-string value all become "", which gives
                // Desktop.
                var manufacturer = Registry.GetValue(OemInfoKey, "Manufacturer", null) as string ?? "";
                // The comparison is ordinal, so "Tobii Dynavox" gives TobiiDevice and "tobii"
                // gives Desktop.
                return manufacturer.StartsWith("Tobii", StringComparison.Ordinal) ? PlatformIdentity.TobiiDevice : PlatformIdentity.Desktop;
            }
        }
    }
}
