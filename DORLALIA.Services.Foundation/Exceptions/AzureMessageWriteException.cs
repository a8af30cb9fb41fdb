using System;

namespace DORLALIA.Services.Foundation.Exceptions
{
	/// <summary>
	/// Exceptions used for NodeJS AzureService class
	/// </summary>
	public class AzureMessageWriteException : Exception
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public AzureMessageWriteException() { }

		/// <summary>
		/// Constructor
		/// In add of defining custom exception, used to specify an issue message
		/// </summary>
		/// <param name="message">Description of the issue</param>
		public AzureMessageWriteException(string message) : base(message) { }

		/// <summary>
		/// Constructor
		/// Used when catching an exception produced from the call of the method Send on AzureService class
		/// Result in the encapsulation of a "previous exception" inside the new one
		/// </summary>
		/// <param name="message">Description of the issue</param>
		/// <param name="inner">Exception object (can be used for re-throw)</param>
		public AzureMessageWriteException(string message, Exception inner) : base(message, inner) { }
	}
}
