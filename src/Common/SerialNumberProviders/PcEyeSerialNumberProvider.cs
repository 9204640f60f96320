/*
 * Maps the installed eye tracker model to a fixed serial number code that picks the update feed
 * line. On a desktop, as PlatformInfo judges it, the code reads the EyeTrackerModel value under
 * ProductInformation and falls back to the OEMInformation key, which PlatformInfo also reads for
 * the manufacturer. A Tobii device or an unknown model gives GENPC. Nothing is cached, so every
 * read queries the registry again.
 */
using Microsoft.Win32;
using Tobii.Cx.Popup.Common;
using Tobii.Cx.Popup.Common.Utilities;

namespace Tobii.Cx.Popup.Common.SerialNumberProviders
{
    public class PcEyeSerialNumberProvider : ISerialNumberProvider
    {
        private const string DefaultSerialNumberPcEye = "PCEYE";
        private const string DefaultSerialNumberPcEyeGo = "PCEGO";
        private const string DefaultSerialNumberPcEyeExplore = "PCEXP";
        private const string DefaultGenericPcSerialNumber = "GENPC";

        private const string ProductInfoKeyPath = @"SOFTWARE\Tobii\ProductInformation";
        private const string ProductInfoKeyPathLegacy = @"SOFTWARE\Microsoft\Windows\CurrentVersion\OEMInformation";
        private const string ProductModelKey = "EyeTrackerModel";

        public string SerialNumber
        {
            get
            {
                if (PlatformInfo.Identity == PlatformIdentity.Desktop)
                {
                    var eyetrackerModel = GetEyeTrackerModel(ProductInfoKeyPath);

                    // A null value (missing or not a string) and an empty result (missing key)
                    // both trigger the fallback; a non-empty unknown model does not, and gives
                    // GENPC even if the legacy key holds a known one.
                    if (string.IsNullOrEmpty(eyetrackerModel))
                    {
                        //look for legacy registry location
                        eyetrackerModel = GetEyeTrackerModel(ProductInfoKeyPathLegacy);
                    }

                    // Matches are exact and case-sensitive, so "pceye" falls through to GENPC.
                    if (eyetrackerModel == "PCEye")
                    {
                        return DefaultSerialNumberPcEye;
                    }
                    
                    if (eyetrackerModel == "PCEye2")
                    {
                        return DefaultSerialNumberPcEyeGo;
                    }

                    if (eyetrackerModel == "PCEyeExplore")
                    {
                        return DefaultSerialNumberPcEyeExplore;
                    }
                }
                return DefaultGenericPcSerialNumber;
            }
        }
        /// <summary>
        /// Returns "" when the key is absent and null when the value is missing or is not a string.
        /// </summary>
        private string GetEyeTrackerModel(string subKey)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(subKey))
            {
                if (key != null)
                {
                    return key.GetValue(ProductModelKey) as string;
                }
            }

            return "";
        }
    }
}
