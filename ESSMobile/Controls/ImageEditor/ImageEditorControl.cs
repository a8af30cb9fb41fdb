/*
 * An image annotation view that loads a picture from a stream factory, fits it to the view and
 * lets touches add freehand paths, text labels and shapes on a SkiaSharp canvas, then exports
 * everything as PNG. Touches from a TouchEffect go to Effect_TouchAction, which uses ImageEditType
 * to create, select or move currentImageObject and to commit finished objects to imageObjects.
 * Every touch ends by invalidating the canvas, and Canvas_PaintSurface redraws the bitmap, the
 * committed objects and then the current object inside a gray frame. The paint handler also
 * computes scale (surface pixels per layout unit), and ResizeCanvas and ToStreamAsync wait on that
 * paint through TaskCompletionSource objects. Typing on labels goes through a hidden Entry whose
 * text is copied into the selected ImageText.
 */
using ESSMobile.Effects;
using ESSMobile.Enums;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ESSMobile.Controls.ImageEditor
{
    /// <summary>
    /// A ContentView that owns a SkiaSharp canvas, a hidden text entry and three toolbars, and
    /// keeps all editing state in the instance fields below.
    /// </summary>
    public class ImageEditorControl : ContentView
    {
        #region Properties
        /// <summary>
        /// The property holds a factory rather than a stream because ResizeCanvas invokes it again
        /// on each layout pass and disposes what it returns. Each call must therefore return a
        /// fresh stream whose Length can be read. Only a non-null value triggers a reload, through
        /// ImageStreamChanged.
        /// </summary>
        public static readonly BindableProperty ImageStreamProperty =
               BindableProperty.Create(
                  "ImageStream", typeof(Func<Stream>), typeof(ImageEditorControl), null,
                  propertyChanged: ImageStreamChanged, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Chooses how Effect_TouchAction treats presses, moves and releases. The constructor
        /// starts it at Text.
        /// </summary>
        public static readonly BindableProperty ImageEditTypeProperty =
            BindableProperty.Create("ImageEditType", typeof(ImageEditType), typeof(ImageEditorControl), null,
                                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The colour given to new objects' paint. SetColor updates it and also recolours the
        /// current object.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create("Color", typeof(Color), typeof(ImageEditorControl), null,
                                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Read only when a press in Shape mode creates a new ImageShape, so changing it does not
        /// affect shapes already drawn.
        /// </summary>
        public static readonly BindableProperty ShapeProperty =
            BindableProperty.Create("Shape", typeof(Shapes), typeof(ImageEditorControl), null,
                                    defaultBindingMode: BindingMode.OneWay);

        public Func<Stream> ImageStream
        {
            get => (Func<Stream>)GetValue(ImageStreamProperty);
            set => SetValue(ImageStreamProperty, value);
        }

        public ImageEditType ImageEditType
        {
            get => (ImageEditType)GetValue(ImageEditTypeProperty);
            set => SetValue(ImageEditTypeProperty, value);
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public Shapes Shape
        {
            get { return (Shapes)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Committed objects in drawing order. Later entries paint on top, HitTest searches from
        /// the end so the topmost one wins, and Undo removes the last entry.
        /// </summary>
        private readonly List<ImageObject> imageObjects = new List<ImageObject>();
        /// <summary>
        /// Default text for a new label. EditImageText selects all of it so the first keystroke
        /// replaces it.
        /// </summary>
        private readonly string imageLabelText = "Text";
        /// <summary>
        /// Palette shown as one ColorView per entry, in this order, inside the horizontal colour
        /// bar.
        /// </summary>
        private readonly List<string> colors = new List<string>() { "#000000", "#0160FC", "#52D6FC", "#7A219E", "#BE38F3", "#FF3A2F", "#FD8648", "#FECB3E", "#FFF76B", "#76BB40", "#B1DD8B", "#FFFFFF" };

        /// <summary>
        /// The factory last given to SetImageStream, kept so OnSizeAllocated can refit the image
        /// when the layout changes.
        /// </summary>
        private Func<Stream> imageStream;
        private SKCanvasView canvas;
        private SKBitmap imageBitmap;
        /// <summary>
        /// The object being drawn or the selected one, drawn with a frame. It may or may not
        /// already be in imageObjects, so every commit checks Contains first to avoid adding it
        /// twice.
        /// </summary>
        private ImageObject currentImageObject;
        /// <summary>
        /// Surface pixels per layout unit, set on every paint. It is zero until the first paint.
        /// For example, a 360-unit-wide view on a 1080-pixel surface gives 3, so a touch at x=100
        /// maps to 300.
        /// </summary>
        private float scale;
        /// <summary>
        /// Created by ResizeCanvas when scale is still zero, and completed by the next paint once
        /// scale is known.
        /// </summary>
        private TaskCompletionSource<bool> scaleCompletionSource;
        /// <summary>
        /// Completed with the PNG stream by the paint that follows a ToStreamAsync call.
        /// </summary>
        private TaskCompletionSource<Stream> saveCompletionSource;
        private bool saveTriggered;
        /// <summary>
        /// Hidden 1×1 entry that receives keyboard input for text labels. TextChanged and Unfocused
        /// connect it to the current label.
        /// </summary>
        private readonly Entry imageTextEntry;
        /// <summary>
        /// Gap in pixels between an object's bounds and its selection frame.
        /// </summary>
        private const int padding = 8;
        /// <summary>
        /// Offset from the touch point to the hit object's top-left corner, set by HitTest so a
        /// moved text or shape keeps the grabbed point under the finger. For example, with Left at
        /// 200 and a touch at 230 the offset is 30, and dragging to 300 puts Left at 270.
        /// </summary>
        private float deltaX;
        private float deltaY;
        /// <summary>
        /// One-shot flag that makes the next Unfocused event skip its commit-and-clear step. It is
        /// reset after that event either way.
        /// </summary>
        private bool ignoreUnfocus;
        /// <summary>
        /// The previous touch point in pixels. Moved events use it for incremental path
        /// translation.
        /// </summary>
        private SKPoint lastDragPoint;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds an absolute layout with the hidden entry, a centred grid hosting the canvas and
        /// touch effect, and three toolbars placed on top of one another at the bottom left. Only
        /// one toolbar is shown at a time.
        /// </summary>
        public ImageEditorControl()
        {
            // Defaults
            ImageEditType = ImageEditType.Text;

            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;

            fontSizeView = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex("#E9EBED"), HeightRequest = 40, WidthRequest = 200, IsVisible = false };
            // The slider runs from 0 to 2 and its value is cast straight to FontSizes, so its
            // positions match the enum's underlying values 0, 1 and 2. Any other value falls to
            // GetFontSize's default of 36.
            fontSlider = new Slider { Minimum = 0, Maximum = 2, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
            // The size is applied only when a drag finishes, not on every intermediate value.
            fontSlider.DragCompleted += (o, s) => SetFontSize((FontSizes)fontSlider.Value);
            fontSlider.ValueChanged += (s, e) => {
                // Snaps to the nearest whole value. Setting Value inside the handler raises
                // ValueChanged again, but the value is already whole so it settles. Math.Round
                // rounds halves to even, so 1.4 gives 1, 1.5 gives 2 and 0.5 gives 0.
                fontSlider.Value = (int)System.Math.Round(e.NewValue / 1.0) * 1.0;
            };
            fontSizeView.Children.Add(fontSlider);

            // The line-size toolbar mirrors the font one. Its 0–2 value is cast to LineSizes and
            // applied on DragCompleted.
            lineSizeView = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex("#E9EBED"), HeightRequest = 40, WidthRequest = 200, IsVisible = false };
            lineSlider = new Slider { Minimum = 0, Maximum = 2, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
            lineSlider.DragCompleted += (o, s) => SetLineSize((LineSizes)lineSlider.Value);
            // Same whole-number snapping as the font slider.
            lineSlider.ValueChanged += (s, e) => {
                lineSlider.Value = (int)System.Math.Round(e.NewValue / 1.0) * 1.0;
            };
            lineSizeView.Children.Add(lineSlider);

            var stack = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (string item in colors)
            {
                var color = Color.FromHex(item);
                var colorView = new ColorView { Color = color };
                // Each swatch passes its colour to SetColor, which updates Color and recolours the
                // current object.
                colorView.ColorSelected += (selectedColor) => SetColor(selectedColor);
                stack.Children.Add(colorView);
            }
            // A ScrollView, so a palette wider than the 200-unit request can scroll sideways.
            colorsView = new ScrollView { Orientation = ScrollOrientation.Horizontal, Padding = 10, BackgroundColor = Color.FromHex("#E9EBED"), HeightRequest = 40, WidthRequest = 200, IsVisible = false, Content = stack };

            // The canvas sizes itself from WidthRequest and HeightRequest, which ResizeCanvas sets
            // from the fitted bitmap.
            canvas = new SKCanvasView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            canvas.PaintSurface += Canvas_PaintSurface;

            // At 1×1 the entry is practically invisible but can still take focus and bring up the
            // keyboard.
            imageTextEntry = new Entry
            {
                WidthRequest = 1,
                HeightRequest = 1
            };

            imageTextEntry.TextChanged += ImageTextEntry_TextChanged;
            imageTextEntry.Unfocused += ImageTextEntry_Unfocused;

            var absoluteLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // Effects
            TouchEffect touchEffect = new TouchEffect();
            // The effect sits on the grid, so touch locations are relative to the grid and canvas
            // rather than to the whole control.
            touchEffect.TouchAction += Effect_TouchAction;
            grid.Effects.Add(touchEffect);
            //SkiaSharp Canvas
            grid.Children.Add(canvas);

            //Hidden Entry
            absoluteLayout.Children.Add(imageTextEntry, new Rectangle(0, 0, -1, -1), AbsoluteLayoutFlags.PositionProportional);


            // The grid fills the layout proportionally and centres the canvas. It is added after
            // the entry, so it draws above it.
            absoluteLayout.Children.Add(grid, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

            //Font Size Slider
            absoluteLayout.Children.Add(fontSizeView, new Rectangle(0.025, 1, -1, -1), AbsoluteLayoutFlags.PositionProportional);
            // Same anchor as the font toolbar. The Toggle methods keep only one of these three
            // bars visible.
            absoluteLayout.Children.Add(lineSizeView, new Rectangle(0.025, 1, -1, -1), AbsoluteLayoutFlags.PositionProportional);
            absoluteLayout.Children.Add(colorsView, new Rectangle(0.025, 1, -1, -1), AbsoluteLayoutFlags.PositionProportional);

            // The toolbars are added last, so they draw over the canvas.
            Content = absoluteLayout;
        }

        #endregion

        #region Events 

        /// <summary>
        /// When the keyboard goes away, the label being edited is committed if it is new and then
        /// deselected. A pending ignoreUnfocus skips this once so a label just picked by a press
        /// stays selected.
        /// </summary>
        private void ImageTextEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (!ignoreUnfocus && currentImageObject != null)
            {
                if (!imageObjects.Contains(currentImageObject))
                {
                    imageObjects.Add(currentImageObject);
                }
                currentImageObject = null;
            }
            ignoreUnfocus = false;
        }

        /// <summary>
        /// Copies live typing into the current label and redraws. Measure is called so the frame
        /// and hit area can follow the new text. Non-text selections ignore the entry.
        /// </summary>
        private void ImageTextEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (currentImageObject?.Object is ImageText imageText)
            {
                imageText.Text = e.NewTextValue;
                currentImageObject.Measure();
                canvas.InvalidateSurface();
            }
        }

        /// <summary>
        /// Converts the touch location into surface pixels and then acts on the touch phase and the
        /// edit mode. Every event, including Entered, ends with a redraw.
        /// </summary>
        private void Effect_TouchAction(Element element, TouchActionEventArgs args)
        {
            var x = Normalize(args.Location.X);
            var y = Normalize(args.Location.Y);
            switch (args.Type)
            {
                case TouchActionType.Pressed:
                    lastDragPoint = new SKPoint(x, y);
                    // Any press closes whichever toolbar is open.
                    fontSizeView.IsVisible = false;
                    lineSizeView.IsVisible = false;
                    colorsView.IsVisible = false;
                    switch (ImageEditType)
                    {

                        case ImageEditType.None:
                            // In None mode a press selects the topmost object under the finger. A
                            // different current object that was never committed is added first so
                            // it is not lost.
                            var selectedImageObject = HitTest(x, y);
                            if (selectedImageObject != null && selectedImageObject != currentImageObject)
                            {
                                if (currentImageObject != null && !imageObjects.Contains(currentImageObject))
                                {
                                    if (currentImageObject.Object is ImageText)
                                    {
                                        // The entry will lose focus after this tap. Its Unfocused
                                        // handler would then clear the newly selected object, so
                                        // this flag makes that handler skip once.
                                        ignoreUnfocus = imageTextEntry.IsFocused;
                                    }
                                    imageObjects.Add(currentImageObject);
                                }
                                currentImageObject = selectedImageObject;
                            }
                            else if (selectedImageObject == null)
                            {

                                if (currentImageObject != null && !imageObjects.Contains(currentImageObject))
                                {
                                    imageObjects.Add(currentImageObject);
                                }

                                currentImageObject = null;
                            }
                            break;
                        // A new path is started only when nothing is current. Its bounds start as
                        // a zero-size rectangle at the press point. The stroke width comes from
                        // LineSize in pixels without Normalize.
                        case ImageEditType.Drawing:
                            //Start a new path
                            if (currentImageObject == null)
                            {
                                var path = new SKPath();
                                path.MoveTo(new SKPoint(x, y));
                                currentImageObject = new ImageObject
                                {
                                    Object = new ImagePath { Path = path, StartingPoint = new SKPoint(x, y) },
                                    Paint = GetDrawingPaint(Color, GetLineSize(LineSize)),
                                    Bounds = new SKRect(x, y, x, y)
                                };
                            }
                            break;
                        // Three cases. A press on an existing label selects it. With nothing
                        // current, a new "Text" label is created at the point. Otherwise an
                        // uncommitted current object is committed and deselected. If the current
                        // object is already committed, a press off any label leaves it selected.
                        case ImageEditType.Text:
                            var selectedImageText = HitTest(x, y);
                            // HitTest may hit a non-text object here. That only updates the drag
                            // offsets and changes no selection.
                            if (selectedImageText?.Object is ImageText)
                            {
                                if (currentImageObject != null && !imageObjects.Contains(currentImageObject))
                                {
                                    if (currentImageObject.Object is ImageText)
                                    {
                                        // This is the same guard as in the None case. It stops the
                                        // coming Unfocused event from clearing the newly selected
                                        // text.
                                        ignoreUnfocus = imageTextEntry.IsFocused;
                                    }
                                    imageObjects.Add(currentImageObject);
                                }
                                currentImageObject = selectedImageText;
                            }
                            else if (currentImageObject == null)
                            {
                                //Add a new text to the image
                                currentImageObject = new ImageObject
                                {
                                    Object = new ImageText { Text = imageLabelText },
                                    Paint = new SKPaint
                                    {
                                        StrokeWidth = 2,
                                        IsAntialias = true,
                                        TextSize = Normalize(GetFontSize(FontSize)),
                                        Style = SKPaintStyle.Fill,
                                        Color = Color.ToSKColor()
                                    },
                                    Bounds = new SKRect(x, y, x, y)
                                };
                            }
                            else if (!imageObjects.Contains(currentImageObject))
                            {
                                imageObjects.Add(currentImageObject);
                                currentImageObject = null;
                            }
                            break;
                        // A new shape is anchored at the press point. Moved events stretch its
                        // right and bottom edges to the finger.
                        case ImageEditType.Shape:
                            if (currentImageObject == null)
                            {
                                currentImageObject = new ImageObject
                                {
                                    Object = new ImageShape { Shape = Shape },
                                    Paint = GetDrawingPaint(Color, GetLineSize(LineSize)),
                                    Bounds = new SKRect(x, y, x, y)
                                };
                            }
                            break;
                    }
                    break;
                // newX and newY place an object's top-left so that it keeps the offset recorded by
                // the last HitTest.
                case TouchActionType.Moved:
                    float newX = x - deltaX;
                    float newY = y - deltaY;
                    var currentPoint = new SKPoint(x, y);
                    switch (ImageEditType)
                    {
                        case ImageEditType.None:
                            // Paths are moved only once finished. The path is rebuilt with each
                            // point shifted by the movement since the previous event. For example,
                            // going from (100,100) to (110,95) shifts every point by +10 and −5.
                            var path = currentImageObject?.Object as ImagePath;
                            if (path != null)
                            {
                                //Translate point of image path
                                if (path.StoppedDrawing)
                                {
                                    var path1 = new SKPath();
                                    var dX = currentPoint.X - lastDragPoint.X;
                                    var dY = currentPoint.Y - lastDragPoint.Y;
                                    var startingPoint = new SKPoint(path.StartingPoint.X + dX, path.StartingPoint.Y + dY);
                                    path1.MoveTo(startingPoint);

                                    for (int i = 0; i < path.Path.PointCount; i++)
                                    {
                                        var p = path.Path.GetPoint(i);
                                        path1.LineTo(new SKPoint(p.X + dX, p.Y + dY));
                                    }
                                    path.StartingPoint = startingPoint;
                                    path.Path = path1;
                                }
                                currentImageObject.Measure();
                            }
                            else if (currentImageObject?.Object is ImageText || currentImageObject?.Object is ImageShape)
                            {
                                // Text and shapes keep their size while their top-left follows the
                                // finger minus the grab offset.
                                currentImageObject.Bounds = new SKRect(newX, newY, newX + currentImageObject.Bounds.Width, newY + currentImageObject.Bounds.Height);
                            }

                            break;
                        case ImageEditType.Drawing:
                            // While drawing, each move adds a straight segment from the last point
                            // to the finger.
                            path = currentImageObject?.Object as ImagePath;
                            if (path != null)
                            {
                                path.Path.LineTo(new SKPoint(x, y));
                                currentImageObject.Measure();
                            }
                            break;
                        case ImageEditType.Shape:
                            if (currentImageObject?.Object is ImageShape shape)
                            {
                                // The far corner follows the finger and can pass the anchor,
                                // leaving negative width or height. HitTest standardises the
                                // rectangle, and circles are normalised on release.
                                currentImageObject.Bounds = new SKRect(currentImageObject.Bounds.Left, currentImageObject.Bounds.Top, x, y);
                            }
                            break;
                    }
                    // Updated after every move so the next path translation uses only the latest
                    // step.
                    lastDragPoint = currentPoint;
                    break;
                // Release, leaving the area and cancellation all end a gesture the same way.
                case TouchActionType.Released:
                case TouchActionType.Exited:
                case TouchActionType.Cancelled:
                    switch (ImageEditType)
                    {
                        case ImageEditType.Drawing:
                            var path = currentImageObject?.Object as ImagePath;
                            // A path still being drawn is marked finished and committed. Any other
                            // current object, such as one selected in another mode, is just
                            // deselected.
                            if (path != null && !path.StoppedDrawing)
                            {
                                path.StoppedDrawing = true;
                                imageObjects.Add(currentImageObject);
                                currentImageObject = null;
                            }
                            else if (currentImageObject != null)
                            {
                                currentImageObject = null;
                            }
                            break;
                        case ImageEditType.Text:
                            var imageText = currentImageObject?.Object as ImageText;
                            if (imageText != null)
                            {
                                // Releasing on a label opens the keyboard with its text, so both
                                // new and existing labels can be edited.
                                EditImageText(imageText.Text);
                            }
                            break;
                        case ImageEditType.Shape:
                            var shape = currentImageObject?.Object as ImageShape;
                            // A shape still being drawn is finished and committed. Otherwise the
                            // current object is dropped from selection.
                            if (shape != null && !shape.StoppedDrawing)
                            {
                                shape.StoppedDrawing = true;
                                // A circle's bounds are standardised and cut to a square using the
                                // smaller side, anchored top-left. For example, dragging from
                                // (300,200) to (100,260) gives left 100, top 200, width 200 and
                                // height 60, so the bounds become (100,200,160,260). Other shapes
                                // keep their bounds as dragged.
                                if (shape.Shape == Shapes.Circle)
                                {
                                    var left = System.Math.Min(currentImageObject.Bounds.Left, currentImageObject.Bounds.Right);
                                    var right = System.Math.Max(currentImageObject.Bounds.Left, currentImageObject.Bounds.Right);
                                    var top = System.Math.Min(currentImageObject.Bounds.Top, currentImageObject.Bounds.Bottom);
                                    var bottom = System.Math.Max(currentImageObject.Bounds.Top, currentImageObject.Bounds.Bottom);
                                    var width = (right - left);
                                    var height = (bottom - top);
                                    if (width < height)
                                    {
                                        currentImageObject.Bounds = new SKRect(left, top, left + width, top + width);
                                    }
                                    else
                                    {
                                        currentImageObject.Bounds = new SKRect(left, top, left + height, top + height);
                                    }
                                }
                                imageObjects.Add(currentImageObject);
                                currentImageObject = null;
                            }
                            else if (currentImageObject != null)
                            {
                                currentImageObject = null;
                            }
                            break;
                    }
                    break;
                case TouchActionType.Entered:
                    break;
            }

            canvas.InvalidateSurface();
        }

        /// <summary>
        /// Searches from the last committed object backwards so the topmost one wins. Edges count
        /// as hits, and standardised bounds let reversed rectangles match. Returns null with the
        /// offsets unchanged when nothing is hit.
        /// </summary>
        private ImageObject HitTest(float x, float y)
        {
            ImageObject returnVal = null;
            for (int i = imageObjects.Count - 1; i >= 0; i--)
            {
                var imageObject = imageObjects[i];
                var hitBounds = imageObject.Bounds.Standardized;
                if (x >= hitBounds.Left)
                {
                    if (x <= hitBounds.Right)
                    {
                        if (y >= hitBounds.Top)
                        {
                            if (y <= hitBounds.Bottom)
                            {
                                returnVal = imageObject;
                                // Offsets use the unstandardised Left and Top, because the Moved
                                // handler rebuilds bounds from those same fields.
                                deltaX = x - imageObject.Bounds.Left;
                                deltaY = y - imageObject.Bounds.Top;
                                break;
                            }
                        }
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Setting the entry text raises TextChanged, which writes the same text back to the label.
        /// After the delay the entry is focused only if something is still selected, and all text
        /// is selected so typing replaces it.
        /// </summary>
        private async void EditImageText(string text)
        {
            imageTextEntry.Text = text;
            // Focus isn't working without a delay
            await Task.Delay(100);
            if (currentImageObject != null)
            {
                imageTextEntry.Focus();
                imageTextEntry.CursorPosition = 0;
                imageTextEntry.SelectionLength = imageTextEntry.Text.Length;
            }
        }

        #endregion

        /// <summary>
        /// Releases the native bitmap memory if the control is collected without SetImageStream
        /// having replaced it.
        /// </summary>
        ~ImageEditorControl()
        {
            imageBitmap?.Dispose();
        }

        /// <summary>
        /// Redraws everything from state. The snapshot for a pending save is taken before Clear and
        /// before this frame draws anything. Scale is then recalculated from the surface's pixel
        /// width.
        /// </summary>
        private void Canvas_PaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
        {
            var skSurface = e.Surface;
            var skCanvas = skSurface.Canvas;
            // We have to do it here because e.Info.Width/Height is not available anywhere else 
            if (saveTriggered)
            {
                if (saveCompletionSource != null)
                {
                    using (var stream = new MemoryStream())
                    using (var skImage = skSurface.Snapshot())
                    using (var skData = skImage.Encode(SKEncodedImageFormat.Png, 100))
                    {
                        skData.SaveTo(stream);
                        var base64 = System.Convert.ToBase64String(stream.ToArray());
                        // The caller receives a new MemoryStream holding the PNG bytes, positioned
                        // at its start.
                        saveCompletionSource.SetResult(new MemoryStream(System.Convert.FromBase64String(base64)));
                    }
                }
                // Otherwise this would be executed on every subsequent redraw
                saveTriggered = false;
            }
            skCanvas.Clear();
            // Pixel width divided by layout width gives the density used by Normalize and
            // ResizeCanvas.
            scale = e.Info.Width / (float)canvas.Width;
            // Releases ResizeCanvas if it is waiting for the first scale.
            scaleCompletionSource?.SetResult(true);

            if (imageBitmap != null)
            {
                // The bitmap is drawn at its pixel size from the origin. ResizeCanvas has already
                // sized the canvas to match it.
                skCanvas.DrawBitmap(imageBitmap, 0, 0);
            }

            foreach (var skObject in imageObjects)
            {
                skCanvas.Draw(skObject);
            }

            if (currentImageObject != null)
            {
                // The current object is drawn after the committed ones, so it appears on top
                // whether or not it is in the list.
                skCanvas.Draw(currentImageObject);

                // Builds a rectangle padded by 8 pixels around the bounds and strokes it in gray
                // at width 2 as the selection frame.
                var paint = new SKPath();
                paint.MoveTo(new SKPoint(currentImageObject.Bounds.Left - padding, currentImageObject.Bounds.Top - padding));
                paint.LineTo(new SKPoint(currentImageObject.Bounds.Right + padding, currentImageObject.Bounds.Top - padding));
                paint.LineTo(new SKPoint(currentImageObject.Bounds.Right + padding, currentImageObject.Bounds.Bottom + padding));
                paint.LineTo(new SKPoint(currentImageObject.Bounds.Left - padding, currentImageObject.Bounds.Bottom + padding));
                paint.Close();
                skCanvas.DrawPath(paint, GetDrawingPaint(Color.Gray, 2));
            }
        }

        /// <summary>
        /// A null or non-factory value is ignored, which leaves the current bitmap in place.
        /// </summary>
        private static void ImageStreamChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as ImageEditorControl;
            if (control != null)
            {
                var newStream = newValue as Func<Stream>;
                if (newStream != null)
                {
                    control.SetImageStream(newStream);
                }
            }
        }

        /// <summary>
        /// Disposes the old bitmap, stores the factory for later layout passes, fits the new image
        /// and redraws.
        /// </summary>
        public async void SetImageStream(Func<Stream> stream)
        {
            // If the bitmap has been loaded, clear it.
            if (imageBitmap != null)
            {
                imageBitmap.Dispose();
                imageBitmap = null;
            }

            // Update the imageStream property
            imageStream = stream;

            // Update the display
            await ResizeCanvas(imageStream);
            canvas.InvalidateSurface();
        }

        /// <summary>
        /// Refits the image on every layout pass once a stream exists and the size is positive,
        /// because fitting needs Width and Height.
        /// </summary>
        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // We have to wait for OnSizeAllocated before we can calculate certain things
            if (imageStream != null && Width > 0 && Height > 0)
            {
                await ResizeCanvas(imageStream);
            }
        }

        /// <summary>
        /// Decodes a fresh stream from the factory and resizes it into imageBitmap so it fits
        /// inside the view in pixels, keeping the aspect ratio. Image pixels are treated as layout
        /// units and multiplied by scale. An empty stream is disposed and leaves the existing
        /// bitmap as it is.
        /// </summary>
        private async Task ResizeCanvas(Func<Stream> imageStream)
        {
            var stream = imageStream.Invoke();

            if (stream.Length > 0)
            {
                using (stream)
                using (var skImage = SKImage.FromEncodedData(stream))
                using (var image = SKBitmap.FromImage(skImage))
                {
                    // This will force a redraw and give us the canvas scale
                    if (scale == 0)
                    {
                        // Before the first paint scale is zero, so a redraw is forced and awaited
                        // to learn it.
                        scaleCompletionSource = new TaskCompletionSource<bool>();
                        canvas.InvalidateSurface();
                        await scaleCompletionSource.Task;
                        scaleCompletionSource = null;
                    }

                    // If we still don't have a scale, something is wrong. Quit.
                    if (scale == 0) return;

                    var imageWidth = image.Width * scale;
                    var imageHeight = image.Height * scale;
                    var imageViewWidth = (float)Width * scale;
                    var imageViewHeight = (float)Height * scale;

                    // Large imageGroup
                    if (imageWidth > imageViewWidth && imageHeight > imageViewHeight)
                    {
                        if (imageWidth > imageHeight)
                        {
                            var finalWidth = (int)imageViewWidth;
                            var finalHeight = (int)(imageViewWidth * (imageHeight / imageWidth));

                            if (finalHeight > imageViewHeight)
                            {
                                finalHeight = (int)(imageViewHeight);
                                finalWidth = (int)(finalHeight * (imageWidth / imageHeight));
                            }

                            imageBitmap = image.Resize(new SKImageInfo(finalWidth, finalHeight), SKFilterQuality.High);
                        }
                        else
                        {
                            int finalWidth = (int)(imageViewHeight * (imageWidth / imageHeight));
                            int finalHeight = (int)imageViewHeight;

                            if (finalWidth > imageViewWidth)
                            {
                                finalWidth = (int)imageViewWidth;
                                finalHeight = (int)(finalWidth * (imageHeight / imageWidth));
                            }

                            imageBitmap = image.Resize(new SKImageInfo(finalWidth, finalHeight), SKFilterQuality.High);
                        }
                    }
                    // Wide imageGroup
                    else if (imageWidth > imageViewWidth)
                    {
                        imageBitmap = image.Resize(new SKImageInfo((int)imageViewWidth, (int)(imageViewWidth * (imageHeight / imageWidth))), SKFilterQuality.High);
                    }
                    // Tall imageGroup
                    else if (imageHeight > imageViewHeight)
                    {
                        imageBitmap = image.Resize(new SKImageInfo((int)(imageViewHeight * (imageWidth / imageHeight)), (int)imageViewHeight), SKFilterQuality.High);
                    }
                    // Small imageGroup
                    else
                    {
                        imageBitmap = image.Resize(new SKImageInfo((int)imageWidth, (int)imageHeight), SKFilterQuality.High);
                    }
                }
            }
            else
            {
                stream.Dispose();
                stream = null;
            }
            if (imageBitmap != null)
            {
                // Dividing by scale converts pixels back to layout units, so the canvas hugs the
                // image and the grid can centre it.
                canvas.WidthRequest = imageBitmap.Width / scale;
                canvas.HeightRequest = imageBitmap.Height / scale;
            }
        }

        /// <summary>
        /// Returns a new stroke-only paint each call. It is used for paths, shapes and the
        /// selection frame, with a default width of 25.
        /// </summary>
        public SKPaint GetDrawingPaint(Color color, float strokeWidth = 25)
        {
            return new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                Color = color.ToSKColor(),
                StrokeWidth = strokeWidth
            };
        }

        /// <summary>
        /// Converts layout units to surface pixels. Before the first paint scale is zero, so every
        /// result is 0.
        /// </summary>
        float Normalize(double input)
        {
            return (float)input * scale;
        }

        /// <summary>
        /// Sets the flag and the source, then forces a redraw. The returned task completes during
        /// that paint with the PNG stream.
        /// </summary>
        public Task<Stream> ToStreamAsync()
        {
            saveTriggered = true;
            // So first off, we redraw the SKCanvas so we get the screen resolution, then we save the image
            saveCompletionSource = new TaskCompletionSource<Stream>();
            canvas.InvalidateSurface();
            return saveCompletionSource.Task;
        }

        #region Font Size

        /// <summary>
        /// The last chosen size, used for new labels and shown on the slider when the toolbar
        /// opens.
        /// </summary>
        public FontSizes FontSize { get; private set; } = FontSizes.Medium;

        /// <summary>
        /// Sizes are in layout units, which callers convert with Normalize. For example, Medium
        /// gives 36, which at scale 3 becomes a 108-pixel text size.
        /// </summary>
        float GetFontSize(FontSizes size)
        {
            switch (size)
            {
                case FontSizes.Small: return 24;
                case FontSizes.Medium: return 36;
                case FontSizes.Large: return 48;
                default: return 36;
            }
        }

        StackLayout fontSizeView;
        Slider fontSlider;

        #endregion

        #region Line Size

        public LineSizes LineSize { get; private set; } = LineSizes.Medium;

        /// <summary>
        /// Returns stroke widths that callers use as pixel values without Normalize.
        /// </summary>
        float GetLineSize(LineSizes size)
        {
            switch (size)
            {
                case LineSizes.Small: return 5;
                case LineSizes.Medium: return 10;
                case LineSizes.Large: return 15;
                default: return 10;
            }
        }

        StackLayout lineSizeView;
        Slider lineSlider;

        #endregion

        #region Colors

        ScrollView colorsView;
        /// <summary>
        /// Always records the size for future labels. Only a selected label is resized and
        /// remeasured, and its TextSize is converted to pixels.
        /// </summary>
        public void SetFontSize(FontSizes fontSize)
        {
            FontSize = fontSize;
            if (currentImageObject?.Object is ImageText)
            {
                currentImageObject.Paint.TextSize = Normalize(GetFontSize(fontSize));
                currentImageObject.Measure();
                canvas.InvalidateSurface();
            }
        }

        /// <summary>
        /// Records the width and restyles only a selected path. Shapes and labels keep their
        /// stroke.
        /// </summary>
        public void SetLineSize(LineSizes size)
        {
            LineSize = size;
            if (currentImageObject?.Object is ImagePath)
            {
                currentImageObject.Paint.StrokeWidth = GetLineSize(size);
                currentImageObject.Measure();
                canvas.InvalidateSurface();
            }
        }

        /// <summary>
        /// Applies to any current object, committed or not. The object's own paint is changed, so
        /// the new colour stays after deselection.
        /// </summary>
        public void SetColor(Color color)
        {
            Color = color;
            if (currentImageObject != null)
            {
                currentImageObject.Paint.Color = Color.ToSKColor();
                canvas.InvalidateSurface();
            }
        }

        #endregion

        /// <summary>
        /// Drops the current selection and removes the most recently committed object. An
        /// uncommitted current object is discarded too.
        /// </summary>
        public void Undo()
        {
            currentImageObject = null;
            if (imageObjects.Count > 0)
            {
                imageObjects.RemoveAt(imageObjects.Count - 1);
                canvas.InvalidateSurface();
            }
        }

        /// <summary>
        /// Removes all annotations but keeps the loaded bitmap.
        /// </summary>
        public void Reset()
        {
            currentImageObject = null;
            imageObjects.Clear();
            canvas.InvalidateSurface();
        }

        /// <summary>
        /// Removes the current object from the list if it was committed. An uncommitted one is
        /// simply dropped.
        /// </summary>
        public void Delete()
        {
            if (currentImageObject != null)
            {
                if (imageObjects.Contains(currentImageObject))
                {
                    imageObjects.Remove(currentImageObject);
                }
                currentImageObject = null;
                canvas.InvalidateSurface();
            }
        }

        /// <summary>
        /// Hides the other bars and syncs the slider to FontSize before toggling. Setting Value
        /// does not raise DragCompleted, so no size is applied.
        /// </summary>
        public void ToggleFontSize()
        {
            lineSizeView.IsVisible = false;
            colorsView.IsVisible = false;
            fontSlider.Value = (double)FontSize;
            fontSizeView.IsVisible = !fontSizeView.IsVisible;
        }

        /// <summary>
        /// Same pattern for line width, with the slider synced to LineSize.
        /// </summary>
        public void ToggleLineSize()
        {
            fontSizeView.IsVisible = false;
            colorsView.IsVisible = false;
            lineSlider.Value = (double)LineSize;
            lineSizeView.IsVisible = !lineSizeView.IsVisible;
        }

        /// <summary>
        /// Only hides the other bars and toggles the palette. The colour is applied when a swatch
        /// is tapped.
        /// </summary>
        public void ToggleColorsPicker()
        {
            fontSizeView.IsVisible = false;
            lineSizeView.IsVisible = false;
            colorsView.IsVisible = !colorsView.IsVisible;
        }
    }
}
