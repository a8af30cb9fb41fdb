/*
 * Holds one employee message as plain settable properties: a numeric ID, a date string, a subject
 * and a body.
 */
namespace ESSMobile.Components.Messages.Classes {
    public class EmployeeMessageList {
        public long EmployeeMessageID {
            get;
            set;
        }

        /// <summary>
        /// Plain text rather than a date type, so nothing here parses or checks it.
        /// </summary>
        public string Dates {
            get;
            set;
        }

        public string Subject {
            get;
            set;
        }

        public string Message {
            get;
            set;
        }
    }
}
