using System;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    /// <summary>
    /// Who reacted to a post or reply, and how.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class UserInteractionListItem
    {
        public byte InteractionTypeID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
