/*
 * Draws editor objects onto a SkiaSharp canvas and recomputes their bounds. Draw and Measure both
 * check the runtime type of ImageObject.Object and act on the first match: paths, text, or (in
 * Draw only) shapes. Any other type is left untouched. Measure writes the Bounds that Draw later
 * reads to place text and shapes, and it sizes text with the same Paint that Draw uses.
 */
using ESSMobile.Enums;
using SkiaSharp;

namespace ESSMobile.Controls.ImageEditor
{
    public static class ImageEditorExtensions
    {
        public static void Draw(this SKCanvas canvas, ImageObject imageObject)
        {
            var pathObject = imageObject.Object as ImagePath;
            if (pathObject != null)
            {
                canvas.DrawPath(pathObject.Path, imageObject.Paint);
                return;
            }

            var textObject = imageObject.Object as ImageText;
            if (textObject != null)
            {
                // DrawText positions text by its baseline, so the text is anchored at the
                // bottom-left of Bounds rather than the top.
                var textPath = new SKPoint(imageObject.Bounds.Left, imageObject.Bounds.Top + imageObject.Bounds.Height);
                canvas.DrawText(textObject.Text, textPath, imageObject.Paint);
                return;
            }

            var shapeObject = imageObject.Object as ImageShape;

            if (shapeObject != null)
            {
                switch (shapeObject.Shape)
                {
                    case Shapes.Rectangle:
                        canvas.DrawRect(imageObject.Bounds, imageObject.Paint);
                        break;
                    case Shapes.Circle:

                        float radius;
                        // The radius is half the smaller absolute side, so the circle fits inside
                        // non-square bounds. For bounds 10,20 to 50,80, width 40 and height 60
                        // give radius 20 and center (30,40).
                        if (System.Math.Abs(imageObject.Bounds.Width) < System.Math.Abs(imageObject.Bounds.Height))
                        {
                            radius = System.Math.Abs(imageObject.Bounds.Width * 0.5f);
                        }
                        else
                        {
                            radius = System.Math.Abs(imageObject.Bounds.Height * 0.5f);
                        }

                        // Taking Min of the opposite edges keeps the center correct when Bounds is
                        // inverted, for example after a drag up or to the left.
                        var center = new SKPoint(
                            System.Math.Min(imageObject.Bounds.Left, imageObject.Bounds.Right) + radius,
                            System.Math.Min(imageObject.Bounds.Top, imageObject.Bounds.Bottom) + radius);

                        canvas.DrawCircle(center, radius, imageObject.Paint);
                        break;
                    case Shapes.Triangle:

                        var trianglePath = new SKPath();
                        // The base runs along the bottom edge and the apex sits at the top middle.
                        // A new path is built on every draw.
                        trianglePath.MoveTo(new SKPoint(imageObject.Bounds.Left, imageObject.Bounds.Bottom));
                        trianglePath.LineTo(new SKPoint(imageObject.Bounds.Left + imageObject.Bounds.Width * 0.5f, imageObject.Bounds.Top));
                        trianglePath.LineTo(new SKPoint(imageObject.Bounds.Right, imageObject.Bounds.Bottom));
                        trianglePath.Close();
                        canvas.DrawPath(trianglePath, imageObject.Paint);
                        break;
                }
                return;
            }
        }

        public static void Measure(this ImageObject imageObject)
        {
            var textSize = new SKRect();

            var textObject = imageObject.Object as ImageText;
            if (textObject != null)
            {
                var textWidth = imageObject.Paint.MeasureText(textObject.Text, ref textSize);
                var textHeight = textSize.Height;

                // The top-left corner is kept. The width is the text advance returned by
                // MeasureText, and the height comes from the measured glyph bounds.
                imageObject.Bounds = new SKRect(
                    imageObject.Bounds.Left,
                    imageObject.Bounds.Top,
                    imageObject.Bounds.Left + textWidth,
                    imageObject.Bounds.Top + textHeight);
                return;
            }

            var pathObject = imageObject.Object as ImagePath;
            if (pathObject != null)
            {
                // A freehand path takes its bounds from its own geometry rather than from stored
                // coordinates.
                imageObject.Bounds = pathObject.Path.Bounds;
                return;
            }
        }
    }
}
