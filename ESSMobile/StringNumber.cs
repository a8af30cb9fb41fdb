/*
 * Pairs a string name with an integer value in a plain settable data holder.
 */
namespace ESSMobile
{
    public class StringNumber
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
