/*
 * Describes a nested shape for payroll data. CBPayrollClass is the root and holds a list of
 * CBPayroll entries; each entry holds a list of CBWeek, and each week groups weekly-hours,
 * daily-hours, attendance-log and comment records. Every leaf value, including dates, hours and
 * IDs, is a string, so parsing and format checks happen wherever the object is built or read. No
 * class creates its lists, so each list stays null until it is assigned or filled by
 * deserialization.
 */
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Exceptions;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    ///	Payroll entity to be used when sending/receiving JSON by the ESS app for clock in/clock out
    /// </summary>

    public class CBPayroll
    {

        public string DateCreated { get; set; }

        public string EmpHomeCompany { get; set; }

        public string EmpHomeLocation { get; set; }

        public string AppVersion { get; set; }

        public string PeriodEnding { get; set; }

        public List<CBWeek> Week { get; set; }
    }

    public class CBPayrollClass
    {

        /// <summary>
        /// The property has the same name as its element type, CBPayroll, so the root's single
        /// member is named CBPayroll.
        /// </summary>
        public List<CBPayroll> CBPayroll { get; set; }
    }

    public class CBWeek
    {

        public string WeekEnding { get; set; }

        public List<CBHoursByWeekRecord> HoursByWeekRecord { get; set; }

        public List<CBHoursByDayRecord> HoursByDayRecord { get; set; }

        /// <summary>
        /// Named AttendanceLog while its element type is CBAttendanceLogRecords, so the member name
        /// that callers see follows the property, not the type.
        /// </summary>
        public List<CBAttendanceLogRecords> AttendanceLog { get; set; }

        public List<CBComment> Comment { get; set; }
    }

    public class CBHoursByDayRecord
    {

        public string Day { get; set; }

        public string EmployeeID { get; set; }

        public string WorkCompany { get; set; }

        public string WorkLocation { get; set; }

        public string PayType { get; set; }

        public string Role { get; set; }

        public string Dept { get; set; }

        public string WorkHours { get; set; }
    }

    public class CBHoursByWeekRecord
    {

        public string EmployeeID { get; set; }

        public string WorkCompany { get; set; }

        public string WorkLocation { get; set; }

        public string PayType { get; set; }

        public string Role { get; set; }

        public string Dept { get; set; }

        public string WorkHours { get; set; }
    }

    public class CBAttendanceLogRecords
    {

        public string Day { get; set; }

        public string EmployeeID { get; set; }

        public string WorkCompany { get; set; }

        public string WorkLocation { get; set; }

        public string PayType { get; set; }

        public string Role { get; set; }

        public string WorkHours { get; set; }

        /// <summary>
        /// TimeIN and TimeOUT are plain strings, so no order between them is enforced here.
        /// </summary>
        public string TimeIN { get; set; }

        public string TimeOUT { get; set; }

        public string Verified { get; set; }

        public string Edited { get; set; }
    }

    public class CBComment
    {

        public string Day { get; set; }

        public string EmployeeID { get; set; }

        public string WorkCompany { get; set; }

        public string WorkLocation { get; set; }

        public string CommentText { get; set; }

        public string ManagerID { get; set; }

        public string DateCreated { get; set; }
    }
}
