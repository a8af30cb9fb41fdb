using System;

namespace ESS.services.Classes
{
    /// <summary>
    /// A past clock punch.
    /// </summary>
    public class ClockHistory
    {
    }
}
