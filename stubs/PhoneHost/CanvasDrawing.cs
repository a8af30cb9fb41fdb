// Phone stand-in (plays the phone platform for the app's shared code): what the SkiaSharp renderer
// does for a canvas view. The phone's screen is laid out, and the canvas painted at its size and the
// screen's pixels a unit, into a PNG file the user can look at.
using System;
using System.IO;
using System.Linq;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PhoneHost
{
    static class CanvasDrawing
    {
        public static void Draw(Application app, Element element, string file)
        {
            if (!(element is SKCanvasView canvas))
                throw new PhoneException($"'{element.StyleId}' is not a canvas");
            if (file == "")
                throw new PhoneException("draw needs a file name");

            Paint(app, canvas, file, null, 0);
        }

        /// <summary>
        /// Lays the screen out and paints the canvas at its size. A canvas that asks for another
        /// size while it paints (a chart fitting its rows) is laid out and painted again once the
        /// layout has heard of it, as a renderer does when the size changes; then the last picture
        /// is saved.
        /// </summary>
        static void Paint(Application app, SKCanvasView canvas, string file, SKImage image, int pass)
        {
            foreach (Page root in new[] { app.MainPage }.Concat(app.NavigationProxy.ModalStack))
            {
                root.Layout(Rectangle.Zero);
                root.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            }
            int width = (int)Math.Max(1, canvas.Width * Device.Info.ScalingFactor);
            int height = (int)Math.Max(1, canvas.Height * Device.Info.ScalingFactor);
            if (image == null || (image.Width != width || image.Height != height) && pass < 3)
            {
                image?.Dispose();
                image = canvas.Draw(width, height);
                Device.BeginInvokeOnMainThread(() => Paint(app, canvas, file, image, pass + 1));
                return;
            }

            string size = $"{image.Width}x{image.Height} px";
            using (image)
            using (SKData png = image.Encode(SKEncodedImageFormat.Png, 100))
            using (FileStream stream = File.Create(file))
            {
                png.SaveTo(stream);
            }
            Console.WriteLine($"[phone] drew {canvas.StyleId} ({size}) to {Path.GetFullPath(file)}");
        }
    }
}
