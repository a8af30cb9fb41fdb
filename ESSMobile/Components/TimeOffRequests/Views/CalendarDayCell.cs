/*
 * Draws one calendar day as an AbsoluteLayout whose Frame fills the cell and holds a centred label
 * with the day number. A tap on the frame raises DateClicked with the date and the cell, but only
 * when the cell is not disabled. Selection never changes on a tap; callers set it through
 * SetSelected or Toggle, which recolour the frame and label. OnSizeAllocated rounds the frame's
 * corners from the width the cell is given.
 */
using System;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using Xamarin.Essentials;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    public class CalendarDayCell : AbsoluteLayout
    {
        private readonly Frame frame;
        private readonly Label dateLabel;

        public Color TextColor { get; set; }

        public DateTime Date { get; }

        public bool IsDisabled { get; set; }

        private bool selected;

        /// <summary>
        /// Read-only from outside; only SetSelected and Toggle change it, so the colours stay in
        /// step with the flag.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.selected;
            }
        }

        public delegate void DateClickedDelegate(DateClickedEventArgs e);

        public event DateClickedDelegate DateClicked;

        public CalendarDayCell(DateTime date, Color textColor, bool isDisabled = false)
        {
            this.Date = date;

            this.BackgroundColor = Application.Current.RequestedTheme == OSAppTheme.Dark ? Color.FromHex("#0C0C0C") : Color.White;
            this.TextColor = textColor;

            this.IsDisabled = isDisabled;

            var bgColor = Color.White;

            // IsDisabled is publicly settable, but only the constructor and SetSelected read it
            // for colours, so changing it later shows nothing until the next SetSelected.
            if (this.IsDisabled)
            {
                bgColor = Color.LightGray;
            }

            this.frame = new Frame
            {
                Margin = new Thickness(7, 7, 7, 7),
                Padding = new Thickness(0),
                HasShadow = false,
                BackgroundColor = bgColor,
            };

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += Tapped_Tapped;
            this.frame.GestureRecognizers.Add(tapGestureRecognizer);

            this.dateLabel = new Label
            {
                Text = date.Day.ToString(),
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = this.TextColor,
            };

            this.frame.Content = this.dateLabel;

            // The proportional rectangle (0, 0, 1, 1) with AbsoluteLayoutFlags.All makes the frame
            // fill the whole cell.
            this.Children.Add(this.frame, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
        }

        private void Tapped_Tapped(object sender, EventArgs e)
        { 
            if (this.IsDisabled == false)
            {
                this.DateClicked?.Invoke(new DateClickedEventArgs { Date = this.Date, Cell = this });
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Widths of zero or less, as before layout, are skipped so no negative radius is set.
            if (width > 0)
            {
                if(DeviceInfo.Idiom == DeviceIdiom.Tablet)
                {
                    // 14 is the two 7-unit margins, so the radius is half the frame's own width; a
                    // width of 50 gives (50 - 14) / 2 = 18.
                    this.frame.CornerRadius = (float)(width - 14) / 2;
                }
                else
                {
                    this.frame.CornerRadius = (float)(width - 12) / 2;
                }
            }
        }

        public void SetSelected(bool selected)
        {
            var bgColor = Color.White;

            if (this.IsDisabled)
            {
                bgColor = Color.LightGray;
            }

            this.selected = selected;

            // When unselected, the frame goes back to the same white or light grey the constructor
            // chose.
            this.frame.BackgroundColor = selected ? Color.FromHex("#0177BC") : bgColor;
            this.dateLabel.TextColor = selected ? Color.White : this.TextColor;
        }

        public void Toggle()
        {
            this.SetSelected(!this.selected);
        }
    }

    public class DateClickedEventArgs : EventArgs
    {
        public DateTime Date { get; set; }

        public CalendarDayCell Cell { get; set; }

    }
}
