using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// The discussion boards of one location type.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardLocationType
    {
        public int LocationTypeID { get; set; }
        public string Description { get; set; }
        public List<DiscussionBoard> DiscussionBoards { get; set; }
    }
}
