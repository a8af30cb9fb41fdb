/*
 * Holds the sender, date text, message text and an IsMe flag for one time card discussion entry.
 */
namespace ESSMobile.Components.Schedule.Classes
{
    public class TimeCardDiscussionItem
    {
        public string Sender { get; set; }

        public string Date { get; set; }

        public bool IsMe { get; set; }

        public string Message { get; set; }

    }
}
