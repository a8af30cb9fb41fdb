/*
 * Describes one standard week of activities: a week number, a Max value with an IsMaxPercent flag
 * beside it, and separate lists of selling and non-selling activity items. The TypeScriptInterface
 * attribute marks it for T4TS, which generates a matching TypeScript interface, so renaming or
 * retyping a property also changes that client-side shape.
 */
using System.Collections.Generic;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [TypeScriptInterface]
    public class ActivityStandardWeek
    {
        #region Fields (5)

        private bool isMaxPercent;
        /// <summary>
        /// A byte, so week numbers range from 0 to 255; 0 is the default.
        /// </summary>
        private byte week;
        private List<SellingActivityItem> sellingActivities;

        private List<NonSellingActivityItem> nonSellingActivities;

        private short max;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Both lists start empty rather than null, so callers can Add at once. The setters still
        /// accept null, which would undo that.
        /// </summary>
        public ActivityStandardWeek()
        {
            this.isMaxPercent = false;
            this.week = 0;
            this.Max = 0;
            this.sellingActivities = new List<SellingActivityItem>();
            this.NonSellingActivities = new List<NonSellingActivityItem>();
        }

        #endregion Constructors

        #region Properties (5)

        public bool IsMaxPercent
        {
            get { return this.isMaxPercent; }
            set { this.isMaxPercent = value; }
        }

        public byte Week
        {
            get { return this.week; }
            set { this.week = value; }
        }

        public List<SellingActivityItem> SellingActivities
        {
            get { return this.sellingActivities; }
            set { this.sellingActivities = value; }
        }

        public List<NonSellingActivityItem> NonSellingActivities
        {
            get { return this.nonSellingActivities; }  
            set { this.nonSellingActivities = value; }
        }

        public short Max
        {
            get { return this.max; }
            set { this.max = value; }
        }

        #endregion Properties
    }
}
