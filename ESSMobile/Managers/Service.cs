/*
 * Names the sixteen backend service areas, valued 0 to 15 in declared order; several names match
 * Component members but their numeric values differ.
 */
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;

using Xamarin.Essentials;

namespace ESSMobile.Managers
{
    /// <summary>
    /// Service numbering is implicit, so inserting a member shifts every later value.
    /// </summary>
    public enum Service
    {
        Balances,
        Foundation,
        MainPage,
        Messages,
        Notification,
        Rankings,
        Schedule,
        ShiftExchange,
        SoftClock,
        TimeCards,
        TimeOffRequests,
        Forms,
        Surveys,
        DiscussionBoards,
        Media,
        Communication,
    }
}
