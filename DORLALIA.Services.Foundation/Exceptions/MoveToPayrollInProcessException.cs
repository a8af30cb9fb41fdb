/*
 * Another Exception subclass whose three constructors forward message and inner exception to the
 * base unchanged.
 */
using System;

namespace DORLALIA.Services.Foundation.Exceptions
{
	public class MoveToPayrollInProcessException : Exception
	{
		public MoveToPayrollInProcessException() { }

		public MoveToPayrollInProcessException(string message) : base(message) { }

		public MoveToPayrollInProcessException(string message, Exception inner) : base(message, inner) { }
	}
}
