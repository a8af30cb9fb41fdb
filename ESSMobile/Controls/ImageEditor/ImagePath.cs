/*
 * Plain data holders for text, a SkiaSharp path with its start point, and a shape kind; path and
 * shape each carry a stopped-drawing flag.
 */
using SkiaSharp;

namespace ESSMobile.Controls.ImageEditor
{
    public class ImageText
    {
        public string Text { get; set; }
    }

    public class ImagePath
    {
        public SKPath Path { get; set; }
        public bool StoppedDrawing { get; set; }
        public SKPoint StartingPoint { get; set; }
    }

    public class ImageShape
    {
        public Enums.Shapes Shape { get; set; }
        public bool StoppedDrawing { get; set; }
    }
}
