/*
 * Renders a horizontal bar chart with SkiaSharp, one 100-pixel row per WeeklyPerformanceRow in
 * Data, each row showing a light target bar, a colored actual bar over it, a label and a values
 * caption. Assigning a new Data list raises OnPropertyChanged, which queues a repaint on the main
 * thread. The paint handler then scales every bar against the largest Actual or Target. It also
 * sets HeightRequest so the view grows to fit all rows.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeeklyPerformanceChart : ContentView
    {
        public static readonly BindableProperty DataProperty = BindableProperty.Create(nameof(Data), typeof(List<WeeklyPerformanceRow>), typeof(WeeklyPerformanceChart));
        /// <summary>
        /// Row height in canvas pixels, not layout units. It sets both the bar height and the
        /// downward step between rows.
        /// </summary>
        const double rowHeight = 100;

        public List<WeeklyPerformanceRow> Data { get { return (List<WeeklyPerformanceRow>)GetValue(DataProperty); } set { SetValue(DataProperty, value); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeeklyPerformanceChart"/> class.
        /// </summary>
        public WeeklyPerformanceChart()
        {
            InitializeComponent();
        }

        private void Canvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            try
            {
                var canvas = e.Surface.Canvas;

                canvas.Clear(Application.Current.RequestedTheme == OSAppTheme.Dark ? SKColor.Parse("#0C0C0C") : SKColors.White);

                if (Data == null || Data.Count == 0)
                {
                    return;
                }

                double maxValue = 0;
                float boxDesiredWidth = e.Info.Width - 200;
                // Ratio of canvas pixels to layout units, used at the end to turn the pixel height
                // of the drawn rows back into a HeightRequest.
                double scaleFactor = e.Info.Width / Width;

                for (int i = 0; i < Data.Count; i++)
                {
                    if (Data[i].Actual > maxValue)
                    {
                        maxValue = (Data[i].Actual);
                    }

                    if (Data[i].Target > maxValue)
                    {
                        maxValue = Data[i].Target;
                    }
                }

                // Pixels per data unit, so that the largest value fills the canvas width minus
                // 200. For example, a width of 1200 gives 1000 pixels; with a maximum of 50 the
                // ratio is 20, and an Actual of 30 draws a 600-pixel bar. When every value is zero
                // the ratio stays at 1, which avoids dividing by zero.
                float scaleRatio = maxValue == 0 ? 1 : (float)boxDesiredWidth / (float)maxValue;
                var x = 100f;
                var y = (0f);

                for (int i = 0; i < Data.Count; i++)
                {
                    float x0 = x;
                    float y0 = y;
                    // This four-float DrawRect overload takes x, y, width and height, so x1 is the
                    // target bar's width. It is forced to 0 whenever Actual is 0.
                    float x1 = Data[i].Actual == 0 ? 0 : (float)System.Math.Round(Data[i].Target * scaleRatio, 0);
                    float y1 = (float)rowHeight;

                    float x0_ = x;
                    float y0_ = y;
                    float x1_ = (float)System.Math.Round(Data[i].Actual * scaleRatio, 0);

                    float x0_text = x;
                    float y0_text = (float)y + 60;
                    float y1_ = (float)rowHeight;
                    float xText = 25;

                    SKPath statsBackgroundBorderPath = new SKPath();
                    statsBackgroundBorderPath.MoveTo(xText, y0_text);
                    float startBorderX = System.Math.Max(x1_ - 50, 300);
                    statsBackgroundBorderPath.LineTo(xText + startBorderX + 125, y0_text);


                    using (var emptyRectPaint = new SKPaint
                    {
                        IsAntialias = false,
                        IsStroke = false,
                        Color = Color.FromHex("#EAECED").ToSKColor()
                    })
                    using (var colPaint = new SKPaint
                    {
                        IsAntialias = true,
                        IsStroke = false,
                        Color = Data[i].BackgroundColor.ToSKColor()
                    })
                    using (var textPaint = new SKPaint
                    {
                        TextSize = 28,
                        IsAntialias = true,
                        Color = SKColors.Black,
                        IsStroke = false
                    })
                    {
                        canvas.DrawRect(x0, y0, x1, y1, emptyRectPaint);
                        canvas.DrawRect(x0_, y0_, x1_, y1_, colPaint);
                        canvas.DrawText(Data[i].Text, xText, y0_text, textPaint);
                        textPaint.TextAlign = SKTextAlign.Left;

                        // The values caption is drawn in white inside the actual bar when it fits
                        // with 25 pixels to spare. Otherwise it is drawn in black just past the
                        // bar's right end.
                        if (textPaint.MeasureText(Data[i].ValuesText) + 25 < x1_)
                        {
                            textPaint.Color = SKColor.Parse("#FFFFFF");
                            canvas.DrawText(Data[i].ValuesText, x0_ + 25, y0_text, textPaint);
                        }
                        else
                        {
                            canvas.DrawText(Data[i].ValuesText, x0_ + x1_ + 25, y0_text, textPaint);
                        }
                    }

                    y = y + (float)rowHeight;
                }

                // For example, three rows end with y at 300 pixels; with a scale factor of 3,
                // HeightRequest becomes 100 layout units.
                HeightRequest = y / scaleFactor;
            }
            catch (Exception)
            {
                // Any exception thrown while drawing ends this paint pass silently, leaving
                // whatever was already drawn.
                return;
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only replacing the Data property triggers a redraw; adding items to the existing
            // list raises no property change. Setting Data to null does not clear the drawing.
            if (propertyName == "Data" && Data != null)
            {
                Device.BeginInvokeOnMainThread(InvalidateCanvas);
            }
        }

        private void InvalidateCanvas()
        {
            // Requests a repaint of Canvas. It runs through BeginInvokeOnMainThread so that Data
            // can be set from any thread.
            Canvas.InvalidateSurface();
        }
    }
}
