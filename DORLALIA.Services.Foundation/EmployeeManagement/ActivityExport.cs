/*
 * Holds one flat row that links an employee, identified both by numeric ID and by employee number,
 * plus a store code, to a named activity on a business date, with Start and End kept as 16-bit
 * integers.
 */
using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    public class ActivityExport
    {
        public int EmployeeID
        {
            get;
            set;
        }

        public string EmployeeNumber
        {
            get;
            set;
        }

        public string StoreCode
        {
            get;
            set;
        }

        public int ActivityID
        {
            get;
            set;
        }

        public string ActivityName
        {
            get;
            set;
        }

        public DateTime BusinessDate
        {
            get;
            set;
        }

        public short Start
        {
            get;
            set;
        }

        public short End
        {
            get;
            set;
        }
    }
}
