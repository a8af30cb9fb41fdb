// Stand-in for the company's ESS server: its DiscussionBoards service (boards by location type,
// posts paged by their last change, replies, reactions, surveys, reports, pins, videos).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DORLALIA.Services.Foundation.DiscussionBoards;

namespace EssServer.Services
{
    public class DiscussionBoardsService : ServiceBase
    {
        /// <summary>
        /// Posts a page holds when the app names no count; the app asks for more only after ten.
        /// </summary>
        const int PAGE_SIZE = 10;

        public DiscussionBoardsService(EssData data)
            : base(data)
        {
        }

        #region Boards
        /// <summary>
        /// The boards of the given stores ("3,4"), grouped by location type.
        /// </summary>
        public List<DiscussionBoardLocationType> GetDiscussionBoardsHierarchy(ActiveSession session, string storeIDs, bool onlyMyBoards, string culture)
        {
            List<int> stores = (storeIDs ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

            return Data.Boards.Where(b => b.StoreIDs.Count == 0 || b.StoreIDs.Intersect(stores).Any())
                .GroupBy(b => b.LocationTypeID)
                .Select(g => new DiscussionBoardLocationType
                {
                    LocationTypeID = g.Key,
                    Description = Data.LocationTypes.FirstOrDefault(l => l.LocationTypeID == g.Key)?.Description,
                    DiscussionBoards = g.Select(ToBoard).ToList(),
                }).ToList();
        }

        public DiscussionBoard GetDiscussionBoard(ActiveSession session, int discussionBoardID, string culture)
        {
            BoardRecord board = Data.Boards.FirstOrDefault(b => b.DiscussionBoardID == discussionBoardID);
            return board == null ? null : ToBoard(board);
        }

        static DiscussionBoard ToBoard(BoardRecord board)
        {
            return new DiscussionBoard { DiscussionBoardID = board.DiscussionBoardID, Name = board.Name, Description = board.Description, Posts = new List<DiscussionBoardPost>() };
        }
        #endregion

        #region Posts
        /// <summary>
        /// Pinned posts first, then by last change, newest first. With lastPostID the page starts
        /// after that post; if it is gone, after the posts changed at lastPostDateTimeString or later.
        /// </summary>
        public List<DiscussionBoardPost> GetDiscussionBoardPosts(ActiveSession session, int discussionBoardID, int? lastPostID, int? postCount, string lastPostDateTimeString)
        {
            List<BoardPostRecord> posts = Data.BoardPosts.Where(p => p.DiscussionBoardID == discussionBoardID)
                .OrderByDescending(p => p.IsPinned).ThenByDescending(p => p.LastChange).ThenByDescending(p => p.DiscussionBoardPostID).ToList();

            if (lastPostID.HasValue)
            {
                int index = posts.FindIndex(p => p.DiscussionBoardPostID == lastPostID);
                if (index >= 0)
                    posts = posts.Skip(index + 1).ToList();
                else if (lastPostDateTimeString != null)
                {
                    DateTime before = DateTime.ParseExact(lastPostDateTimeString, "yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture);
                    posts = posts.Where(p => !p.IsPinned && p.LastChange < before).ToList();
                }
            }

            return posts.Take(postCount ?? PAGE_SIZE).Select(p => ToPost(p, session.Employee.EmployeeID)).ToList();
        }

        DiscussionBoardPost ToPost(BoardPostRecord post, int me)
        {
            return new DiscussionBoardPost
            {
                DiscussionBoardPostID = post.DiscussionBoardPostID,
                DiscussionBoardID = post.DiscussionBoardID,
                Type = post.Type,
                Content = post.Content,
                FileID = post.FileID,
                FileName = post.FileName,
                EmployeeID = post.EmployeeID,
                CreatedByUsername = Data.EmployeeName(post.EmployeeID),
                CreatedDate = post.CreatedDate,
                ChangedDate = post.LastChange,
                LikeCount = post.Reactions.Values.Count(r => r == 0),
                InterestingCount = post.Reactions.Values.Count(r => r == 1),
                CelebrateCount = post.Reactions.Values.Count(r => r == 2),
                MyInteractionType = post.Reactions.TryGetValue(me, out byte mine) ? mine : (byte?)null,
                IsPinned = post.IsPinned,
                Survey = post.Type != PostType.Survey ? null : new DiscussionBoardSurvey
                {
                    DidIAnswer = post.Answers.Any(a => a.Voters.Contains(me)),
                    TotalVotes = post.Answers.Sum(a => a.Voters.Count),
                    Answers = post.Answers.Select(a => new DiscussionBoardSurveyAnswer { DiscussionBoardPostSurveyAnswerID = a.DiscussionBoardPostSurveyAnswerID, Answer = a.Answer, TotalVotes = a.Voters.Count }).ToList(),
                },
                Replies = Data.BoardReplies.Where(r => r.DiscussionBoardPostID == post.DiscussionBoardPostID).OrderBy(r => r.CreatedDate).Select(r => ToReply(r, me)).ToList(),
                Available = post.VideoUuid == null ? (bool?)null : IsVideoAvailable(post),
                StreamURL = post.VideoUuid == null ? null : string.Format(Data.SystemOptions.MediaServicesUploadURL, post.VideoUuid),
            };
        }

        /// <summary>
        /// A new post (discussionBoardPostID -1) or the edit of one; a survey gets its answers.
        /// With saveVideo the post waits for its video and the answer is the video's uuid.
        /// </summary>
        public string SaveEditedPost(ActiveSession session, int discussionBoardID, int discussionBoardPostID, PostType postType, string content, int? fileID, string fileName, string[] surveyAnswers, bool saveVideo)
        {
            BoardPostRecord post = Data.BoardPosts.FirstOrDefault(p => p.DiscussionBoardPostID == discussionBoardPostID);
            if (post == null)
            {
                post = new BoardPostRecord
                {
                    DiscussionBoardPostID = Data.BoardPosts.Select(p => p.DiscussionBoardPostID).DefaultIfEmpty().Max() + 1,
                    DiscussionBoardID = discussionBoardID,
                    Type = postType,
                    EmployeeID = session.Employee.EmployeeID,
                    CreatedDate = DateTime.Now,
                };
                int answerID = Data.BoardPosts.SelectMany(p => p.Answers).Select(a => a.DiscussionBoardPostSurveyAnswerID).DefaultIfEmpty().Max();
                if (postType == PostType.Survey && surveyAnswers != null)
                    post.Answers = surveyAnswers.Select(a => new SurveyAnswerRecord { DiscussionBoardPostSurveyAnswerID = ++answerID, Answer = a }).ToList();
                Data.BoardPosts.Add(post);
            }
            else
                post.ChangedDate = DateTime.Now;

            post.Content = content;
            post.FileID = fileID ?? post.FileID;
            post.FileName = fileName ?? post.FileName;
            if (saveVideo)
                post.VideoUuid = Guid.NewGuid().ToString("N");

            return post.VideoUuid;
        }

        /// <summary>
        /// Deletes the post, or with discussionBoardPostID -1 the post waiting for the video uuid.
        /// </summary>
        public void DeleteDiscussionBoardPost(ActiveSession session, int discussionBoardPostID, string uuid)
        {
            BoardPostRecord post = Data.BoardPosts.FirstOrDefault(p => discussionBoardPostID == -1 ? uuid != null && p.VideoUuid == uuid : p.DiscussionBoardPostID == discussionBoardPostID);
            if (post == null)
                return;

            Data.BoardPosts.Remove(post);
            Data.BoardReplies.RemoveAll(r => r.DiscussionBoardPostID == post.DiscussionBoardPostID);
        }

        public void SaveDiscussionBoardPostPinned(ActiveSession session, int postID, bool isPinned)
        {
            FindPost(postID).IsPinned = isPinned;
        }

        public void SaveDiscussionBoardPostReported(ActiveSession session, int postID)
        {
            BoardPostRecord post = FindPost(postID);
            if (!post.ReportedBy.Contains(session.Employee.EmployeeID))
                post.ReportedBy.Add(session.Employee.EmployeeID);
        }

        /// <summary>
        /// Sets the caller's reaction; null takes it back.
        /// </summary>
        public void SaveDiscussionBoardPostInteractions(ActiveSession session, int postID, byte? interactionType)
        {
            React(FindPost(postID).Reactions, session.Employee.EmployeeID, interactionType);
        }

        public List<UserInteractionListItem> GetDiscussionBoardUserListForPostInteractions(ActiveSession session, int postID)
        {
            return WhoReacted(FindPost(postID).Reactions);
        }

        /// <summary>
        /// One vote per employee and survey: a second vote in the same survey is not counted.
        /// </summary>
        public void SaveDiscussionBoardPostSurveyAnswer(ActiveSession session, int postAnswerID)
        {
            BoardPostRecord post = Data.BoardPosts.FirstOrDefault(p => p.Answers.Any(a => a.DiscussionBoardPostSurveyAnswerID == postAnswerID))
                ?? throw new ArgumentException("No survey answer " + postAnswerID);
            int me = session.Employee.EmployeeID;
            if (!post.Answers.Any(a => a.Voters.Contains(me)))
                post.Answers.First(a => a.DiscussionBoardPostSurveyAnswerID == postAnswerID).Voters.Add(me);
        }

        BoardPostRecord FindPost(int postID)
        {
            return Data.BoardPosts.FirstOrDefault(p => p.DiscussionBoardPostID == postID) ?? throw new ArgumentException("No post " + postID);
        }
        #endregion

        #region Replies
        public List<DiscussionBoardReply> GetDiscussionBoardReplies(ActiveSession session, int discussionBoardPostID)
        {
            return Data.BoardReplies.Where(r => r.DiscussionBoardPostID == discussionBoardPostID).OrderBy(r => r.CreatedDate)
                .Select(r => ToReply(r, session.Employee.EmployeeID)).ToList();
        }

        /// <summary>
        /// A new reply (discussionBoardReplyID -1) or the edit of one.
        /// </summary>
        public void SaveDiscussionBoardReply(ActiveSession session, int discussionBoardReplyID, int discussionBoardPostID, string content)
        {
            BoardReplyRecord reply = Data.BoardReplies.FirstOrDefault(r => r.DiscussionBoardReplyID == discussionBoardReplyID);
            if (reply == null)
            {
                FindPost(discussionBoardPostID);
                reply = new BoardReplyRecord
                {
                    DiscussionBoardReplyID = Data.BoardReplies.Select(r => r.DiscussionBoardReplyID).DefaultIfEmpty().Max() + 1,
                    DiscussionBoardPostID = discussionBoardPostID,
                    EmployeeID = session.Employee.EmployeeID,
                    CreatedDate = DateTime.Now,
                };
                Data.BoardReplies.Add(reply);
            }
            else
                reply.ChangedDate = DateTime.Now;

            reply.Content = content;
        }

        public void DeleteDiscussionBoardReply(ActiveSession session, int discussionBoardReplyID)
        {
            Data.BoardReplies.RemoveAll(r => r.DiscussionBoardReplyID == discussionBoardReplyID);
        }

        public void SaveDiscussionBoardReplyInteractions(ActiveSession session, int replyID, byte? interactionType)
        {
            React(FindReply(replyID).Reactions, session.Employee.EmployeeID, interactionType);
        }

        public List<UserInteractionListItem> GetDiscussionBoardUserListForReplyInteractions(ActiveSession session, int replyID)
        {
            return WhoReacted(FindReply(replyID).Reactions);
        }

        public void SaveDiscussionBoardReplyReported(ActiveSession session, int replyID)
        {
            BoardReplyRecord reply = FindReply(replyID);
            if (!reply.ReportedBy.Contains(session.Employee.EmployeeID))
                reply.ReportedBy.Add(session.Employee.EmployeeID);
        }

        BoardReplyRecord FindReply(int replyID)
        {
            return Data.BoardReplies.FirstOrDefault(r => r.DiscussionBoardReplyID == replyID) ?? throw new ArgumentException("No reply " + replyID);
        }

        DiscussionBoardReply ToReply(BoardReplyRecord reply, int me)
        {
            return new DiscussionBoardReply
            {
                DiscussionBoardReplyID = reply.DiscussionBoardReplyID,
                DiscussionBoardPostID = reply.DiscussionBoardPostID,
                Content = reply.Content,
                EmployeeID = reply.EmployeeID,
                CreatedByUsername = Data.EmployeeName(reply.EmployeeID),
                CreatedDate = reply.CreatedDate,
                ChangedDate = reply.ChangedDate,
                ChangedByUsername = reply.ChangedDate == null ? null : Data.EmployeeName(reply.EmployeeID),
                LikeCount = reply.Reactions.Values.Count(r => r == 0),
                InterestingCount = reply.Reactions.Values.Count(r => r == 1),
                CelebrateCount = reply.Reactions.Values.Count(r => r == 2),
                MyInteractionType = reply.Reactions.TryGetValue(me, out byte mine) ? mine : (byte?)null,
            };
        }
        #endregion

        #region Reactions
        static void React(Dictionary<int, byte> reactions, int employeeID, byte? interactionType)
        {
            if (interactionType.HasValue)
                reactions[employeeID] = interactionType.Value;
            else
                reactions.Remove(employeeID);
        }

        List<UserInteractionListItem> WhoReacted(Dictionary<int, byte> reactions)
        {
            return reactions.Select(r =>
            {
                string[] name = (Data.EmployeeName(r.Key) ?? "").Split(' ', 2);
                return new UserInteractionListItem { InteractionTypeID = r.Value, FirstName = name[0], LastName = name.Length > 1 ? name[1] : "" };
            }).ToList();
        }
        #endregion

        #region Videos
        /// <summary>
        /// null for an unknown uuid; a video is available VideoProcessingSeconds after its upload.
        /// </summary>
        public DiscussionBoardVideoStatus GetDiscussionBoardPostVideoStatus(ActiveSession session, string uuid)
        {
            BoardPostRecord post = Data.BoardPosts.FirstOrDefault(p => p.VideoUuid != null && p.VideoUuid == uuid);
            return post == null ? null : new DiscussionBoardVideoStatus { Available = IsVideoAvailable(post) };
        }

        bool IsVideoAvailable(BoardPostRecord post)
        {
            return post.VideoUploaded.HasValue && DateTime.Now >= post.VideoUploaded.Value.AddSeconds(Data.VideoProcessingSeconds);
        }
        #endregion
    }
}
