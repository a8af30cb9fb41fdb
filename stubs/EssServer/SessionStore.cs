// Stand-in for the company's ESS server: its login sessions.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace EssServer
{
    /// <summary>
    /// A signed-in employee. Each request that finds it moves Expires on by the lifetime.
    /// </summary>
    public class ActiveSession
    {
        public string SessionKey { get; set; }
        public string Culture { get; set; }
        public EmployeeRecord Employee { get; set; }
        public DateTime Expires { get; set; }
    }

    /// <summary>
    /// Sessions by key, with a sliding lifetime (the data file's sessionMinutes).
    /// </summary>
    public class SessionStore
    {
        readonly Dictionary<string, ActiveSession> sessions = new Dictionary<string, ActiveSession>();

        public TimeSpan Lifetime { get; set; } = TimeSpan.FromMinutes(60);

        public ActiveSession Start(EmployeeRecord employee, string culture)
        {
            lock (sessions)
            {
                var session = new ActiveSession
                {
                    SessionKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)),
                    Culture = culture,
                    Employee = employee,
                    Expires = DateTime.UtcNow + Lifetime,
                };
                sessions[session.SessionKey] = session;
                return session;
            }
        }

        /// <summary>
        /// The live session with that key, or null when it is unknown or has expired.
        /// </summary>
        public ActiveSession Find(string sessionKey)
        {
            lock (sessions)
            {
                if (sessionKey == null || !sessions.TryGetValue(sessionKey, out ActiveSession session))
                    return null;

                if (session.Expires <= DateTime.UtcNow)
                {
                    sessions.Remove(sessionKey);
                    return null;
                }

                session.Expires = DateTime.UtcNow + Lifetime;
                return session;
            }
        }

        /// <summary>
        /// Ends a session now, as its timeout would; false when there is none with that key.
        /// </summary>
        public bool Expire(string sessionKey)
        {
            lock (sessions)
            {
                return sessionKey != null && sessions.Remove(sessionKey);
            }
        }
    }
}
