/*
 * Holds one reply, tied to its post by DiscussionBoardPostID, with its author, editor and reaction
 * counts as plain settable properties and no logic.
 */
using System;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// A reply to a discussion board post.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardReply
    {
        public int DiscussionBoardReplyID { get; set; }
        public int DiscussionBoardPostID { get; set; }
        public string Content { get; set; }
        public int? CreatedBy { get; set; }
        public string CreatedByUsername { get; set; }
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// ChangedBy and ChangedDate are nullable and ChangedByUsername is a string, so each can be
        /// left unset.
        /// </summary>
        public int? ChangedBy { get; set; }
        public string ChangedByUsername { get; set; }
        public DateTime? ChangedDate { get; set; }
        public int LikeCount { get; set; }
        public int InterestingCount { get; set; }
        public int CelebrateCount { get; set; }
        public byte? MyInteractionType { get; set; }
        public int? EmployeeID { get; set; }
    }
}
