using System;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// Activity on a discussion board that a user is told of.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class DiscussionBoardActivityNotification
    {
    }
}
