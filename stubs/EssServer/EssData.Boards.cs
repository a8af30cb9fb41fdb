// Stand-in for the company's ESS server: its discussion boards, their posts, replies, reactions,
// surveys, attached files and uploaded videos.
using System;
using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.DiscussionBoards;
using Newtonsoft.Json;

namespace EssServer
{
    public partial class EssData
    {
        public List<BoardRecord> Boards { get; set; } = new List<BoardRecord>();
        public List<BoardPostRecord> BoardPosts { get; set; } = new List<BoardPostRecord>();
        public List<BoardReplyRecord> BoardReplies { get; set; } = new List<BoardReplyRecord>();
        /// <summary>
        /// Files served by services/image.aspx (fileid) and the attachment page (data).
        /// </summary>
        public List<BoardFileRecord> BoardFiles { get; set; } = new List<BoardFileRecord>();
        /// <summary>
        /// How long an uploaded video is "processing" before it can be played.
        /// </summary>
        public int VideoProcessingSeconds { get; set; } = 20;

        /// <summary>
        /// Tokens handed out by Media/GenerateToken; the video upload and stream take only these.
        /// </summary>
        [JsonIgnore]
        public HashSet<string> MediaTokens { get; } = new HashSet<string>();

        public string EmployeeName(int? employeeID)
        {
            return Employees.FirstOrDefault(e => e.EmployeeID == employeeID)?.Name;
        }
    }

    public class BoardRecord
    {
        public int DiscussionBoardID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int LocationTypeID { get; set; }
        /// <summary>
        /// The stores whose employees see the board; empty: every store.
        /// </summary>
        public List<int> StoreIDs { get; set; } = new List<int>();
    }

    public class BoardPostRecord
    {
        public int DiscussionBoardPostID { get; set; }
        public int DiscussionBoardID { get; set; }
        public PostType Type { get; set; }
        public string Content { get; set; }
        public int EmployeeID { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? ChangedDate { get; set; }
        public bool IsPinned { get; set; }
        public int FileID { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Each employee's reaction: 0 like, 1 interesting, 2 celebrate.
        /// </summary>
        public Dictionary<int, byte> Reactions { get; set; } = new Dictionary<int, byte>();
        public List<int> ReportedBy { get; set; } = new List<int>();
        public List<SurveyAnswerRecord> Answers { get; set; } = new List<SurveyAnswerRecord>();
        public string VideoUuid { get; set; }
        public DateTime? VideoUploaded { get; set; }

        /// <summary>
        /// Paging order: the last change first.
        /// </summary>
        [JsonIgnore]
        public DateTime LastChange => ChangedDate ?? CreatedDate;
    }

    public class SurveyAnswerRecord
    {
        public int DiscussionBoardPostSurveyAnswerID { get; set; }
        public string Answer { get; set; }
        public List<int> Voters { get; set; } = new List<int>();
    }

    public class BoardReplyRecord
    {
        public int DiscussionBoardReplyID { get; set; }
        public int DiscussionBoardPostID { get; set; }
        public string Content { get; set; }
        public int EmployeeID { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? ChangedDate { get; set; }
        public Dictionary<int, byte> Reactions { get; set; } = new Dictionary<int, byte>();
        public List<int> ReportedBy { get; set; } = new List<int>();
    }

    public class BoardFileRecord
    {
        public int FileID { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The file's bytes in base64.
        /// </summary>
        public string Content { get; set; }
    }
}
