/*
 * Fetches a text feed and picks the entry for one serial number, returning its fields only if its
 * version beats the current one.
 */
using System;
using System.Net;

namespace Tobii.UpdateNotifier
{
    public static class UpdateFeed
    {
        // A feed line is SERIALNUMBER VERSION DOWNLOADURL; gives the serial number's, if newer
        public static string[] FindNewer(string feedUrl, string serialNumber, Version currentVersion)
        {
            try
            {
                foreach (var line in new WebClient().DownloadString(feedUrl).Split('\n'))
                {
                    // Null separators split on any whitespace, so a trailing \r and repeated
                    // spaces are dropped.
                    var fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length == 3 && fields[0] == serialNumber)
                    {
                        // The first line with the serial decides: "GENPC 2.x" fails to parse and
                        // gives null without looking further.
                        return Version.TryParse(fields[1], out var version) && version > currentVersion ? fields : null;
                    }
                }
            }
            catch (WebException)
            {
            }
            return null;
        }
    }
}
