/*
 * Declares an exception type that adds no data of its own to Exception.
 */
using System;

namespace DORLALIA.Services.Foundation.Exceptions
{
	public class ModifyOutdatedScheduleException : Exception
	{
		public ModifyOutdatedScheduleException() { }
	
		public ModifyOutdatedScheduleException(string message) : base(message) { }
	
		/// <summary>
		/// Passes inner on to the base, where it is kept as InnerException.
		/// </summary>
		public ModifyOutdatedScheduleException(string message, Exception inner) : base(message, inner) { }
	}
}
