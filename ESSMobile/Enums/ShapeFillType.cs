/*
 * Ways to paint a shape: outline only, fill only, or both.
 */
namespace ESSMobile.Enums
{
    public enum ShapeFillType
    {
        Stroke,
        Fill,
        StrokeAndFill
    }
}
