using System;

namespace Fenbero.services.Classes
{
    /// <summary>
    /// A signed-in session, sent with every request after login.
    /// </summary>
    public class Session
    {
        public string SessionKey { get; set; }
        public string Culture { get; set; }
    }
}
