/*
 * Kinds of image edit: none, freehand drawing, text or shape.
 */
namespace ESSMobile.Enums
{
    public enum ImageEditType
    {
        None,
        Drawing,
        Text,
        Shape
    }
}
