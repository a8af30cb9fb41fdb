using System;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// One discussion board in a list.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardListItem
    {
    }
}
