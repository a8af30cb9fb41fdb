/*
 * Carries one notification: who posted it and when, its type and expiry, and the employee, week,
 * date, state, shift start, reconciliation ID and store it refers to, plus free-text notes. Every
 * member is a plain auto-property, and no default is set beyond each type's own.
 */
using System;
using Newtonsoft.Json;

using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.Common;

namespace ESS.services.Classes
{
    public class Notifications
    {
        public int NotificationID { get; set; }
        public string PostedBy { get; set; }
        public DateTime DatePosted { get; set; }
        public NotificationTypes NotificationType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public int EmployeeID { get; set; }
        public int Week { get; set; }
        public DateTime Date { get; set; }
        public int State { get; set; }
        public short ShiftStart { get; set; }
        public long TAReconciliationID { get; set; }
        public string StoreCodeName { get; set; }
        public int year { get; set; }
        public string Notes { get; set; }
    }
}
