using System;
using System.Net;

namespace Tobii.UpdateNotifier
{
    public class AvailableUpdate
    {
        public Version Version { get; private set; }
        public string DownloadUrl { get; private set; }

        // The feed is plain text, a line per product: SERIALNUMBER VERSION DOWNLOADURL
        public static AvailableUpdate Find(string feedUrl, string serialNumber, Version currentVersion)
        {
            string feed;
            try
            {
                using (var client = new WebClient())
                {
                    feed = client.DownloadString(feedUrl);
                }
            }
            catch (WebException)
            {
                return null;
            }

            foreach (var line in feed.Split('\n'))
            {
                var fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 3 && fields[0] == serialNumber)
                {
                    var version = new Version(fields[1]);
                    return version > currentVersion ? new AvailableUpdate { Version = version, DownloadUrl = fields[2] } : null;
                }
            }
            return null;
        }
    }
}
