/*
 * Lists app components with numeric values that skip some numbers: 5 and 13 are unused.
 */
namespace ESSMobile
{
    public enum Component
    {
        LandingPage,
        Schedule,
        TimeCards,
        TimeOffRequests,
        SoftClock,
        /// <summary>
        /// Balances is pinned at 6, so ShiftExchange follows as 7; Surveys at 14 puts
        /// DiscussionBoards at 15 and Communication at 16.
        /// </summary>
        Balances = 6,
        ShiftExchange,
        Notifications = 8,
        Rankings,
        Messages,
        Breaks,
        Forms,
        Surveys = 14,
        DiscussionBoards,
        Communication
    }
}
