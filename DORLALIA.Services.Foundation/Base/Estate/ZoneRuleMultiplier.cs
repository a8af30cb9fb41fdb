/*
 * Holds the multipliers for one employee status: a base multiplier and an optional holiday
 * multiplier. It also has a Clone method that copies all three fields into a new instance. The
 * default constructor gives status 0, multiplier 1 and no holiday multiplier. The three-argument
 * constructor always stores a holiday value, because its parameter is not nullable.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class to hold ZoneRuleMultiplier
    /// </summary>
    [TypeScriptInterface]
    public class ZoneRuleMultiplier
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ZoneRuleMultiplier()
        {
            this.employeeStatusID = 0;
            // 1 leaves any amount it multiplies unchanged; for example, 8 hours stay 8 under a
            // default instance.
            this.multiplier = 1;
            this.holidayMultiplier = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="employeeStatusID"></param>
        /// <param name="multiplier"></param>
        /// <param name="holidayMultiplier"></param>
        public ZoneRuleMultiplier(byte employeeStatusID, double multiplier, double holidayMultiplier)
        {
            this.employeeStatusID = employeeStatusID;
            this.multiplier = multiplier;
            this.holidayMultiplier = holidayMultiplier;
        }

        #region public methods

        /// <summary>
        /// Clone a ZoneRuleMultiplier
        /// </summary>
        /// <returns></returns>
        public ZoneRuleMultiplier Clone()
        {
            // Builds a new instance through the parameterless constructor and then overwrites
            // every field. The initializer can set the private fields because it runs inside the
            // class. All three fields are value types, so the copy shares no state with this
            // instance.
            return new ZoneRuleMultiplier
            {
                employeeStatusID = this.employeeStatusID,
                multiplier = this.multiplier,
                holidayMultiplier = this.holidayMultiplier
            };
        }

        #endregion

        private byte employeeStatusID;
        /// <summary>
        /// EmployeeStatusID
        /// </summary>
        public byte EmployeeStatusID
        {
            get
            {
                return employeeStatusID;
            }
            set
            {
                employeeStatusID = value;
            }
        }

        private double multiplier;
        /// <summary>
        /// Multiplier
        /// </summary>
        public double Multiplier
        {
            get
            {
                return multiplier;
            }
            set
            {
                multiplier = value;
            }
        }

        private double? holidayMultiplier;
        /// <summary>
        /// HolidayMultiplier
        /// </summary>
        public double? HolidayMultiplier
        {
            get
            {
                return holidayMultiplier;
            }
            set
            {
                holidayMultiplier = value;
            }
        }
    }
}
