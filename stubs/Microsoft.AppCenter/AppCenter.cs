// Stand-in for Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes (not served here):
// the outside telemetry service the app reports errors and events to. Here each report is
// written to the console's error stream.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine($"[analytics] {name}" + (properties == null ? "" : " " + string.Join(", ", properties.Where(p => p.Key != "error" && p.Key != "stackTrace").Select(p => $"{p.Key}={p.Value}"))));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine($"[crash] {exception.GetType().Name}: {exception.Message}");
        }
    }
}
