/*
 * Three line thicknesses, valued 0 to 2 from Small to Large.
 */
namespace ESSMobile.Enums
{
    public enum LineSizes
    {
        Small,
        Medium,
        Large
    }
}
