using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// The survey of a post: its answers and votes.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardSurvey
    {
        public bool DidIAnswer { get; set; }
        public int TotalVotes { get; set; }
        public List<DiscussionBoardSurveyAnswer> Answers { get; set; }
    }
    /// <summary>
    /// One answer of a post's survey and its votes.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardSurveyAnswer
    {
        public int DiscussionBoardPostSurveyAnswerID { get; set; }
        public string Answer { get; set; }
        public int TotalVotes { get; set; }
    }
}
