/*
 * Builds the view in code: a visible tablet layout of seven equal columns, each a header label
 * over a bound list, and a hidden single-list mobile layout, stacked into Body.
 */
using Xamarin.Forms;

namespace ESSMobile.Components.ShiftExchange.Views
{
	public partial class ShiftExchangeDayView : BaseContentView
	{
		private StackLayout ShiftExchangeTabletView;
		private StackLayout ShiftExchangeMobileView;
		/// <summary>
		/// The seven day-header labels start without text.
		/// </summary>
		private Label Header1, Header2, Header3, Header4, Header5, Header6, Header7;

		private void InitializeComponent()
		{
			var page = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
			};

			ShiftExchangeTabletView = new StackLayout();
			ShiftExchangeTabletView.VerticalOptions = LayoutOptions.FillAndExpand;
			ShiftExchangeTabletView.HorizontalOptions = LayoutOptions.FillAndExpand;
			ShiftExchangeTabletView.IsVisible = true;

			var day = new StackLayout();
			var col = new Grid();

			col.RowSpacing = 0;
			col.ColumnSpacing = 0;
			col.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			col.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			#region Day1
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 0);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header1 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}
			#endregion

			#region Day2
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 1);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header2 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}

			#endregion

			#region Day3
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 2);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header3 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}
			#endregion

			#region Day4
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 3);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header4 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}
			#endregion

			#region Day5
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 4);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header5 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}
			#endregion

			#region Day6
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 5);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header6 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}
			#endregion

			#region Day7
			{

				var frame = new ContentView
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#eaeced"),
					Padding = 1,
					HeightRequest = 60,
				};
				frame.SetValue(Grid.RowProperty, 0);
				frame.SetValue(Grid.ColumnProperty, 6);

				ContentView frame1 = new ContentView
				{
					Margin = new Thickness(0),
					BackgroundColor = Color.FromHex("#adeafd"),
				};

				frame1.Content = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(2),
					TextColor = Color.Black,
					LineBreakMode = LineBreakMode.TailTruncation
				};

				Header7 = (Label)frame1.Content;

				frame.Content = frame1;

				col.Children.Add(frame);
			}
			#endregion

			day.Children.Add(col);
			ShiftExchangeTabletView.Children.Add(day);

			var dayData = new StackLayout();
			dayData.VerticalOptions = LayoutOptions.FillAndExpand;
			dayData.Spacing = 0;

			var cell0 = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
			cell0.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			cell0.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			ListView cell01 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell01.SetBinding(ListView.ItemsSourceProperty, "Day0Data");
			cell01.SetValue(Grid.RowProperty, 0);
			cell01.SetValue(Grid.ColumnProperty, 0);

			cell01.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell01);
			ListView cell02 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell02.SetBinding(ListView.ItemsSourceProperty, "Day1Data");
			cell02.SetValue(Grid.RowProperty, 0);
			cell02.SetValue(Grid.ColumnProperty, 1);

			cell02.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell02);
			ListView cell03 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell03.SetBinding(ListView.ItemsSourceProperty, "Day2Data");
			cell03.SetValue(Grid.RowProperty, 0);
			cell03.SetValue(Grid.ColumnProperty, 2);

			cell03.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell03);
			ListView cell04 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell04.SetBinding(ListView.ItemsSourceProperty, "Day3Data");
			cell04.SetValue(Grid.RowProperty, 0);
			cell04.SetValue(Grid.ColumnProperty, 3);

			cell04.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell04);
			ListView cell05 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell05.SetBinding(ListView.ItemsSourceProperty, "Day4Data");
			cell05.SetValue(Grid.RowProperty, 0);
			cell05.SetValue(Grid.ColumnProperty, 4);

			cell05.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell05);
			ListView cell06 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell06.SetBinding(ListView.ItemsSourceProperty, "Day5Data");
			cell06.SetValue(Grid.RowProperty, 0);
			cell06.SetValue(Grid.ColumnProperty, 5);

			cell06.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell06);
			ListView cell07 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell07.SetBinding(ListView.ItemsSourceProperty, "Day6Data");
			cell07.SetValue(Grid.RowProperty, 0);
			cell07.SetValue(Grid.ColumnProperty, 6);

			cell07.ItemTemplate = CreateDayItemTemplate();
			cell0.Children.Add(cell07);
			dayData.Children.Add(cell0);
			ShiftExchangeTabletView.Children.Add(dayData);
			page.Children.Add(ShiftExchangeTabletView);

			ShiftExchangeMobileView = new StackLayout();
			ListView cell1 = new ListView { HasUnevenRows = true, SeparatorVisibility = SeparatorVisibility.None };
			cell1.SetBinding(ListView.ItemsSourceProperty, "MobileViewData");

			cell1.ItemTemplate = CreateMobileTemplate();
			ShiftExchangeMobileView.Children.Add(cell1);
			ShiftExchangeMobileView.VerticalOptions = LayoutOptions.FillAndExpand;
			ShiftExchangeMobileView.HorizontalOptions = LayoutOptions.FillAndExpand;
			ShiftExchangeMobileView.IsVisible = false;
			page.Children.Add(ShiftExchangeMobileView);
			Body = page;
		}

	}
}
