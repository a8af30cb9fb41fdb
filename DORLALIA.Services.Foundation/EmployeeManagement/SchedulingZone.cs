/*
 * Names a scheduling zone by a department ID and a display name, each kept in a private field
 * behind a get/set property.
 */
namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class SchedulingZone
    {
        /// <summary>
        /// Starts with DepartmentID -1 for "not set" and Name null, so readers must handle a
        /// missing name.
        /// </summary>
        public SchedulingZone()
        {
            this.departmentID = -1;
            this.name = null;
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

        private string name;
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
    }
}
