using System;

namespace ESS.services.Classes
{
    /// <summary>
    /// A message sent to an employee.
    /// </summary>
    public class EmployeeMessage
    {
        public long EmployeeMessageID { get; set; }
        public string Dates { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }
}
