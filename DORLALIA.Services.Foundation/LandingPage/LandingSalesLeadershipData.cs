/*
 * Describes one sales leadership entry: name, segment count and successes, a success percentage,
 * and an image with an optional file ID.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.LandingPage
{
    [TypeScriptInterface]
    public class LandingSalesLeadershipData
    {
        public string Name { get; set; }

        public int SegmentCount { get; set; }

        public int SegmentSuccess { get; set; }

        public double SuccessPercent { get; set; }

        public string Image { get; set; }

        public int? FileID { get; set; }
    }
}
