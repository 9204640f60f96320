/*
 * Starts the update notifier on its own single-threaded-apartment thread, which runs a
 * single-instance application context built from name, serial number and settings providers. The
 * settings provider always reports automatic updates as enabled.
 */
using System;
using System.Threading;
using Tobii.Cx.Popup.Common;
using Tobii.Cx.Popup.Common.NameProviders;
using Tobii.Cx.Popup.Common.SettingsProviders;
using Tobii.Cx.Popup.Common.SerialNumberProviders;
using Tobii.UpdateNotifier;
using Microsoft.VisualBasic.ApplicationServices;

namespace Tobii.PCEye.UpdateNotifier
{
    internal static class Program
    {
        private static Thread _thread;
        [STAThread]
        internal static void Main(string[] args)
        {
            _thread = new Thread(() =>
            {
                Thread.CurrentThread.Name = "UpdateNotifier_STAThread";
                new ApplicationSingleInstanceContext(new PCEyeNameProvider(), new PcEyeSerialNumberProvider(), new SettingsProvider()).Run(args);
            });
            // The apartment state must be set before Start. Main returns right after starting the
            // thread, but the thread is a foreground thread, so the process keeps running until
            // Run returns.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }
    }

    internal class SettingsProvider : ISettingsProvider
    {
        public bool AutomaticUpdatesEnabled {
            get { return true; }
        }
    }
}
