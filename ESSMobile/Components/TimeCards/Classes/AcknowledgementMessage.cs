namespace ESSMobile.Components.TimeCards.Classes
{
    using System;
    using System.Globalization;
    using System.Net;

    /// <summary>Model for an acknowledgement message.</summary>
    public class AcknowledgementMessage
    {
        #region Member Variables
        /// <summary>
        /// Only the three-argument constructor sets this field. Otherwise it stays
        /// DateTime.MinValue, and assigning DateString later never updates it.
        /// </summary>
        private DateTime date;
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AcknowledgementMessage"/> class.</summary>
        public AcknowledgementMessage()
        {
            this.EmployeeName = string.Empty;
            this.DateString = string.Empty;
            this.Message = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AcknowledgementMessage"/> class.
        /// </summary>
        /// <param name="employeeName">The employee's name.</param>
        /// <param name="dateString">The date of the message.</param>
        /// <param name="message">The message content.</param>
        public AcknowledgementMessage(string employeeName, string dateString, string message)
        {
            // Parses with the current culture. A null string throws ArgumentNullException and an
            // unparsable one throws FormatException.
            this.date = DateTime.Parse(dateString);

            this.EmployeeName = employeeName;
            // "g" is the current culture's short date and time, with no seconds, so this text can
            // differ from the invariant format GetMessage uses.
            this.DateString = this.date.ToString("g");
            this.Message = message;
        }
        #endregion

        #region Public Properties
        /// <summary>Gets or sets the employee name.</summary>
        public string EmployeeName { get; set; }

        /// <summary>Gets or sets the date for this message.</summary>
        public string DateString { get; set; }

        /// <summary>Gets or sets the message content.</summary>
        public string Message { get; set; }
        #endregion

        #region Public Methods
        /// <summary> Formats the acknowledgement message for display.</summary>
        /// <returns>An HTML <see cref="string"/> of the acknowledgement message.</returns>
        public string GetMessage()
        {
            // The "{{" gives a literal brace, so the output reads "<b>name{yyyy-MM-dd
            // HH:mm}</b><br>message". The name and message are HTML-encoded but the date is not.
            DateTime shownDate = this.date;
            if (shownDate == DateTime.MinValue)
            {
                DateTime.TryParse(this.DateString, out shownDate);
            }

            return $"<b>{WebUtility.HtmlEncode(this.EmployeeName)}{{" + shownDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)
                       + @"}</b><br>" + WebUtility.HtmlEncode(this.Message);
        }
        #endregion
    }
}
