using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// A discussion board and the posts read from it.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoard
    {
        public int DiscussionBoardID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<DiscussionBoardPost> Posts { get; set; }
    }
}
