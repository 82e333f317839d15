// Stand-in for Xamarin.Essentials.VersionTracking: the builds launched so far are recorded in the
// preferences, and the first launch of a build is the first process that runs it.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        const string BuildsKey = "VersionTracking.Builds";

        static readonly Lazy<bool> FirstLaunchForCurrentBuild = new Lazy<bool>(Track);

        public static string CurrentVersion => (Assembly.GetEntryAssembly() ?? typeof(VersionTracking).Assembly).GetName().Version.ToString();

        public static bool IsFirstLaunchForCurrentBuild => FirstLaunchForCurrentBuild.Value;

        static bool Track()
        {
            var builds = Preferences.Get(BuildsKey, string.Empty);
            if (Array.IndexOf(builds.Split('|'), CurrentVersion) >= 0)
            {
                return false;
            }

            Preferences.Set(BuildsKey, builds + "|" + CurrentVersion);
            return true;
        }
    }
}
