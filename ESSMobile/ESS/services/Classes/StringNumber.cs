/*
 * Pairs a text label with a double value; both can be freely set.
 */
using Newtonsoft.Json;

namespace ESS.services.Classes
{
    public class StringNumber
    {
        public string Name { get; set; }

        public double Value { get; set; }
    }
}
