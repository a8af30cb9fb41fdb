/*
 * Shapes that can be placed: triangle, rectangle, circle and heart.
 */
namespace ESSMobile.Enums
{
    public enum Shapes
    {
        Triangle,
        Rectangle,
        Circle,
        Heart
    }
}
