/*
 * Maps each named image use to an integer size, using string constants that also serve as keys
 * into ImageSizes.
 */
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.Image
{
    [T4TS.TypeScriptInterface]
    public static class ImageSize
    {
        public const string Default = "Default";
        public const string Profile = "Profile";
        /// <summary>
        /// The constant is named TaskPicture but its key text is "Task", so lookups must use the
        /// constant or that exact text.
        /// </summary>
        public const string TaskPicture = "Task";
        public const string Survey = "Survey";
        public const string Communication = "Communication";
        public const string CommunicationDashboard = "CommunicationDashboard";
        public const string StoreVisit = "StoreVisit";
        public const string DiscussionBoard = "DiscussionBoard";
        public const string AtAGlance = "AtAGlance";
        public const string Dashboard = "Dashboard";
        public const string LandingPage = "LandingPage";
        public const string Scheduling = "Scheduling";
        public const string TA = "TA";

        /// <summary>
        /// Holds one entry for each of the thirteen constants, ranging from 100 for Profile to 400
        /// for CommunicationDashboard. The default comparer is case-sensitive, so the indexer
        /// throws KeyNotFoundException for "profile". The dictionary is static with a public
        /// setter, so it is shared process-wide.
        /// </summary>
        public static Dictionary<string, int> ImageSizes { get; set; } = new Dictionary<string, int>
        {
            { ImageSize.Default, 150 },
            { ImageSize.Profile, 100 },
            { ImageSize.TaskPicture, 100 },
            { ImageSize.Survey, 100 },
            { ImageSize.Communication, 100 },
            { ImageSize.StoreVisit, 100 },
            { ImageSize.DiscussionBoard, 150 },
            { ImageSize.AtAGlance, 150 },
            { ImageSize.Dashboard, 150 },
            { ImageSize.LandingPage, 150 },
            { ImageSize.Scheduling, 150 },
            { ImageSize.TA, 150 },
            { ImageSize.CommunicationDashboard, 400 }
        };
    }
}
