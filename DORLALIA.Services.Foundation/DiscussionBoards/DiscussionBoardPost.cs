/*
 * Holds one discussion board post with its replies, survey and reaction counts as plain settable
 * properties. Nothing here computes or checks a value, and Replies and Survey have no initializer,
 * so they stay null unless set.
 */
using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// A post on a discussion board, with its replies, reactions and survey.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardPost
    {
        public int DiscussionBoardPostID { get; set; }
        public int DiscussionBoardID { get; set; }
        public PostType Type { get; set; }
        public string Content { get; set; }
        public int FileID { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public List<DiscussionBoardReply> Replies { get; set; }
        public DiscussionBoardSurvey Survey { get; set; }
        /// <summary>
        /// CreatedBy and EmployeeID are both nullable, so a post may carry neither.
        /// </summary>
        public int? CreatedBy { get; set; }
        public string CreatedByUsername { get; set; }
        public int? EmployeeID { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? ChangedDate { get; set; }
        public int LikeCount { get; set; }
        public int InterestingCount { get; set; }
        public int CelebrateCount { get; set; }
        /// <summary>
        /// MyInteractionType is a nullable byte, unlike the three plain int counts above it.
        /// </summary>
        public byte? MyInteractionType { get; set; }
        public bool IsPinned { get; set; }
        /// <summary>
        /// Available is a nullable bool here, while DiscussionBoardVideoStatus.Available is a plain
        /// bool.
        /// </summary>
        public bool? Available { get; set; }
        public string StreamURL { get; set; }
        public string ThumbnailURL { get; set; }
    }
}
