/*
 * Holds one employee's record as a bindable object. Each field sits behind a property, and most
 * setters skip an unchanged value and otherwise raise PropertyChanged with the property's name
 * through OnPropertyChanged. FirstName and LastName also rebuild the cached full name and announce
 * FullName. BeginEdit snapshots part of the state into a private backup Employee through
 * CopyAllPropertiesToMe, CancelEdit copies that snapshot back and drops it, and EndEdit just drops
 * it, so a cancel restores something only after a BeginEdit. GetEmployeeStatusForDate combines the
 * change history with the current status to give the status in force on a given date.
 */
using DORLALIA.Services.Foundation.Administration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using T4TS;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{

    /// <summary>
    /// Marked for T4TS to emit a matching TypeScript interface; members carrying
    /// TypeScriptMember(Ignore = true) below are left out of it.
    /// </summary>
    [TypeScriptInterface]
    public class Employee : INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// The constructor starts this at -1, and CopyAllPropertiesToMe never copies it, so
        /// BeginEdit and CancelEdit leave the ID as it is.
        /// </summary>
        private int employeeID;
        private string employeeNumber;
        private string fullEmployeeNumber;
        private int storeID;
        private string firstName;
        private string lastName;
        /// <summary>
        /// Cached first-plus-last text, rewritten by the FirstName and LastName setters; it stays
        /// null after construction until one of those setters stores a new value.
        /// </summary>
        private string fullName;
        private byte securityLevel;
        private string jobTitle;
        private string extraField1;
        private System.Nullable<bool> keyStaff;
        private System.DateTime startDate;
        private System.Nullable<System.DateTime> leavingDate;
        private System.Nullable<double> payRate;
        private System.Nullable<double> daysInYear;
        private System.Nullable<double> hoursInDay;
        private System.Nullable<double> daysInWeek;
        private System.Nullable<double> overtimeRate;
        private byte payTypeID;
        private System.Nullable<double> minimumHours;
        private System.Nullable<double> maximumHours;
        private System.Nullable<bool> statEligible;
        private string address;
        private string city;
        private string province;
        private string postCode;
        private string homePhone;
        private string cellPhone;
        private string otherPhone;
        private string emailAddress;
        private System.Nullable<bool> smsEnabled;
        private System.Nullable<bool> overtimeEligible;
        private bool commissionEligible;
        private System.Nullable<int> departmentID;
        private byte bucket;
        /// <summary>
        /// The constructor starts these three as empty lists; their setters replace the reference
        /// without raising PropertyChanged, and adding items raises nothing here either.
        /// </summary>
        private List<StaffGroup> staffGroups;
        private List<EmployeeAvailability> employeeAvailabilities;
        private List<EmployeeHistoryItem> employeeHistory;

        private System.Nullable<double> contractHoursOpeningBalance;
        private System.Nullable<double> monthlyContractHours;
        private byte employeeStatusID;
        private System.Nullable<int> commissionID;
        private double personalPercent;
        private double teamPercent;
        private bool selfServiceEnabled;
        private bool shiftExchangeEnabled;

        /// <summary>
        /// Snapshot taken by BeginEdit; it is non-null only between BeginEdit and the next EndEdit
        /// or CancelEdit, and CancelEdit restores from it only while it is set.
        /// </summary>
        private Employee backupEmployee = null;
        private bool unSaved;

        private List<ActualHours> actualHours;
        private List<EmployeeWages> wages;
        private string preferredName;
        private System.Nullable<bool> extraCheckBox1;
        private System.Nullable<double> extraField2;
        private EmployeeContract employeeContract;
        private System.Nullable<bool> availabilityOvertimeEligible;
        private System.Nullable<bool> premiumEligible;
        private System.Nullable<double> maxShiftLength;
        private System.Nullable<int> maxShiftPerWeek;
        private System.Nullable<bool> termWithPay;
        private System.Nullable<bool> mealWaiver;
        private System.Nullable<bool> toilEligible;
        private System.Nullable<bool> lmealEligible;
        private string extraField3;
        private System.Nullable<double> hoursCap;
        private System.Nullable<double> weeklyContractHours;
        private string alternateEmployeeNumber;
        private string upnName;
        /// <summary>
        /// The constructor does not set this, so it stays null until assigned; it is also left out
        /// of XML serialization and the edit snapshot.
        /// </summary>
        private List<Tuple<DateTime, DateTime, int>> borrowedPeriods;
        private System.Nullable<System.DateTime> borrowedStartDate;
        private System.Nullable<System.DateTime> borrowedEndDate;
        private List<ReconcileDates> reconcileDates;
        private List<int> secondaryDepartmentIDs;
        private int? primaryDepartmentID;
        private string primaryDepartmentName;
        /// <summary>
        /// The constructor sets this to null, unlike most other lists here, so readers must check
        /// for null before iterating.
        /// </summary>
        private List<BorrowedPeriod> loanPeriods;
        private int? fileID;
        private bool isSSO;

        /// <summary>
        /// The setter skips equal values but, unlike most setters here, raises no PropertyChanged,
        /// so bound views are not told when the ID is assigned.
        /// </summary>
        public int EmployeeID
        {
            get
            {
                return this.employeeID;
            }
            set
            {
                if (this.employeeID == value)
                {
                    return;
                }
                this.employeeID = value;
            }
        }

        public string EmployeeNumber
        {
            get
            {
                return this.employeeNumber;
            }
            set
            {
                // Compares through the getter, which returns the same field; string == compares
                // text, so assigning an equal but distinct string instance raises nothing.
                if (EmployeeNumber == value)
                {
                    return;
                }
                this.employeeNumber = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Stored separately from EmployeeNumber; setting one does not change the other.
        /// </summary>
        public string FullEmployeeNumber
        {
            get
            {
                return this.fullEmployeeNumber;
            }
            set
            {
                if (FullEmployeeNumber == value)
                {
                    return;
                }
                this.fullEmployeeNumber = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike EmployeeID, this setter raises PropertyChanged; a new object starts at -1.
        /// </summary>
        public int StoreID
        {
            get
            {
                return this.storeID;
            }
            set
            {
                if (this.storeID == value)
                {
                    return;
                }
                this.storeID = value;
                OnPropertyChanged();
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                if (firstName == value)
                {
                    return;
                }
                // Rebuilds the cache by plain concatenation, where a null half counts as empty.
                // First name "A" with a null last name gives "A ", and two nulls give " ".
                this.firstName = value;
                this.fullName = firstName + " " + lastName;
                OnPropertyChanged();
                // Raised after the FirstName event, so a FullName listener already sees the new
                // first name combined with the current last name.
                OnPropertyChanged(nameof(FullName));
            }
        }

        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                if (this.lastName == value)
                {
                    return;
                }
                this.lastName = value;
                // Same rebuild as in FirstName, using the stored first name and the new last name.
                this.fullName = firstName + " " + lastName;
                OnPropertyChanged();
                OnPropertyChanged(nameof(FullName));
            }
        }

        public byte SecurityLevel
        {
            get
            {
                return this.securityLevel;
            }
            set
            {
                if (this.securityLevel == value)
                {
                    return;
                }
                this.securityLevel = value;
                OnPropertyChanged();
            }
        }

        public string JobTitle
        {
            get
            {
                return this.jobTitle;
            }
            set
            {
                // String equality is by value, and null == null is true, so assigning null over
                // null returns early.
                if ((this.jobTitle == value))
                {
                    return;
                }
                this.jobTitle = value;
                OnPropertyChanged();
            }
        }

        public string ExtraField1
        {
            get
            {
                return this.extraField1;
            }
            set
            {
                if ((this.extraField1 == value))
                {
                    return;
                }
                this.extraField1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Three-state flag: null and false are distinct to the equality check, so switching
        /// between them raises PropertyChanged.
        /// </summary>
        public System.Nullable<bool> KeyStaff
        {
            get
            {
                return this.keyStaff;
            }
            set
            {
                if ((this.keyStaff == value))
                {
                    return;
                }
                this.keyStaff = value;
                OnPropertyChanged();
            }
        }

        public System.DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                // DateTime == compares only ticks, so the Kind test is what lets a value with the
                // same clock time but a different Kind be stored and announced. An example is a
                // Utc value replacing the constructor's Local DateTime.Today.
                if (this.startDate == value && this.startDate.Kind == value.Kind)
                {
                    return;
                }
                this.startDate = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<System.DateTime> LeavingDate
        {
            get
            {
                return this.leavingDate;
            }
            set
            {
                // Lifted equality is false when only one side is null, so going from null to a
                // date, or back, always raises; clearing an already null date returns early.
                if ((this.leavingDate == value) || (value == null && this.leavingDate == null))
                {
                    return;
                }
                this.leavingDate = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> PayRate
        {
            get
            {
                return this.payRate;
            }
            set
            {
                // Lifted double equality: null against a number is unequal, and NaN never equals
                // itself, so assigning NaN raises every time, even when NaN is already stored.
                if ((this.payRate == value))
                {
                    return;
                }
                this.payRate = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> DaysInYear
        {
            get
            {
                return this.daysInYear;
            }
            set
            {
                if ((this.daysInYear == value))
                {
                    return;
                }

                this.daysInYear = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> HoursInDay
        {
            get
            {
                return this.hoursInDay;
            }
            set
            {
                if ((this.hoursInDay == value))
                {
                    return;
                }
                this.hoursInDay = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> DaysInWeek
        {
            get
            {
                return this.daysInWeek;
            }
            set
            {
                if ((this.daysInWeek == value))
                {
                    return;
                }
                this.daysInWeek = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> OvertimeRate
        {
            get
            {
                return this.overtimeRate;
            }
            set
            {
                if ((this.overtimeRate == value))
                {
                    return;
                }
                this.overtimeRate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No equality check, so every assignment raises PropertyChanged, including
        /// CopyAllPropertiesToMe writing back an unchanged value during CancelEdit.
        /// </summary>
        public byte PayTypeID
        {
            get
            {
                return this.payTypeID;
            }
            set
            {
                this.payTypeID = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> MinimumHours
        {
            get
            {
                return this.minimumHours;
            }
            set
            {
                if ((this.minimumHours == value))
                {
                    return;
                }
                this.minimumHours = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> MaximumHours
        {
            get
            {
                return this.maximumHours;
            }
            set
            {
                if ((this.maximumHours == value))
                {
                    return;
                }
                this.maximumHours = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> StatEligible
        {
            get
            {
                return this.statEligible;
            }
            set
            {
                if ((this.statEligible == value))
                {
                    return;
                }
                this.statEligible = value;
                OnPropertyChanged();
            }
        }

        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                if ((this.address == value))
                {
                    return;
                }
                this.address = value;
                OnPropertyChanged();
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                if ((this.city == value))
                {
                    return;
                }
                this.city = value;
                OnPropertyChanged();
            }
        }

        public string Province
        {
            get
            {
                return this.province;
            }
            set
            {
                if ((this.province == value))
                {
                    return;
                }
                this.province = value;
                OnPropertyChanged();
            }
        }

        public string PostCode
        {
            get
            {
                return this.postCode;
            }
            set
            {
                if ((this.postCode == value))
                {
                    return;
                }
                this.postCode = value;
                OnPropertyChanged();
            }
        }

        public string HomePhone
        {
            get
            {
                return this.homePhone;
            }
            set
            {
                if ((this.homePhone == value))
                {
                    return;
                }
                this.homePhone = value;
                OnPropertyChanged();
            }
        }

        public string CellPhone
        {
            get
            {
                return this.cellPhone;
            }
            set
            {
                if ((this.cellPhone == value))
                {
                    return;
                }
                this.cellPhone = value;
                OnPropertyChanged();
            }
        }

        public string OtherPhone
        {
            get
            {
                return this.otherPhone;
            }
            set
            {
                if ((this.otherPhone == value))
                {
                    return;
                }
                this.otherPhone = value;
                OnPropertyChanged();
            }
        }

        public string EmailAddress
        {
            get
            {
                return this.emailAddress;
            }
            set
            {
                if ((this.emailAddress == value))
                {
                    return;
                }
                this.emailAddress = value;
                OnPropertyChanged();
            }

        }

        public System.Nullable<bool> SmsEnabled
        {
            get
            {
                return this.smsEnabled;
            }
            set
            {
                if ((this.smsEnabled == value))
                {
                    return;
                }
                this.smsEnabled = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> OvertimeEligible
        {
            get
            {
                return this.overtimeEligible;
            }
            set
            {
                if ((this.overtimeEligible == value))
                {
                    return;
                }
                this.overtimeEligible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Kept apart from PrimaryDepartmentID and SecondaryDepartmentIDs; nothing here keeps them
        /// in step. Only this one is in the edit snapshot.
        /// </summary>
        public System.Nullable<int> DepartmentID
        {
            get
            {
                return this.departmentID;
            }
            set
            {
                if ((this.departmentID == value))
                {
                    return;
                }
                this.departmentID = value;
                OnPropertyChanged();
            }

        }

        public System.Nullable<double> ContractHoursOpeningBalance
        {
            get
            {
                return this.contractHoursOpeningBalance;
            }
            set
            {
                if ((this.contractHoursOpeningBalance == value))
                {
                    return;
                }
                this.contractHoursOpeningBalance = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> MonthlyContractHours
        {
            get
            {
                return this.monthlyContractHours;
            }
            set
            {
                if ((this.monthlyContractHours == value))
                {
                    return;
                }
                this.monthlyContractHours = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Current status: GetEmployeeStatusForDate returns it for dates on or after the last
        /// history change, and for every date when there is no history.
        /// </summary>
        public byte EmployeeStatusID
        {
            get
            {
                return this.employeeStatusID;
            }
            set
            {
                if ((this.employeeStatusID == value))
                {
                    return;
                }
                this.employeeStatusID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Neither Bucket nor BucketName raises PropertyChanged or is in the edit snapshot, so a
        /// cancelled edit keeps a new bucket.
        /// </summary>
        public byte Bucket
        {
            get { return this.bucket; }
            set { this.bucket = value; }
        }

        public string BucketName { get; set; }

        /// <summary>
        /// CommissionID, PersonalPercent and TeamPercent all raise on change, but
        /// CopyAllPropertiesToMe leaves them out, so CancelEdit does not undo edits to them.
        /// </summary>
        public System.Nullable<int> CommissionID
        {
            get
            {
                return this.commissionID;
            }

            set
            {
                if (this.commissionID != value)
                {
                    this.commissionID = value;
                    OnPropertyChanged();
                }
            }
        }

        public double PersonalPercent
        {
            get
            {
                return this.personalPercent;
            }

            set
            {
                // For a plain double, NaN != NaN is true, so reassigning NaN raises again; any
                // other equal value is skipped.
                if (personalPercent != value)
                {
                    this.personalPercent = value;

                    OnPropertyChanged();
                }
            }
        }

        public double TeamPercent
        {
            get
            {
                return this.teamPercent;
            }

            set
            {
                if (teamPercent != value)
                {
                    this.teamPercent = value;

                    OnPropertyChanged();
                }
            }

        }

        /// <summary>
        /// The setter swaps the reference without notifying. The edit snapshot holds a new list of
        /// the same StaffGroup objects, so edits made inside a group object are not undone by
        /// CancelEdit.
        /// </summary>
        public List<StaffGroup> StaffGroups
        {
            get
            {
                return this.staffGroups;
            }
            set
            {
                this.staffGroups = value;
            }
        }

        /// <summary>
        /// The edit snapshot rebuilds each item from the properties CopyAllPropertiesToMe lists, so
        /// in-place edits to those properties are undone by CancelEdit, unlike StaffGroups items.
        /// </summary>
        public List<EmployeeAvailability> EmployeeAvailabilities
        {
            get
            {
                return this.employeeAvailabilities;
            }
            set
            {
                this.employeeAvailabilities = value;
            }
        }
        /// <summary>
        /// Read by GetEmployeeStatusForDate, which treats null the same as an empty list. It is not
        /// in the edit snapshot.
        /// </summary>
        public List<EmployeeHistoryItem> EmployeeHistory
        {
            get
            {
                return this.employeeHistory;
            }
            set
            {
                this.employeeHistory = value;
            }
        }

        public bool UnSaved
        {
            get
            {
                return this.unSaved;
            }
            set
            {
                this.unSaved = value;
            }
        }

        /// <summary>
        /// Starts true in the constructor, and CancelEdit restores it through this setter, so the
        /// restore raises PropertyChanged when the value differs.
        /// </summary>
        public bool CommissionEligible
        {
            get
            {
                return this.commissionEligible;
            }
            set
            {
                if (this.commissionEligible != value)
                {
                    this.commissionEligible = value;
                    OnPropertyChanged();
                }
            }
        }

        public List<ActualHours> ActualHours
        {
            get
            {
                return this.actualHours;
            }
            set
            {
                this.actualHours = value;
            }
        }

        public List<EmployeeWages> Wages
        {
            get
            {
                return this.wages;
            }
            set
            {
                this.wages = value;
            }
        }

        /// <summary>
        /// Writes the cache directly without an event; the next FirstName or LastName change
        /// overwrites it. CopyAllPropertiesToMe never assigns it, so it is rebuilt only when a name
        /// setter actually stores a new value.
        /// </summary>
        public string FullName
        {
            get
            {
                return this.fullName;
            }
            set
            {
                this.fullName = value;
            }
        }

        /// <summary>
        /// Raises on change but is not in the edit snapshot, so CancelEdit does not undo it.
        /// </summary>
        public bool SelfServiceEnabled
        {
            get
            {
                return this.selfServiceEnabled;
            }
            set
            {
                if (this.selfServiceEnabled != value)
                {
                    this.selfServiceEnabled = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Also read by BorrowedEmployeeFirstName, which raises no change event of its own when
        /// this value changes.
        /// </summary>
        public string PreferredName
        {
            get
            {
                return this.preferredName;
            }
            set
            {
                if ((this.preferredName == value))
                {
                    return;
                }
                this.preferredName = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> ExtraCheckBox1
        {
            get
            {
                return this.extraCheckBox1;
            }
            set
            {
                if ((this.extraCheckBox1 == value))
                {
                    return;
                }
                this.extraCheckBox1 = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> ExtraField2
        {
            get
            {
                return this.extraField2;
            }
            set
            {
                if ((this.extraField2 == value))
                {
                    return;
                }
                this.extraField2 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Getter only. It falls back to firstName when preferredName is null or empty: a preferred
        /// name of "B" with a first name of "A" gives "B", and a preferred name of "" gives "A".
        /// </summary>
        [TypeScriptMember(Ignore = true)]
        public string BorrowedEmployeeFirstName
        {
            get
            {
                if (string.IsNullOrEmpty(this.preferredName))
                {
                    return this.firstName;
                }
                return this.preferredName;
            }
        }

        /// <summary>
        /// No event. The snapshot shares this same contract object, so CancelEdit restores the
        /// reference but not changes made inside the contract.
        /// </summary>
        public EmployeeContract EmployeeContract
        {
            get
            {
                return this.employeeContract;
            }
            set
            {
                this.employeeContract = value;
            }
        }

        /// <summary>
        /// This setter and the next three (PremiumEligible, TermWithPay, MealWaiver) have no
        /// equality check and raise on every assignment. The snapshot copies their fields directly,
        /// so restoring them on CancelEdit raises nothing.
        /// </summary>
        public System.Nullable<bool> AvailabilityOvertimeEligible
        {
            get
            {
                return this.availabilityOvertimeEligible;
            }
            set
            {
                this.availabilityOvertimeEligible = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> PremiumEligible
        {
            get
            {
                return this.premiumEligible;
            }
            set
            {
                this.premiumEligible = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> TermWithPay
        {
            get
            {
                return this.termWithPay;
            }
            set
            {
                this.termWithPay = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> MealWaiver
        {
            get
            {
                return this.mealWaiver;
            }
            set
            {
                this.mealWaiver = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// XmlSerializer skips this property. Tuple has no parameterless constructor, which
        /// XmlSerializer needs to rebuild items, and the tuple list is also left out of the
        /// TypeScript interface.
        /// </summary>
        [TypeScriptMember(Ignore = true)]
        [XmlIgnore]
        public List<Tuple<DateTime, DateTime, int>> BorrowedPeriods
        {
            set
            {
                this.borrowedPeriods = value;
            }

            get
            {
                return this.borrowedPeriods;
            }
        }

        /// <summary>
        /// Both shift limits raise on every assignment. Nothing here checks their values against
        /// each other or against HoursCap.
        /// </summary>
        public System.Nullable<double> MaxShiftLength
        {
            get
            {
                return this.maxShiftLength;
            }
            set
            {
                this.maxShiftLength = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<int> MaxShiftPerWeek
        {
            get
            {
                return this.maxShiftPerWeek;
            }
            set
            {
                this.maxShiftPerWeek = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises no notification and is not part of the edit snapshot, so bindings and CancelEdit
        /// both ignore changes to it.
        /// </summary>
        public bool ShiftExchangeEnabled
        {
            get
            {
                return this.shiftExchangeEnabled;
            }
            set
            {
                this.shiftExchangeEnabled = value;
            }
        }

        /// <summary>
        /// This setter checks equality and raises, but CopyAllPropertiesToMe writes the field
        /// directly, so a CancelEdit that restores it raises no event.
        /// </summary>
        public System.Nullable<bool> TOILEligible
        {
            get
            {
                return this.toilEligible;
            }
            set
            {
                if ((this.toilEligible == value))
                {
                    return;
                }
                this.toilEligible = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<bool> LMEALEligible
        {
            get
            {
                return this.lmealEligible;
            }
            set
            {
                if ((this.lmealEligible == value))
                {
                    return;
                }
                this.lmealEligible = value;
                OnPropertyChanged();
            }
        }

        public string ExtraField3
        {
            get
            {
                return this.extraField3;
            }
            set
            {
                if ((this.extraField3 == value))
                {
                    return;
                }
                this.extraField3 = value;
                OnPropertyChanged();
            }
        }

        public string AlternateEmployeeNumber
        {
            get
            {
                return this.alternateEmployeeNumber;
            }
            set
            {
                if ((this.alternateEmployeeNumber == value))
                {
                    return;
                }
                this.alternateEmployeeNumber = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No range check: negative or NaN values are stored as given, and NaN re-raises on each
        /// assignment because it never equals itself.
        /// </summary>
        public System.Nullable<double> HoursCap
        {
            get
            {
                return this.hoursCap;
            }
            set
            {
                if ((this.hoursCap == value))
                {
                    return;
                }
                this.hoursCap = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<double> WeeklyContractHours
        {
            get
            {
                return this.weeklyContractHours;
            }
            set
            {
                if ((this.weeklyContractHours == value))
                {
                    return;
                }
                this.weeklyContractHours = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both borrowed dates raise on every assignment and start null. Neither is in the edit
        /// snapshot, so CancelEdit keeps their edited values.
        /// </summary>
        public System.Nullable<System.DateTime> BorrowedStartDate
        {
            get
            {
                return this.borrowedStartDate;
            }
            set
            {
                this.borrowedStartDate = value;
                OnPropertyChanged();
            }
        }

        public System.Nullable<System.DateTime> BorrowedEndDate
        {
            get
            {
                return this.borrowedEndDate;
            }
            set
            {
                this.borrowedEndDate = value;
                OnPropertyChanged();
            }
        }

        public List<ReconcileDates> ReconcileDates
        {
            get
            {
                return this.reconcileDates;
            }
            set
            {
                this.reconcileDates = value;
            }
        }

        /// <summary>
        /// Starts as an empty list; the setter replaces the reference without notifying.
        /// </summary>
        public List<int> SecondaryDepartmentIDs
        {
            get
            {
                return this.secondaryDepartmentIDs;
            }
            set
            {
                this.secondaryDepartmentIDs = value;
            }
        }

        /// <summary>
        /// PrimaryDepartmentID and PrimaryDepartmentName raise no events, and setting one does not
        /// update the other or DepartmentID.
        /// </summary>
        public int? PrimaryDepartmentID
        {
            get
            {
                return this.primaryDepartmentID;
            }
            set
            {
                this.primaryDepartmentID = value;
            }
        }

        public string PrimaryDepartmentName
        {
            get
            {
                return this.primaryDepartmentName;
            }
            set
            {
                this.primaryDepartmentName = value;
            }
        }

        public List<BorrowedPeriod> LoanPeriods
        {
            get
            {
                return this.loanPeriods;
            }
            set
            {
                this.loanPeriods = value;
            }
        }

        /// <summary>
        /// Raises on every assignment. The constructor starts it at -1 rather than null, and the
        /// edit snapshot leaves it out.
        /// </summary>
        public int? FileID
        {
            get
            {
                return this.fileID;
            }
            set
            {
                this.fileID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CancelEdit restores this through its field, so the restore raises nothing, even though
        /// this setter always raises.
        /// </summary>
        public bool IsSSO
        {
            get
            {
                return this.isSSO;
            }
            set
            {
                this.isSSO = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No event. The snapshot copies the field directly.
        /// </summary>
        public string UPNName
        {
            get
            {
                return this.upnName;
            }
            set
            {
                this.upnName = value;
            }
        }
        /// <summary>
        /// Assigns fields directly, so construction raises no PropertyChanged and leaves fullName
        /// null rather than " ". Lists start empty except loanPeriods, which is set to null, and
        /// borrowedPeriods, which stays null. overtimeEligible and commissionEligible start true,
        /// while most other flags start false or null.
        /// </summary>
        public Employee()
            : base()
        {
            this.employeeID = -1;
            this.employeeNumber = null;
            this.fullEmployeeNumber = null;
            this.storeID = -1;
            this.firstName = null;
            this.lastName = null;
            this.securityLevel = 0;
            this.jobTitle = null;
            this.extraField1 = null;
            this.keyStaff = false;
            // Local-kind date of construction; through the StartDate setter's Kind check,
            // replacing it with a Utc value of the same ticks still counts as a change.
            this.startDate = DateTime.Today;
            this.leavingDate = null;
            this.payRate = null;
            this.daysInYear = null;
            this.hoursInDay = null;
            this.daysInWeek = null;
            this.overtimeRate = null;
            this.payTypeID = 0;
            this.minimumHours = null;
            this.maximumHours = null;
            this.statEligible = false;
            this.address = null;
            this.city = null;
            this.province = null;
            this.postCode = null;
            this.homePhone = null;
            this.cellPhone = null;
            this.otherPhone = null;
            this.emailAddress = null;
            this.smsEnabled = false;
            this.staffGroups = new List<StaffGroup>();
            this.employeeAvailabilities = new List<EmployeeAvailability>();
            this.employeeHistory = new List<EmployeeHistoryItem>();
            this.backupEmployee = null;
            this.unSaved = false;
            this.overtimeEligible = true;
            this.commissionEligible = true;
            this.departmentID = null;
            this.bucket = 0;
            this.contractHoursOpeningBalance = null;
            this.monthlyContractHours = null;
            // A new employee starts with status 1, and GetEmployeeStatusForDate returns this value
            // when there is no history.
            this.employeeStatusID = 1;
            this.actualHours = new List<ActualHours>();
            this.commissionID = null;
            this.personalPercent = 0;
            this.teamPercent = 0;
            this.wages = new List<EmployeeWages>();
            this.selfServiceEnabled = false;
            this.shiftExchangeEnabled = false;
            this.preferredName = null;
            this.extraCheckBox1 = null;
            this.extraField2 = null;
            this.alternateEmployeeNumber = null;
            this.upnName = null;
            this.employeeContract = null;
            this.availabilityOvertimeEligible = null;
            this.premiumEligible = false;
            this.termWithPay = false;
            this.mealWaiver = null;
            this.maxShiftLength = null;
            this.maxShiftPerWeek = null;
            this.toilEligible = false;
            this.lmealEligible = false;
            this.extraField3 = null;
            this.hoursCap = null;
            this.weeklyContractHours = null;
            this.reconcileDates = new List<ReconcileDates>();
            this.secondaryDepartmentIDs = new List<int>();
            this.primaryDepartmentID = null;
            this.PrimaryDepartmentName = null;
            this.loanPeriods = null;
            this.fileID = -1;
            this.isSSO = false;
        }

        /// <summary>
        /// Returns the status in force on date. Each history item's status covers the dates before
        /// its ChangeDate, back to the previous change, and the current employeeStatusID covers the
        /// dates on or after the last change.
        /// </summary>
        public byte GetEmployeeStatusForDate(DateTime date)
        {
            byte retVal = this.employeeStatusID;

            if (employeeHistory != null && employeeHistory.Count > 0)
            {
                // The capacity leaves room for the two sentinel items added around the sorted
                // history.
                List<EmployeeHistoryItem> orderedHistory = new List<EmployeeHistoryItem>(employeeHistory.Count + 2);
                // Lower sentinel: only its ChangeDate is read, as the start of the first interval,
                // so any date before the earliest change falls inside that interval.
                orderedHistory.Add(new EmployeeHistoryItem { ChangeDate = DateTime.MinValue });
                // OrderBy is stable, so items with equal ChangeDate keep their stored order, and
                // each tie forms an empty interval that no date matches. Sorting into a new list
                // leaves employeeHistory itself untouched.
                employeeHistory.OrderBy(empHistory => empHistory.ChangeDate).ToList().ForEach(empHistory => orderedHistory.Add(empHistory));
                // Upper sentinel carrying the current status, so a date on or after the last real
                // change resolves to employeeStatusID.
                orderedHistory.Add(new EmployeeHistoryItem { ChangeDate = DateTime.MaxValue, EmployeeStatusID = this.employeeStatusID });

                // Example: entries at T1 with status 2 and at T2 with status 3, where T1 < T2, and
                // a current status of 4. A date before T1 lies in [MinValue, T1) and gives 2. A
                // date in [T1, T2) gives 3. A date of T2 or later lies in [T2, MaxValue) and gives
                // 4.
                for (int i = 1; i < orderedHistory.Count; i++)
                {
                    // Half-open intervals: a date equal to a change date belongs to the interval
                    // that starts there. After sorting the intervals do not overlap, so at most
                    // one match sets retVal even without a break. DateTime.MaxValue matches none
                    // and keeps the current status.
                    if (orderedHistory[i - 1].ChangeDate <= date && date < orderedHistory[i].ChangeDate)
                    {
                        retVal = orderedHistory[i].EmployeeStatusID;
                    }
                }
            }

            return retVal;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills info with the calling setter's property name, so setters pass no
        /// argument; the name setters pass FullName explicitly for the derived value. The
        /// null-conditional invoke does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string info = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #region IEditableObject Members

        /// <summary>
        /// Copies newValue's state into this instance and runs in both directions: BeginEdit copies
        /// the live object into a fresh backup, and CancelEdit copies the backup back. Members not
        /// named here, such as EmployeeID, Bucket, CommissionID, the percents, wages, hours,
        /// history, department lists, FileID and the borrowed dates, are neither saved nor
        /// restored.
        /// </summary>
        private void CopyAllPropertiesToMe(Employee newValue)
        {
            // This first block goes through the public setters, so each changed value raises
            // PropertyChanged on the receiving object. The setters' equality checks skip unchanged
            // values, except PayTypeID, which raises regardless.
            this.Address = newValue.Address;
            this.CellPhone = newValue.CellPhone;
            this.City = newValue.City;
            this.CommissionEligible = newValue.CommissionEligible;
            this.DaysInWeek = newValue.DaysInWeek;
            this.DaysInYear = newValue.DaysInYear;
            this.EmailAddress = newValue.EmailAddress;
            this.EmployeeNumber = newValue.EmployeeNumber;
            // FirstName runs before LastName, so FullName is first rebuilt from the new first name
            // and the old last name, and LastName then corrects it. A FullName listener can see
            // that mixed value.
            this.FirstName = newValue.FirstName;
            this.FullEmployeeNumber = newValue.FullEmployeeNumber;
            this.HomePhone = newValue.HomePhone;
            this.HoursInDay = newValue.HoursInDay;
            this.JobTitle = newValue.JobTitle;
            this.KeyStaff = newValue.KeyStaff;
            this.LastName = newValue.LastName;
            this.LeavingDate = newValue.LeavingDate;
            this.MaximumHours = newValue.MaximumHours;
            this.MinimumHours = newValue.MinimumHours;
            this.OtherPhone = newValue.OtherPhone;
            this.OvertimeRate = newValue.OvertimeRate;
            this.OvertimeEligible = newValue.OvertimeEligible;
            this.PayTypeID = newValue.PayTypeID;
            this.PayRate = newValue.PayRate;
            this.PostCode = newValue.PostCode;
            this.Province = newValue.Province;
            this.SecurityLevel = newValue.SecurityLevel;
            this.StoreID = newValue.StoreID;
            this.SmsEnabled = newValue.SmsEnabled;
            this.ExtraField1 = newValue.ExtraField1;
            this.StartDate = newValue.StartDate;
            this.StatEligible = newValue.StatEligible;
            this.DepartmentID = newValue.DepartmentID;
            this.ContractHoursOpeningBalance = newValue.ContractHoursOpeningBalance;
            this.MonthlyContractHours = newValue.MonthlyContractHours;
            this.EmployeeStatusID = newValue.EmployeeStatusID;
            this.PreferredName = newValue.PreferredName;
            this.ExtraCheckBox1 = newValue.ExtraCheckBox1;
            this.ExtraField2 = newValue.ExtraField2;

            // A new list holding the same StaffGroup references: CancelEdit undoes adding or
            // removing groups, but not edits made inside a group object.
            if (newValue.staffGroups == null)
                this.StaffGroups = null;
            else
                this.StaffGroups = new List<StaffGroup>(newValue.staffGroups);

            // A null source stays null. Otherwise each availability is rebuilt from the properties
            // listed below, so later edits to the live items cannot reach the snapshot.
            if (newValue.EmployeeAvailabilities == null)
                this.EmployeeAvailabilities = null;
            else
            {
                this.EmployeeAvailabilities = new List<EmployeeAvailability>();
                foreach (EmployeeAvailability avail in newValue.EmployeeAvailabilities)
                {
                    this.EmployeeAvailabilities.Add(new EmployeeAvailability
                    {
                        DayOfWeek = avail.DayOfWeek,
                        EmployeeID = avail.EmployeeID,
                        End = avail.End,
                        IsPaid = avail.IsPaid,
                        IsUnavailable = avail.IsUnavailable,
                        IsVacation = avail.IsVacation,
                        Start = avail.Start,
                        Week = avail.Week,
                        Year = avail.Year
                    });
                }
            }

            // The rest are copied by field: no setter runs, so no PropertyChanged fires for them
            // even when CancelEdit changes their values. employeeContract is copied as a
            // reference, not duplicated.
            this.employeeContract = newValue.employeeContract;
            this.availabilityOvertimeEligible = newValue.availabilityOvertimeEligible;
            this.premiumEligible = newValue.premiumEligible;
            this.termWithPay = newValue.termWithPay ;
            this.mealWaiver = newValue.mealWaiver;
            this.maxShiftLength = newValue.maxShiftLength;
            this.maxShiftPerWeek = newValue.maxShiftPerWeek;
            this.toilEligible = newValue.toilEligible;
            this.lmealEligible = newValue.lmealEligible;
            this.extraField3 = newValue.extraField3;
            this.hoursCap = newValue.hoursCap;
            this.weeklyContractHours = newValue.weeklyContractHours;
            this.alternateEmployeeNumber = newValue.alternateEmployeeNumber;
            this.isSSO = newValue.isSSO;
            this.upnName = newValue.upnName;
        }

        /// <summary>
        /// Calling this again during an edit replaces the snapshot with the current, already edited
        /// state, so a later CancelEdit returns only to that second point. Backup members that
        /// CopyAllPropertiesToMe skips keep constructor defaults, but they are never copied back.
        /// </summary>
        public void BeginEdit()
        {
            this.backupEmployee = new Employee();
            // The fresh backup has no handlers attached, so the setter notifications raised while
            // filling it reach no listener.
            this.backupEmployee.CopyAllPropertiesToMe(this);
        }

        /// <summary>
        /// With no prior BeginEdit, or after EndEdit, there is no backup and this does nothing.
        /// Otherwise the snapshot is copied back and released, so a second CancelEdit is a no-op.
        /// </summary>
        public void CancelEdit()
        {
            if (this.backupEmployee != null)
            {
                this.CopyAllPropertiesToMe(this.backupEmployee);
                // Cleared after the copy so that the edit session ends and the restored state
                // becomes the new baseline.
                this.backupEmployee = null;
            }
        }

        /// <summary>
        /// Keeps the current values and only drops the snapshot; nothing is checked or saved here,
        /// and UnSaved is left unchanged.
        /// </summary>
        public void EndEdit()
        {
            this.backupEmployee = null;
        }
        #endregion
    }
}
