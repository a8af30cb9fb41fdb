/*
 * Builds, in code, the view for one discussion entry: a header line showing sender and date, then
 * a bulleted, word-wrapped message. The bindings name properties of whatever object becomes the
 * view's BindingContext.
 */
using System;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeCards.Views
{
    public partial class TimeCardDayPage : ContentPage
    {
        #region · Methods ·
        /// <summary>
        /// Each call creates a new, separate view tree. Child elements inherit the BindingContext
        /// of the returned layout, so all three bindings resolve against the same item.
        /// </summary>
        private object LoadDataTemplate()
        {
            var senderSpan = new Span();
            senderSpan.SetBinding(Span.TextProperty, "Sender");

            var dateSpan = new Span();
            dateSpan.SetBinding(Span.TextProperty, "Date");

            // The literal space span keeps sender and date apart; Sender "A" and Date "B" display
            // as "A B".
            var headerLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        senderSpan,
                        new Span { Text = " " },
                        dateSpan
                    }
                }
            };

            // Start alignment keeps the bullet beside the first line when the message wraps onto
            // several lines.
            var bulletLabel = new Label
            {
                Text = "•",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                VerticalOptions = LayoutOptions.Start
            };

            // WordWrap with MaxLines 99 lets a long message wrap across up to 99 lines.
            var messageLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                MaxLines = 99,
                LineBreakMode = LineBreakMode.WordWrap
            };
            messageLabel.SetBinding(Label.TextProperty, "Message");

            var messageRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    bulletLabel,
                    messageLabel
                }
            };

            // A StackLayout stacks vertically by default, so the header sits above the message
            // row.
            return new StackLayout
            {
                Children =
                {
                    headerLabel,
                    messageRow
                }
            };
        }
        #endregion
    }
}
