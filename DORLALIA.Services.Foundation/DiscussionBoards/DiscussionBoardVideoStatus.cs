using System;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// Whether a post's uploaded video has been processed.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardVideoStatus
    {
        public bool Available { get; set; }
    }
}
