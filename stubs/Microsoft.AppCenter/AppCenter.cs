// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes, an analytics service: once started,
// the events and errors it receives are written to the console; before that they are dropped.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        internal static string AppSecret { get; private set; }

        /// <summary>
        /// Unlike App Center, the services are not started here: their names and the key go to the
        /// console, and later events and errors are printed, not sent.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Console.WriteLine($"[analytics] started with key {appSecret}: {string.Join(", ", services.Select(s => s.Name))}");
        }

        internal static void Write(string kind, string text, IDictionary<string, string> properties)
        {
            if (AppSecret != null)
            {
                var details = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
                Console.WriteLine($"[analytics] {kind}: {text}{details}");
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            AppCenter.Write("event", name, properties);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            AppCenter.Write("error", exception.ToString(), properties);
        }
    }
}
