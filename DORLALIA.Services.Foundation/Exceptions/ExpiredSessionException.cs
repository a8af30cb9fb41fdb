using System;

namespace DORLALIA.Services.Foundation.Exceptions
{
	/// <summary>
	/// Exceptions used for DORLALIA .NET security and access
	/// </summary>
	public class ExpiredSessionException : Exception
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ExpiredSessionException() { }

		/// <summary>
		/// Constructor
		/// In add of defining custom exception, used to specify an issue message
		/// </summary>
		/// <param name="message">Description of the issue</param>
		public ExpiredSessionException(string message) : base(message) { }

		/// <summary>
		/// Constructor
		/// Used when catching an exception inside another exception definition
		/// Result in the encapsulation of a "previous exception" inside the new one
		/// </summary>
		/// <param name="message">Description of the issue</param>
		/// <param name="inner">Exception object (can be used for re-throw)</param>
		public ExpiredSessionException(string message, Exception inner) : base(message, inner) { }
	}
}
