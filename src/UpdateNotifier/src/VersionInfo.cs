using System;
using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    static class VersionInfo
    {
        #region Auto generated
        public const string Major = "1";
        public const string Minor = "5";
        public const string Release = "3";
        public const string Build = "375";
        public const string Prefix = "";
        public const string Postfix = "";
        public const string BuildDate = "2017-09-20";
        public const string BuildTime = "21:25";
        public const string RevisionNumber = "413e9ed3b4837edc5fc652c3990ea62ab50a1637";
        public const string ChangeList = "413e9ed3b4837edc5fc652c3990ea62ab50a1637";
        public const string Platform = "x86";
        public const string Configuration = "Release";
        public const string DeveloperBuildRevision = "65534";
        public const string BuildName = "1.5.3.375";
        #endregion

        /// <summary>
        /// Joins major, minor and release, for example "1.5.3". AssemblyVersion and Version return
        /// this same three-part string.
        /// </summary>
        public static String BuildNumber{get { return String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release);}}
        public static String AssemblyVersion { get { return BuildNumber; } }
        public static String FullBuildNumber { get { return String.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); } }        
        /// <summary>
        /// Ordinal string comparison of Build with DeveloperBuildRevision. With the values here,
        /// "375" differs from "65534", so this is false.
        /// </summary>
        public static bool IsDeveloperBuild { get { return Build.Equals(DeveloperBuildRevision); } }
        public static String Version { get { return BuildNumber; } }
    }

    static class CompanyInfo
    {
        public const string Company = "Tobii AB";
        public const string CopyrightRange = "2010-2013";

        public static String Copyright { get { return String.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange); } }
    }
}
