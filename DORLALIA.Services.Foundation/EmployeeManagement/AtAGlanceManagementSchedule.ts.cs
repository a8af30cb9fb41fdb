/*
 * Carries one employee's shift for a store on a glance-style schedule, and lets lists of these be
 * sorted by start time through IComparable. The lowercase auto-properties carry [DataMember] with
 * explicit Order values, so the DataContract serializer writes only those eleven members, in that
 * order. The PascalCase properties read and write the same storage and are not serialized as
 * separate members. Both constructors leave activityName and schFlag empty and hasFlag false, so
 * flags are set afterwards through the properties.
 */
using System;
using System.Runtime.Serialization;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    [DataContract]
    public class AtAGlanceManagementSchedule : IComparable
    {
        /// <summary>
        /// Uses -1 for the integer IDs and TimeSpan.MinValue for start and end as "not set"
        /// markers, and leaves store and employee null, so code reading a default instance should
        /// test for these values rather than for zero.
        /// </summary>
        public AtAGlanceManagementSchedule()
        {
            this.employeeID = -1;
            this.name = string.Empty;
            this.start = TimeSpan.MinValue;
            this.end = TimeSpan.MinValue;
            this.schFlag = string.Empty;
            this.activityName = string.Empty;
            this.hasFlag = false;
            this.storeID = -1;
            this.store = null;
            this.employee = null;
            this.fileID = -1;
        }

        /// <summary>
        /// fileID becomes -1 when omitted, so the nullable FileID is null only if it is set to null
        /// later.
        /// </summary>
        public AtAGlanceManagementSchedule(int employeeID, string name, TimeSpan start, TimeSpan end, int storeID, string store, string employee, int fileID = -1)
        {
            this.employeeID = employeeID;
            this.name = name;
            this.start = start;
            this.end = end;
            this.schFlag = string.Empty;
            this.activityName = string.Empty;
            this.hasFlag = false;
            this.storeID = storeID;
            this.store = store;
            this.employee = employee;
            this.fileID = fileID;
        }

        /// <summary>
        /// The Order values fix the member order in the serialized output; renaming or renumbering
        /// these members changes that output.
        /// </summary>
        [DataMember(Order = 0)]
        public string activityName
        {
            get;
            set;
        }

        [DataMember(Order = 1)]
        public int employeeID
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public TimeSpan end
        {
            get;
            set;
        }

        [DataMember(Order = 3)]
        public bool hasFlag
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string name
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public string schFlag
        {
            get;
            set;
        }

        [DataMember(Order = 6)]
        public TimeSpan start
        {
            get;
            set;
        }

        [DataMember(Order = 7)]
        public int storeID
        {
            get;
            set;
        }

        [DataMember(Order = 8)]
        public string store
        {
            get;
            set;
        }

        [DataMember(Order = 9)]
        public string employee
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike the other IDs, so it can hold null as well as the -1 default.
        /// </summary>
        [DataMember(Order = 10)]
        public int? fileID
        {
            get;
            set;
        }

        /// <summary>
        /// The PascalCase properties from here on carry no attribute and share storage with the
        /// members above, so setting either name changes the same value.
        /// </summary>
        public int EmployeeID
        {
            get
            {
                return this.employeeID;
            }

            set
            {
                this.employeeID = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public TimeSpan Start
        {
            get
            {
                return this.start;
            }

            set
            {
                this.start = value;
            }
        }

        public TimeSpan End
        {
            get
            {
                return this.end;
            }

            set
            {
                this.end = value;
            }
        }

        public string SchFlag
        {
            get
            {
                return this.schFlag;
            }

            set
            {
                this.schFlag = value;
            }
        }

        public string ActivityName
        {
            get
            {
                return this.activityName;
            }

            set
            {
                this.activityName = value;
            }
        }

        public bool HasFlag
        {
            get
            {
                return this.hasFlag;
            }

            set
            {
                this.hasFlag = value;
            }
        }

        public int StoreID
        {
            get
            {
                return this.storeID;
            }

            set
            {
                this.storeID = value;
            }
        }

        public string Store
        {
            get
            {
                return this.store;
            }

            set
            {
                this.store = value;
            }
        }

        public string Employee
        {
            get
            {
                return this.employee;
            }

            set
            {
                this.employee = value;
            }
        }

        public int? FileID
        {
            get
            {
                return this.fileID;
            }

            set
            {
                this.fileID = value;
            }
        }

        /// <summary>
        /// Orders by Start alone. With starts of 09:00 and 10:30 it returns -1, and 1 when the two
        /// are reversed. Equal starts return 0 even when employee or store differ, so an unstable
        /// sort such as List.Sort may place same-start entries in any order. The argument is cast
        /// directly, so an object of another type raises InvalidCastException.
        /// </summary>
        public int CompareTo(object atAGlanceSchedule)
        {
            return this.Compare(this, atAGlanceSchedule);
        }

        private int Compare(object a, object b)
        {
            AtAGlanceManagementSchedule first = (AtAGlanceManagementSchedule)a;
            AtAGlanceManagementSchedule second = (AtAGlanceManagementSchedule)b;

            if (first.Start > second.Start)
                return 1;

            if (first.Start < second.start)
                return -1;

            return 0;
        }
    }
}
