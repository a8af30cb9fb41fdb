using System;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// A document that can be attached to a board.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardDocument
    {
    }
}
