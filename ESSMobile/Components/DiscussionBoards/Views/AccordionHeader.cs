/*
 * Builds a collapsible section: a tappable header row with an arrow and a label, stacked above a
 * body view supplied through Content. A tap on the header flips the body's visibility and swaps
 * the arrow between a down icon for open and a right icon for closed. It then reports the tap to
 * the owner's callback. Collapse lets the owner close a section from outside without raising that
 * callback.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ESSMobile.Components.DiscussionBoards.Views
{
    public class AccordionHeader : StackLayout
    {
        /// <summary>
        /// Called after every tap, whether that tap opened or closed the section; may be null.
        /// </summary>
        readonly Action<AccordionHeader> toggled;
        SvgCachedImage arrowImage;

        /// <summary>
        /// The wrapping ContentView stays fixed while its inner view is replaced, so toggling
        /// visibility works whatever view is set here.
        /// </summary>
        public View Content
        {
            get
            {
                return content.Content;
            }
            set
            {
                content.Content = value;
            }
        }

        ContentView content;

        public AccordionHeader(string headerName, Action<AccordionHeader> toggled)
        {
            this.toggled = toggled;
            Spacing = 0;
            BuildView(headerName);
        }

        void BuildView(string header)
        {
            Frame headerFrame = new Frame
            {
                Padding = 0,
                HasShadow = false,
            };
            headerFrame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromHex("#FFFFFF"), Color.FromHex("#2C2C2C"));
            headerFrame.SetAppThemeColor(Frame.BorderColorProperty, Color.FromHex("#BABABA"), Color.FromHex("#4E4F4F"));
            
            StackLayout headerStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 50,
                Padding = new Thickness(20, 0),
                Spacing = 20
            };

            headerStack.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromHex("#FFFFFF"), Color.FromHex("#2C2C2C"));

            headerFrame.Content = headerStack;

            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += Gesture_Tapped;
            // The recognizer is on the header row only, so taps inside the body never toggle the
            // section.
            headerStack.GestureRecognizers.Add(tap);

            arrowImage = new SvgCachedImage()
            {
                HeightRequest = 15,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            // The down arrow matches the initial state; the arrow is the only open/closed cue.
            arrowImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_down_black.svg", "dark_arrow_down_black.svg");
            headerStack.Children.Add(arrowImage);

            Label tabHeader = new Label { Text = header, StyleClass = new List<string> { "Default" } };
            tabHeader.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            headerStack.Children.Add(tabHeader);
            // The frame goes in first and the body second, so the body sits directly under the
            // header with no gap because Spacing is 0.
            Children.Add(headerFrame);

            content = new ContentView
            {
                Margin = 0,
                Padding = 0
            };
            Children.Add(content);
        }

        void Gesture_Tapped(object sender, EventArgs e)
        {
            // The body starts visible to match the down arrow, so the first tap hides it.
            content.IsVisible = !content.IsVisible;
            // The arrow follows the new state: down when the body is now shown, right when it is
            // hidden; each choice sets both a light and a dark theme image.
            if (content.IsVisible)
                arrowImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_down_black.svg", "dark_arrow_down_black.svg");
            else
                arrowImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_right_black_simple.svg", "dark_arrow_right_black_simple.svg");
            // Runs only after the body and the arrow already show the new state.
            toggled?.Invoke(this);
        }

        /// <summary>
        /// Forces the closed state and the right arrow. Unlike a tap, it does not invoke the
        /// toggled callback, so an owner can call it from inside that callback without re-entering
        /// it.
        /// </summary>
        public void Collapse()
        {
            content.IsVisible = false;
            arrowImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_right_black_simple.svg", "dark_arrow_right_black_simple.svg");
        }
    }
}
