using DORLALIA.Services.Foundation.DiscussionBoards;
using System;
using System.Collections.Generic;

namespace ESSMobile.Components.DiscussionBoards.Classes
{
    /// <summary>
    /// Special implementation of DiscussionBoardPost that uses simple types so it can be serialized when creating html
    /// </summary>
    public class DiscussionBoardPostHtml
    {
        /// <summary>
        /// Kept to simple types so Newtonsoft.Json can serialise the post when its HTML is built.
        /// </summary>
        public string ElementID { get; set; }
        public int DiscussionBoardID { get; set; }
        public int PostID { get; set; }
        public string Username { get; set; }
        public int? UserID { get; set; }
        public int? EmployeeID { get; set; }
        public string Date { get; set; }
        public PostType PostType { get; set; }
        public string Content { get; set; }
        public DiscussionBoardSurvey Survey { get; set; }
        public int LikeCount { get; set; }
        public int InterestingCount { get; set; }
        public int CelebrateCount { get; set; }
        public byte? MyInteractionType { get; set; }
        /// <summary>
        /// Replies reuse this same type, so a post serialises with its replies nested inside it.
        /// </summary>
        public List<DiscussionBoardPostHtml> Replies { get; set; }
        public bool IsPinned { get; set; }
        public string FilePath { get; set; }
        public DateTime? ChangeDate { get; set; }
        public bool? Available { get; set; }

        //this is what manages the difference between thumbnails and full images
        public string StreamURL { get; set; }
        /// <summary>
        /// StreamURL and ThumbnailURL together let the HTML show a thumbnail first and the full
        /// image separately.
        /// </summary>
        public string ThumbnailURL { get; set; }
    }
}
