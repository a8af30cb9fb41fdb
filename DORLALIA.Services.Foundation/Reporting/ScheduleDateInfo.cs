/*
 * Pairs a weekday with a time-of-day value in two frames, local and server, plus a separate
 * schedule time. The two-argument constructor uses one day and time for both frames. The
 * four-argument constructor keeps the two frames apart and takes the schedule time from the server
 * time.
 */
namespace DORLALIA.Services.Foundation.Reporting
{
	public class ScheduleDateInfo
	{
		private System.DayOfWeek localDayOfWeek;
		private short localTimeOfDay;

		private System.DayOfWeek serverDayOfWeek;
		private short serverTimeOfDay;

		/// <summary>
		/// Only the constructors set this, and they take it from the server time. Later changes to
		/// ServerTimeOfDay do not update it.
		/// </summary>
		private short scheduleTimeOfDay;

		public System.DayOfWeek LocalDayOfWeek
		{
			get { return this.localDayOfWeek; }
			set { this.localDayOfWeek = value; }
		}

		public short LocalTimeOfDay
		{
			get { return this.localTimeOfDay; }
			set { this.localTimeOfDay = value; }
		}

		public System.DayOfWeek ServerDayOfWeek
		{
			get { return this.serverDayOfWeek; }
			set { this.serverDayOfWeek = value; }
		}

		public short ServerTimeOfDay
		{
			get { return this.serverTimeOfDay; }
			set { this.serverTimeOfDay = value; }
		}

		public short ScheduleTimeOfDay
		{
			get { return this.scheduleTimeOfDay; }
			set { this.scheduleTimeOfDay = value; }
		}

		#region Constructors
		public ScheduleDateInfo(System.DayOfWeek dayOfWeek, short timeOfDay)
		{
			this.localDayOfWeek = dayOfWeek;
			this.localTimeOfDay = timeOfDay;

			this.serverDayOfWeek = dayOfWeek;
			this.serverTimeOfDay = timeOfDay;

			this.scheduleTimeOfDay = timeOfDay;
		}

        public ScheduleDateInfo(System.DayOfWeek localDayOfWeek, short localTimeOfDay, System.DayOfWeek serverDayOfWeek, short serverTimeOfDay)
		{
			this.localDayOfWeek = localDayOfWeek;
			this.localTimeOfDay = localTimeOfDay;

			this.serverDayOfWeek = serverDayOfWeek;
			this.serverTimeOfDay = serverTimeOfDay;

			this.scheduleTimeOfDay = serverTimeOfDay;
		}
		#endregion
	}
}
