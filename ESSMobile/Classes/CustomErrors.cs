/*
 * Declares an empty CustomErrors class and an exception for a bad session that also carries an
 * identifying guid string.
 */
#region Using Statements

using System;

#endregion

namespace ESSMobile.Classes
{
	public class CustomErrors 
	{
	}

	public class BadSessionException : System.Exception
	{
		public BadSessionException() : base() { }

		public BadSessionException(string message, string guid) : base(message)
		{
			// The guid is kept apart from the message, so handlers can read it without parsing the
			// message text.
			ExceptionGuid = guid;
		}
		public string ExceptionGuid { get; set; }
		
	}
}
