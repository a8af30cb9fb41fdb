/*
 * Holds one statistics note for a store: an optional location, a year, week and day-of-week
 * position, the local date, the note text, and the store's code and name for display. Each
 * property reads and writes its private field without checks.
 */
using System;
using T4TS;

namespace DORLALIA.Services.Foundation.Statistics
{
    [Serializable]
    [TypeScriptInterface]    
    public class StatisticsNote
    {

        #region Variables

        private int statisticsNoteID;
        public int StatisticsNoteID
        {
            get { return this.statisticsNoteID; }
            set { this.statisticsNoteID = value; }
        }

        private int storeID;
        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }

        /// <summary>
        /// The type is nullable, yet the parameterless constructor sets -1 rather than null.
        /// </summary>
        private int? locationID;
        public int? LocationID
        {
            get { return this.locationID; }
            set { this.locationID = value; }
        }

        private short year;
        public short Year
        {
            get { return this.year; }
            set { this.year = value; }
        }

        private byte week;
        public byte Week
        {
            get { return this.week; }
            set { this.week = value; }
        }

        /// <summary>
        /// This is a byte, not System.DayOfWeek, and this class does not fix its numbering.
        /// </summary>
        private byte dayOfWeek;
        public byte DayOfWeek
        {
            get { return this.dayOfWeek; }
            set { this.dayOfWeek = value; }
        }

        private DateTime localDate;
        public DateTime LocalDate
        {
            get { return this.localDate; }
            set { this.localDate = value; }
        }

        private string notes;
        public string Notes
        {
            get { return this.notes; }
            set { this.notes = value; }
        }

        private string storeCode;
        public string StoreCode
        {
            get { return this.storeCode; }
            set { this.storeCode = value; }
        }

        private string storeName;
        public string StoreName
        {
            get { return this.storeName; }
            set { this.storeName = value; }
        }
        #endregion


        /// <summary>
        /// Uses -1 for the note ID, store ID, location and year. LocalDate takes today's local date
        /// at construction, with the time at midnight.
        /// </summary>
        public StatisticsNote()
        {
            this.statisticsNoteID = -1;
            this.storeID = -1;
            this.locationID = -1;
            this.year = -1;
            this.week = 0;
            this.dayOfWeek = 0;
            this.localDate = DateTime.Today;
            this.notes = string.Empty;
            this.storeCode = string.Empty;
            this.storeName = string.Empty;
        }

        /// <summary>
        /// When omitted, storeCode and storeName default to null, unlike the empty strings the
        /// parameterless constructor uses. All values are stored as given.
        /// </summary>
        public StatisticsNote(int statisticsNoteID, int storeID, int? locationID, short year, byte week, byte dayOfWeek, DateTime localDate, string notes, string storeCode = null, string storeName = null)
        {
            this.statisticsNoteID = statisticsNoteID;
            this.storeID = storeID;
            this.locationID = locationID;
            this.year = year;
            this.week = week;
            this.dayOfWeek = dayOfWeek;
            this.localDate = localDate;
            this.notes = notes;
            this.storeCode = storeCode;
            this.storeName = storeName;
        }
    }
}
