/*
 * Pairs two IP address strings giving the start and end of a range.
 */
using Newtonsoft.Json;

namespace ESS.services.Classes
{
    public class IPRange
    {
        public string FromIP { get; set; }

        public string ToIP { get; set; }
    }
}
