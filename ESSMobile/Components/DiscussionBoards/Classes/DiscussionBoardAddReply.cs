/*
 * Builds a DiscussionBoardAddReply from an existing DiscussionBoardReply by copying the reply's
 * counts, author and change details, content, IDs and the current user's interaction type into the
 * properties it inherits.
 */
using DORLALIA.Services.Foundation.DiscussionBoards;

namespace ESSMobile.Components.DiscussionBoards.Classes
{
    public class DiscussionBoardAddReply : DiscussionBoardReply
    {
        public DiscussionBoardAddReply(DiscussionBoardReply reply)
        {
            // A null reply is allowed and gives an instance whose properties keep their default
            // values.
            if (reply != null)
            {
                this.CelebrateCount = reply.CelebrateCount;
                this.ChangedBy = reply.ChangedBy;
                this.ChangedByUsername = reply.ChangedByUsername;
                this.ChangedDate = reply.ChangedDate;
                this.Content = reply.Content;
                this.CreatedBy = reply.CreatedBy;
                this.CreatedByUsername = reply.CreatedByUsername;
                this.CreatedDate = reply.CreatedDate;
                this.DiscussionBoardPostID = reply.DiscussionBoardPostID;
                this.DiscussionBoardReplyID = reply.DiscussionBoardReplyID;
                this.InterestingCount = reply.InterestingCount;
                this.LikeCount = reply.LikeCount;
                this.MyInteractionType = reply.MyInteractionType;
            }
        }
    }
}
