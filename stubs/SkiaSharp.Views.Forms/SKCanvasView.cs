// Stand-in for SkiaSharp.Views.Forms (not served for this Xamarin.Forms version here): a canvas
// view whose PaintSurface handlers draw with the real SkiaSharp. A platform renderer would call
// Draw when the view needs painting; here the phone stand-in calls it, e.g. to save a PNG.
using System;
using SkiaSharp;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>
        /// Set when the view asks to be painted again; cleared by Draw.
        /// </summary>
        public bool NeedsPaint { get; private set; } = true;

        public void InvalidateSurface()
        {
            NeedsPaint = true;
        }

        SKBitmap pixels;

        /// <summary>
        /// Paints the view at the given pixel size and returns the picture. As on the phone, the
        /// pixels are kept between paints of one size, so what was painted stays until painted
        /// over; each paint gets a new surface (a fresh canvas state) on them.
        /// </summary>
        public SKImage Draw(int width, int height)
        {
            var info = new SKImageInfo(width, height);
            if (pixels == null || pixels.Width != width || pixels.Height != height)
            {
                pixels?.Dispose();
                pixels = new SKBitmap(info);
                pixels.Erase(SKColors.Transparent);
            }
            using (var surface = SKSurface.Create(info, pixels.GetPixels(), pixels.RowBytes))
            {
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
                NeedsPaint = false;
                return surface.Snapshot();
            }
        }
    }

    public static class Extensions
    {
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }
    }
}
