/*
 * Carries one peer's shift for a store, keyed by employee number, with start and end kept as
 * strings. It uses the same member layout as AtAGlanceManagementSchedule but defines no sort
 * order. The lowercase auto-properties carry [DataMember] with Order values 0 to 10, so the
 * DataContract serializer writes only those; the PascalCase properties read and write the same
 * storage and are not serialized separately. Because start and end are text, no time parsing or
 * comparison happens here.
 */
using System.Runtime.Serialization;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    [DataContract]
    public class SchedulingPeerSchedule
    {
        /// <summary>
        /// Leaves start and end null rather than empty, while employeeNumber, name, schFlag and
        /// activityName become empty strings, so readers must handle null times on a default
        /// instance. StoreID and fileID use -1 for "not set", and store and employee stay null.
        /// </summary>
        public SchedulingPeerSchedule()
        {
            this.employeeNumber = "";
            this.name = string.Empty;
            this.start = null;
            this.end = null;
            this.schFlag = string.Empty;
            this.activityName = string.Empty;
            this.hasFlag = false;
            this.storeID = -1;
            this.store = null;
            this.employee = null;
            this.fileID = -1;
        }

        /// <summary>
        /// Copies the arguments as given, with no check that start comes before end; the flags
        /// start cleared, and fileID is -1 when omitted.
        /// </summary>
        public SchedulingPeerSchedule(string employeeNumber, string name, string start, string end, int storeID, string store, string employee, int fileID = -1)
        {
            this.employeeNumber = employeeNumber;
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
        public string employeeNumber
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string end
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

        /// <summary>
        /// Because this is a string, "09:00" and "9:00" are different values, and in ordinal string
        /// order "10:00" sorts before "9:00", so callers own both the format and any time ordering.
        /// </summary>
        [DataMember(Order = 6)]
        public string start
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
        /// Nullable, so it can hold null as well as the -1 default.
        /// </summary>
        [DataMember(Order = 10)]
        public int? fileID
        {
            get;
            set;
        }

        /// <summary>
        /// These PascalCase wrappers carry no attribute and share storage with the members above,
        /// so changing either name changes the same value.
        /// </summary>
        public string EmployeeNumber
        {
            get
            {
                return this.employeeNumber;
            }

            set
            {
                this.employeeNumber = value;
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

        public string Start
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

        public string End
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
    }
}
