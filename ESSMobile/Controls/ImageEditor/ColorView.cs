/*
 * Draws a small round swatch filled with its own Color and, when tapped, raises ColorSelected with
 * whatever Color it holds at that moment. Color is a bindable property, so a swatch can be set
 * from code or XAML and recolors itself whenever the value changes.
 */
using System;
using Xamarin.Forms;

namespace ESSMobile.Controls.ImageEditor
{
    public class ColorView : Frame
    {
        public event ColorSelectedDelegate ColorSelected;

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ColorView));
        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }

        public delegate void ColorSelectedDelegate(Color color);

        public ColorView() : base()
        {
            WidthRequest = 32;
            HeightRequest = 32;
            Padding = 0;
            // A radius of half the 32-unit width and height turns the square frame into a circle.
            CornerRadius = 16;
            // Binding BackgroundColor to this view's own Color property means that any later
            // change to Color repaints the swatch, with no handler needed.
            SetBinding(BackgroundColorProperty, new Binding(nameof(Color), source: this));
            HasShadow = false;
            VerticalOptions = LayoutOptions.Center;
            HorizontalOptions= LayoutOptions.Start;
            BorderColor = Color.Black;

            var tap = new TapGestureRecognizer();
            tap.Tapped += (object o, EventArgs s) =>
            {
                // Reads Color at tap time, not at construction, so the handler always gets the
                // current value; with no subscribers the tap does nothing.
                ColorSelected?.Invoke(Color);
            };

            GestureRecognizers.Add(tap);
        }
    }
}
