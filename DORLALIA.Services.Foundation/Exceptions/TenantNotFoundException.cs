/*
 * Exception subclass with no extra state, so callers can tell this failure apart only by type.
 */
using System;

namespace DORLALIA.Services.Foundation.Exceptions
{
    public class TenantNotFoundException : Exception
    {
        public TenantNotFoundException() { }

        public TenantNotFoundException(string message) : base(message) { }

        public TenantNotFoundException(string message, Exception inner) : base(message, inner) { }
    }
}
