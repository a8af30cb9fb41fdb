using System;

namespace ESS.services.Classes
{
    /// <summary>
    /// A day no time off can be requested for, as "yyyy-MM-dd".
    /// </summary>
    public class BlackoutPeriod
    {
        public string Date { get; set; }
    }
}
