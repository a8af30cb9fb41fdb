/*
 * Fills a leaderboard list cell from a LeaderboardRow each time its binding context changes. Fixed
 * labels and the rank image come straight from the row. The Top5StackLayout stack is emptied and
 * rebuilt with one horizontal line per entry in LeaderboardData. Each line holds a divider bar, a
 * "#n" position, an optional round profile picture from BuildProfileImage (only when
 * App.Singleton.Version is at least 4.0), the employee name and a formatted value, banded by index
 * in light and dark theme colours.
 */
using System;
using ESSMobile.Components.Rankings.Classes;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Rankings.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaderboardRowCell : ViewCell
    {
        public LeaderboardRowCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs each time the binding context is set or replaced; if the new context is not a
        /// LeaderboardRow, including null, nothing is touched and whatever was shown before stays
        /// on screen.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is LeaderboardRow row)
            {
                TitleLabel.Text = row.Title;
                YouLabel.Text = App.Singleton.LanguageStrings.ESS_LeaderboardCurrentEmployee;
                RankLabel.Text = row.CurrentEmployeeRank;
                RankImage.Source = row.CurrentEmployeeIcon;
                ChangeToTargetTitleLabel.Text = App.Singleton.LanguageStrings.Statistics_ShowPercent;
                ChangeToTargetValueLabel.Text = row.CurrentEmployeePercentToTarget;

                // The stack is rebuilt from scratch on every binding, so earlier lines must be
                // removed first or a rebound cell would show the old entries followed by the new
                // ones.
                if(Top5StackLayout.Children.Count > 0)
                    Top5StackLayout.Children.Clear();   

                // A null LeaderboardData leaves the stack empty, while the header labels above are
                // still filled.
                if (row.LeaderboardData != null)
                {
                    for (int i = 0; i < row.LeaderboardData.Count; i++)
                    {
                        var item = row.LeaderboardData[i];


                        // employee profile image
                        var profileFrame = new Frame();

                        // The empty Frame above is only a placeholder and is never shown; the same
                        // version test guards adding the picture below, so both checks must stay
                        // in step.
                        if (App.Singleton.Version >= 4.0f)
                        {
                            profileFrame = BuildProfileImage(item.FileID);
                        }

                        var layout = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                        };
                        // The index parity picks the band colour, with the first value for the
                        // light theme and the second for the dark theme; for example, i = 0 takes
                        // the even colours and i = 1 the odd ones. Every view on the line repeats
                        // the same choice so the whole line shares one band.
                        layout.SetAppThemeColor(StackLayout.BackgroundColorProperty,
                        i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd,
                        i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);

                        // The position text comes from list order, not from any rank field: the
                        // entry at index 0 shows "#1" and index 4 shows "#5".
                        var rankContentView = new ContentView()
                        {
                            Content = new Label()
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Text = "#" + (i + 1).ToString(),
                                TextColor = HelperMethods.LABELCOLOR,
                            },
                            HeightRequest = 30,
                            Margin = new Thickness(0),

                        };
                        rankContentView.SetAppThemeColor(ContentView.BackgroundColorProperty,
                        i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd,
                        i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);


                        var employeeContentView = new ContentView()
                        {
                            Content = new Label()
                            {
                                Text = item.StoreEmployee,
                                Margin = new Thickness(20, 0, 0, 0)
                            },
                            HeightRequest = 30,
                            Margin = new Thickness(20, 0, 0, 0)
                        };
                        employeeContentView.SetAppThemeColor(ContentView.BackgroundColorProperty,
                        i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd,
                        i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);


                        var progressContentView = new ContentView()
                        {
                            Content = new Label()
                            {
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                Text = item.FormattedValue,
                                Margin = new Thickness(0, 0, 20, 0)
                            },
                            HeightRequest = 30,
                            Margin = new Thickness(0),
                            HorizontalOptions = LayoutOptions.EndAndExpand
                        };
                        progressContentView.SetAppThemeColor(ContentView.BackgroundColorProperty,
                        i % 2 == 0 ? HelperMethods.LightEven : HelperMethods.LightOdd,
                        i % 2 == 0 ? HelperMethods.DarkEven : HelperMethods.DarkOdd);


                        // A 2-unit-wide bar in the label colour forms the left edge of each line.
                        layout.Children.Add(new BoxView()
                        {
                            WidthRequest = 2,
                            BackgroundColor = HelperMethods.LABELCOLOR
                        });
                        layout.Children.Add(rankContentView);
                        // Child order sets the left-to-right order: bar, position, picture when
                        // present, name, then value pushed to the end.
                        if(App.Singleton.Version >= 4.0f)
                        {
                            layout.Children.Add(profileFrame);
                        }
                        layout.Children.Add(employeeContentView);
                        layout.Children.Add(progressContentView);

                        Top5StackLayout.Children.Add(layout);
                    }
                }
            }
        }

        /// <summary>
        /// Method to load the image from the upload or profile image and create the mark up for the ui
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="fileID">File id of the profile image.</param>
        private Frame BuildProfileImage(int fileID)
        {

            // With a 30 by 30 size and a corner radius of half that (15), the frame is a circle,
            // and clipping to bounds trims the aspect-filled image to that circle.
            var frame = new Frame()
            {
                HeightRequest = 30,
                WidthRequest = 30,
                CornerRadius = 15,
                HasShadow = false,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.LightGray,
                IsClippedToBounds = true,
                Margin = new Thickness(10, 0, 0, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Start


            };

            var image = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0)
            };

            // get the image from the file manager
            if(fileID > 0)
            {
                // Only a positive file id is turned into a remote URL; zero or negative ids fall
                // through to the bundled pictures, which switch with the light and dark theme.
                string imgurl = HelperMethods.ImageUrl(fileID, true, 150);
                image.Source = imgurl;
            }
            else
            {
                // fall back to static image if no profile image is set
                image.SetOnAppTheme<ImageSource>(Image.SourceProperty, "employee_Profile.png", "dark_employee_profile.png");
            }

            

            // The image is wrapped in the frame so the caller can add a single round view to the
            // line.
            frame.Content = image;
            return frame;

        }
    }
}
