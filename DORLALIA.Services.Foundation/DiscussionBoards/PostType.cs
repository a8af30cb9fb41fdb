using T4TS;

namespace DORLALIA.Services.Foundation.DiscussionBoards
{
    [TypeScriptEnum]
    public enum PostType
    {
        // These numbers depend on the enums in Alert Data. If changed, they will need to be changed in Alert.

        Message = 0,
        /// <summary>
        /// The values must stay in step with the matching alert enum.
        /// </summary>
        Feedback = 1,
        Survey = 2,
        Celebration = 3,
    }
}
