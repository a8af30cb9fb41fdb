namespace ESSMobile.Components.TimeCards.Classes
{
    /// <summary>Model for the time card.</summary>
    public class TimeCard
    {
        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="TimeCard" /> class.</summary>
        public TimeCard()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>Gets or sets the scheduled in header.</summary>
        public string ScheduledHeader { get; set; }

        /// <summary>Gets or sets the scheduled in.</summary>
        public string ScheduledIn { get; set; }

        /// <summary>Gets or sets the scheduled out.</summary>
        public string ScheduledOut { get; set; }

        /// <summary>Gets or sets the clocked in header.</summary>
        public string ClockedHeader { get; set; }

        /// <summary>Gets or sets the clocked in.</summary>
        public string ClockedIn { get; set; }

        /// <summary>Gets or sets the clocked out.</summary>
        public string ClockedOut { get; set; }

        /// <summary>Gets or sets the accepted in header.</summary>
        public string AcceptedHeader { get; set; }

        /// <summary>Gets or sets the accepted in.</summary>
        public string AcceptedIn { get; set; }

        /// <summary>Gets or sets the accepted out.</summary>
        public string AcceptedOut { get; set; }
        #endregion
    }
}
