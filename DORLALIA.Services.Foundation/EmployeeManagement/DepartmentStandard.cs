/*
 * Associates a department ID with a list of weekly activity standards, each kept in a private
 * field behind a get/set property.
 */
using DORLALIA.Services.Foundation.Exceptions;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class DepartmentStandard
    {
        /// <summary>
        /// Starts with an empty list and DepartmentID -1 for "not set"; the setter accepts null, so
        /// a list that is replaced later may be null.
        /// </summary>
        public DepartmentStandard()
        {
            this.weekStandards = new List<ActivityStandardWeek>();
            this.departmentID = -1;
        }

        private List<ActivityStandardWeek> weekStandards;
        public List<ActivityStandardWeek> WeekStandards
        {
            get
            {
                return this.weekStandards;
            }

            set
            {
                this.weekStandards = value;
            }
        }

        private int departmentID;
        public int DepartmentID
        {
            get
            {
                return this.departmentID;
            }

            set
            {
                this.departmentID = value;
            }
        }
    }
}
