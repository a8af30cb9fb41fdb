/*
 * Describes one team activity entry: its TeamActivityTypes value, creator and receiver strings,
 * item name, image, date and an optional file ID, marked for TypeScript generation.
 */
using System;
using DORLALIA.Services.Foundation.Common;
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingTeamActivityData
    {
        public TeamActivityTypes ActivityType { get; set; }

        public string Creator { get; set; }

        public string Receiver { get; set; }

        public string ItemName { get; set; }

        public string Image { get; set; }

        public DateTime Date { get; set; }

        public int? FileID { get; set; }
    }
}
