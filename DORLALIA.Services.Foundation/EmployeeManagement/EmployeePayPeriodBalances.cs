/*
 * Gathers one employee's pay-period figures: nullable balances for vacation, sick, floater, time
 * off in lieu and ten numbered extra banks, plus lists of scheduled and approved hours. Each hours
 * entry is an EmployeeHours that names a bank field, a date and a minute count. Every value sits
 * in a private field behind a plain get/set property, with no checks or derived totals, so any sum
 * or conversion happens in the code that fills or reads the object.
 */
using System;
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    [T4TS.TypeScriptInterface]
    public class EmployeePayPeriodBalances
    {
        private int employeeID;
        /// <summary>
        /// Balances are double?, so a missing figure (null) stays distinct from a balance of 0. Use
        /// HasValue or ?? before doing arithmetic, because lifted operators turn 8.5 + null into
        /// null.
        /// </summary>
        private double? vacationBalance;
        private double? sickBalance;
        private double? floaterBalance;
        private double? timeOffInLieuBalance;
        /// <summary>
        /// The ten extra banks have no names of their own here; each is a numbered nullable slot
        /// that behaves like the balances above.
        /// </summary>
        private double? extraBank1Balance;
        private double? extraBank2Balance;
        private double? extraBank3Balance;
        private double? extraBank4Balance;
        private double? extraBank5Balance;
        private double? extraBank6Balance;
        private double? extraBank7Balance;
        private double? extraBank8Balance;
        private double? extraBank9Balance;
        private double? extraBank10Balance;
        /// <summary>
        /// Both hour lists are created empty in the constructor, so a new instance never returns
        /// null from them unless a setter later assigns null.
        /// </summary>
        private List<EmployeeHours> scheduledHours;
        private List<EmployeeHours> approvedHours;

        /// <summary>
        /// Sets EmployeeID to -1 as the "no employee" value and sets every balance to null
        /// explicitly, which matches the C# default for nullable fields; only the two lists need
        /// real initialization.
        /// </summary>
        public EmployeePayPeriodBalances()
        {
            this.employeeID = -1;
            this.vacationBalance = null;
            this.sickBalance = null;
            this.floaterBalance = null;
            this.timeOffInLieuBalance = null;
            this.extraBank1Balance = null;
            this.extraBank2Balance = null;
            this.extraBank3Balance = null;
            this.extraBank4Balance = null;
            this.extraBank5Balance = null;
            this.extraBank6Balance = null;
            this.extraBank7Balance = null;
            this.extraBank8Balance = null;
            this.extraBank9Balance = null;
            this.extraBank10Balance = null;
            // Without these two lines, a caller running ScheduledHours.Add on a fresh object would
            // throw NullReferenceException.
            this.scheduledHours = new List<EmployeeHours>();
            this.approvedHours = new List<EmployeeHours>();
        }

        #region Public properties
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

        public double? VacationBalance
        {
            get
            {
                return this.vacationBalance;
            }

            set
            {
                this.vacationBalance = value;
            }
        }

        public double? SickBalance
        {
            get
            {
                return this.sickBalance;
            }

            set
            {
                this.sickBalance = value;
            }
        }

        public double? FloaterBalance
        {
            get
            {
                return this.floaterBalance;
            }

            set
            {
                this.floaterBalance = value;
            }
        }
        
        public double? TimeOffInLieuBalance
        {
            get
            {
                return this.timeOffInLieuBalance;
            }

            set
            {
                this.timeOffInLieuBalance = value;
            }
        }
        
        public double? ExtraBank1Balance
        {
            get
            {
                return this.extraBank1Balance;
            }

            set
            {
                this.extraBank1Balance = value;
            }
        }
        
        public double? ExtraBank2Balance
        {
            get
            {
                return this.extraBank2Balance;
            }

            set
            {
                this.extraBank2Balance = value;
            }
        }
        
        public double? ExtraBank3Balance
        {
            get
            {
                return this.extraBank3Balance;
            }

            set
            {
                this.extraBank3Balance = value;
            }
        }
        
        public double? ExtraBank4Balance
        {
            get
            {
                return this.extraBank4Balance;
            }

            set
            {
                this.extraBank4Balance = value;
            }
        }
        
        public double? ExtraBank5Balance
        {
            get
            {
                return this.extraBank5Balance;
            }

            set
            {
                this.extraBank5Balance = value;
            }
        }
        
        public double? ExtraBank6Balance
        {
            get
            {
                return this.extraBank6Balance;
            }

            set
            {
                this.extraBank6Balance = value;
            }
        }
        
        public double? ExtraBank7Balance
        {
            get
            {
                return this.extraBank7Balance;
            }

            set
            {
                this.extraBank7Balance = value;
            }
        }
        
        public double? ExtraBank8Balance
        {
            get
            {
                return this.extraBank8Balance;
            }

            set
            {
                this.extraBank8Balance = value;
            }
        }
        
        public double? ExtraBank9Balance
        {
            get
            {
                return this.extraBank9Balance;
            }

            set
            {
                this.extraBank9Balance = value;
            }
        }
        
        public double? ExtraBank10Balance
        {
            get
            {
                return this.extraBank10Balance;
            }

            set
            {
                this.extraBank10Balance = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the list reference, so the object then shares that list with the
        /// caller instead of holding its own.
        /// </summary>
        public List<EmployeeHours> ScheduledHours
        {
            get
            {
                return this.scheduledHours;
            }

            set
            {
                this.scheduledHours = value;
            }
        }
        
        /// <summary>
        /// Kept separate from ScheduledHours, and nothing here relates the two lists, so an
        /// approved entry need not match a scheduled one.
        /// </summary>
        public List<EmployeeHours> ApprovedHours
        {
            get
            {
                return this.approvedHours;
            }

            set
            {
                this.approvedHours = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one entry of hours against a bank field on a date, in whole minutes as an int, so 7.5
    /// hours is stored as 450.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class EmployeeHours
    {
        private int hoursBankFieldID;
        private DateTime date;
        private int minutes;

        /// <summary>
        /// Uses -1 for no bank field and DateTime.MinValue for no date; Minutes starts at 0, so an
        /// untouched entry adds nothing when summed.
        /// </summary>
        public EmployeeHours()
        {
            this.hoursBankFieldID = -1;
            this.date = DateTime.MinValue;
            this.minutes = 0;
        }

        public int HoursBankFieldID
        {
            get
            {
                return this.hoursBankFieldID;
            }

            set
            {
                this.hoursBankFieldID = value;
            }
        }
        
        public DateTime Date
        {
            get
            {
                return this.date;
            }

            set
            {
                this.date = value;
            }
        }

        /// <summary>
        /// Not range-checked, so negative minutes are accepted as given.
        /// </summary>
        public int Minutes
        {
            get
            {
                return this.minutes;
            }

            set
            {
                this.minutes = value;
            }
        }
    }
}
