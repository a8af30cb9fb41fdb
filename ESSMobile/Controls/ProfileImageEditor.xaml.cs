/*
 * Lets the user pick a circular region of a photo. A stream factory supplies the encoded image,
 * and `LoadImageBitmap` decodes it and shrinks it to fit the control in device pixels. `Draw`
 * paints the image blurred, with a sharp circle on top and a ring around it. Touch drags the
 * circle, and pinch or the slider resizes it. `GetCroppedImage` encodes the square under the
 * circle into a stream, with the area outside the circle cleared. The shared `scale` maps control
 * units to canvas pixels; it is only known once `Draw` has run, so loading waits for the first
 * paint.
 */
using ESSMobile.Effects;
using FFImageLoading.Forms;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileImageEditor : ContentView
    {
        /// <summary>
        /// Called on every load, including each re-layout; the stream it returns is disposed once
        /// decoding finishes.
        /// </summary>
        readonly Func<Task<Stream>> stream;
        SKBitmap imageBitmap;

        /// <summary>
        /// Canvas pixels per control unit, set by each paint; zero until the first paint.
        /// </summary>
        float scale;
        /// <summary>
        /// Non-null only while `LoadImageBitmap` is waiting for `Draw` to supply `scale`.
        /// </summary>
        TaskCompletionSource<bool> scaleCompletionSource;

        /// <summary>
        /// Circle centre and radius in control units; multiply by `scale` to get canvas pixels.
        /// </summary>
        Viewport viewport;
        /// <summary>
        /// Offset in pixels from the touch point to the circle centre, recorded when a touch
        /// starts; -1 means the touch missed and no drag is active.
        /// </summary>
        float deltaX, deltaY;
        /// <summary>
        /// True between the start and end of a pinch, so finger movement is not also treated as a
        /// drag.
        /// </summary>
        bool resizing;

        public ProfileImageEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor sets `viewport`; its starting values are replaced by a centred
        /// position once an image has loaded.
        /// </summary>
        public ProfileImageEditor(Func<Task<Stream>> stream)
        {
            this.stream = stream;
            viewport = new Viewport()
            {
                X = 10,
                Y = 100,
                Radius = 75
            };
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
            InitializeComponent();
        }

        /// <summary>
        /// Frees the native bitmap if `Dispose` was never called.
        /// </summary>
        ~ProfileImageEditor()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (imageBitmap != null)
            {
                imageBitmap.Dispose();
                imageBitmap = null;
            }
        }

        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Layout can report zero sizes first; loading then would scale against an empty
            // control.
            if (width > 0 && height > 0)
            {
                // Loads again on every size change, so the bitmap is refitted to the new size.
                await LoadImageBitmap();
                CanvasView.InvalidateSurface();
            }
        }

        public Stream GetCroppedImage()
        {
            // If no image is loaded, an empty stream is returned.
            var stream = new MemoryStream();
            if (imageBitmap != null)
            {
                // Square in bitmap pixels that bounds the circle. Example: centre (100,120),
                // radius 75, scale 2 gives left 50, top 90, right 350, bottom 390, so a 300×300
                // bitmap.
                var rect = new SKRect()
                {
                    Left = (viewport.X * scale) - (viewport.Radius * scale),
                    Top = (viewport.Y * scale) - (viewport.Radius * scale),
                    Right = (viewport.X * scale) + (viewport.Radius * scale),
                    Bottom = (viewport.Y * scale) + (viewport.Radius * scale)
                };
                var croppedImageBitmap = new SKBitmap((int)rect.Width, (int)rect.Height, false);

                var source = new SKRect(0, 0, rect.Width, rect.Height);
                var destination = new SKRect(rect.Left, rect.Top, rect.Right, rect.Bottom);

                using (var _canvas = new SKCanvas(croppedImageBitmap))
                using (var path = new SKPath())
                {
                    _canvas.Clear(SKColors.Transparent);
                    path.AddCircle(rect.Width / 2, rect.Height / 2, rect.Width / 2);
                    _canvas.ClipPath(path);
                    // The rectangle named `destination` is passed as the source region, so the
                    // square under the circle is copied into the whole cropped bitmap and then
                    // clipped to the circle.
                    _canvas.DrawBitmap(imageBitmap, destination, source);
                }
                using (var _image = SKImage.FromBitmap(croppedImageBitmap))
                    _image.Encode()
                      .AsStream()
                      .CopyTo(stream);
            }

            // Rewinds so the caller reads from the start rather than from the end left by
            // `CopyTo`.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        async Task LoadImageBitmap()
        {
            if (stream != null)
            {
                using (var imageStream = await stream())
                using (var skImage = SKImage.FromEncodedData(imageStream))
                using (var image = SKBitmap.FromImage(skImage))
                {
                    // Until a paint has happened, `scale` is unknown; forcing a repaint and
                    // awaiting `Draw` resolving the completion source provides it.
                    if (scale == 0)
                    {
                        scaleCompletionSource = new TaskCompletionSource<bool>();
                        CanvasView.InvalidateSurface();
                        await scaleCompletionSource.Task;
                        scaleCompletionSource = null;
                    }
                    // If the paint still produced no scale, the load stops and no bitmap is made.
                    if (scale == 0)
                    {
                        return;
                    }

                    // Image and control sizes are both compared after multiplying by `scale`.
                    double imageWidth = image.Width * scale;
                    double imageHeight = image.Height * scale;
                    var imageWidthRequest = (float)Width * scale;
                    var imageHeightsRequest = (float)Height * scale;

                    // When both sides are too large, the longer side is fitted first and the other
                    // is clamped if it still overflows. Example: image 4000×3000, scale 2, control
                    // 360×640 gives 8000×6000 against 720×1280; width wins, so 720×540, which
                    // fits.
                    if (imageWidth > imageWidthRequest && imageHeight > imageHeightsRequest)
                    {
                        if (imageWidth > imageHeight)
                        {
                            var width = (int)imageWidthRequest;
                            var height = (int)(imageWidthRequest * (imageHeight / imageWidth));
							
                            if (height > imageHeightsRequest)
                            {
                                height = (int)imageHeightsRequest;
                                width = (int)(height * (imageWidth / imageHeight));
                            }
                            imageBitmap = image.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
                        }
                        else
                        {
                            int width = (int)(imageHeightsRequest * (imageWidth / imageHeight));
                            int height = (int)imageHeightsRequest;
                            if (width > imageWidthRequest)
                            {
                                width = (int)imageWidthRequest;
                                height = (int)(width * (imageHeight / imageWidth));
                            }
                            imageBitmap = image.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
                        }
                    }
                    else if (imageWidth > imageWidthRequest)
                    {
                        var width = (int)imageWidthRequest;
                        var height = (int)(imageWidthRequest * (imageHeight / imageWidth));

                        imageBitmap = image.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
                    }
                    else if (imageHeight > imageHeightsRequest)
                    {
                        var width = (int)(imageHeightsRequest * (imageWidth / imageHeight));
                        var height = (int)imageHeightsRequest;

                        imageBitmap = image.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
                    }
                    else
                    {
                        // Fits already: the image is still resized by `scale`, so it is enlarged
                        // when `scale` is above 1.
                        var width = (int)imageWidth;
                        var height = (int)imageHeight;

                        imageBitmap = image.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
                    }
                }

                // Sizes the canvas back in control units (720×540 at scale 2 becomes 360×270) and
                // centres the circle, here at (180,135).
                CanvasView.WidthRequest = imageBitmap.Width / scale;
                CanvasView.HeightRequest = imageBitmap.Height / scale;
                viewport.X = (float)CanvasView.WidthRequest / 2;
                viewport.Y = (float)CanvasView.HeightRequest / 2;
            }
        }

        void Draw(object sender, SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear(SKColors.Transparent);

            // Canvas pixel width over the view's width in units, for example 720 / 360 = 2.
            scale = e.Info.Width / (float)CanvasView.Width;
            // Releases a `LoadImageBitmap` call that is waiting for the scale.
            scaleCompletionSource?.SetResult(true);

            if (imageBitmap != null)
            {
                canvas.Save();

                // First layer: the whole image blurred, as the dimmed background.
                using (var blurPaint = new SKPaint())
                {
                    blurPaint.ImageFilter = SKImageFilter.CreateBlur(5, 5);
                    canvas.DrawBitmap(imageBitmap, new SKPoint(0, 0), blurPaint);
                }
                canvas.Restore();

                canvas.Save();
                // Second layer: the unblurred image drawn only inside the circle.
                using (var path = new SKPath())
                {
                    path.AddCircle(viewport.X * scale, viewport.Y * scale, viewport.Radius * scale);
                    canvas.ClipPath(path);
                    canvas.DrawBitmap(imageBitmap, 0, 0);
                }
                canvas.Restore();

                // Third layer: a 10-pixel ring marking the crop edge.
                using (var paint = new SKPaint())
                using (var path = new SKPath())
                {
                    paint.IsStroke = true;
                    paint.StrokeWidth = 10;
                    paint.Color = SKColor.Parse("#068ACA");
                    path.AddCircle(viewport.X * scale, viewport.Y * scale, viewport.Radius * scale);
                    canvas.DrawPath(path, paint);
                }
            }
        }

        public void Touched(Element element, Effects.TouchActionEventArgs args)
        {
            // During a pinch, any drag in progress is dropped.
            if (resizing)
            {
                deltaX = -1;
                deltaY = -1;
                return;
            }

            // Touch points are converted to pixels to match the hit-test geometry.
            var x = (float)args.Location.X * scale;
            var y = (float)args.Location.Y * scale;
            switch (args.Type)
            {
                case Enums.TouchActionType.Entered:
                case Enums.TouchActionType.Pressed:
                    HitTest(x, y);
                    break;

                case Enums.TouchActionType.Moved:
                    if (deltaX != -1 && deltaY != -1)
                    {
                        // New centre = touch minus the offset stored at press, converted back to
                        // units, so the circle keeps its grip point instead of jumping under the
                        // finger.
                        var newX = (x - deltaX) / scale;
                        var newY = (y - deltaY) / scale;
                        var radius = viewport.Radius;

                        // A move that would let the circle touch or cross a canvas edge is
                        // ignored, so the circle stays where it was.
                        if ((newX - radius <= 0) || (newY - radius <= 0) || (newX + radius >= CanvasView.Width) || (newY + radius >= CanvasView.Height))
                        {
                            return;
                        }
                        viewport.X = newX;
                        viewport.Y = newY;
                    }
                    break;

                case Enums.TouchActionType.Released:
                case Enums.TouchActionType.Exited:
                case Enums.TouchActionType.Cancelled:
                    break;
            }
            // Repaints after every touch event, including ones that change nothing.
            CanvasView.InvalidateSurface();
        }

        /// <summary>
        /// Tests the circle's bounding square, widened by 5 pixels on each side, not the circle
        /// itself, so presses near the corners also start a drag.
        /// </summary>
        void HitTest(float x, float y)
        {
            var threshold = 5;
            var touchX = viewport.X * scale;
            var touchY = viewport.Y * scale;
            var touchRadius = viewport.Radius * scale;
            var rect = new SKRect()
            {
                Left = touchX - touchRadius,
                Top = touchY - touchRadius,
                Right = touchX + touchRadius,
                Bottom = touchY + touchRadius
            };
            if (x >= rect.Left - threshold &&
                x <= rect.Right + threshold &&
                y >= rect.Top - threshold &&
                y <= rect.Bottom + threshold)
            {
                deltaX = x - touchX;
                deltaY = y - touchY;
            }
            else
            {
                deltaX = -1;
                deltaY = -1;
            }
        }

        void Pinched(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (e.Status == GestureStatus.Started)
            {
                resizing = true;
            }
            else if (e.Status == GestureStatus.Completed || e.Status == GestureStatus.Canceled)
            {
                resizing = false;
            }
            // Each update adds 40 × (Scale − 1) units, for example 1.1 gives +4 and 0.9 gives −4.
            var radius = viewport.Radius + (float)(20 * (e.Scale - 1) * 2);
            var rect = new Rect(viewport.X - radius, viewport.Y - radius, radius * 2, radius * 2);

            // The new radius is kept only if the circle stays strictly inside the canvas's
            // requested size.
            if (rect.Top > 0 &&
                rect.Right < CanvasView.WidthRequest &&
                rect.Bottom < CanvasView.HeightRequest &&
                rect.Left > 0)
            {
                viewport.Radius = radius;
                // Keeps the slider showing the pinched radius.
                RadiusSlider.Value = radius;
                CanvasView.InvalidateSurface();
            }
        }

        void SliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Takes the slider value as the radius in control units; unlike pinching, there is no
            // edge check here.
            viewport.Radius = (float)e.NewValue;
            CanvasView.InvalidateSurface();
        }
    }
}
