/*
 * Pairs an untyped drawable item with the SkiaSharp paint and bounding rectangle.
 */
using SkiaSharp;

namespace ESSMobile.Controls.ImageEditor
{
    public class ImageObject
    {
        public object Object { get; set; }
        public SKPaint Paint { get; set; }
        public SKRect Bounds { get; set; }
    }
}
