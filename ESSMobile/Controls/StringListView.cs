/*
 * Shows each item of ItemsSource as a medium-sized label, stacked with no gap between rows. The
 * property hands its items to BindableLayout, which builds the labels from the item template the
 * constructor sets.
 */
using System.Collections;
using Xamarin.Forms;

namespace ESSMobile.Controls
{
    /// <summary>
    /// A vertical list of strings, one label each, for short lists such as a shift's activity
    /// names.
    /// </summary>
    public class StringListView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(StringListView), null,
                propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemsSource(bindable, (IEnumerable)newValue));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public StringListView()
        {
            Spacing = 0;
            BindableLayout.SetItemTemplate(this, new DataTemplate(() =>
            {
                var label = new Label { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) };
                // Binding to "." uses the item itself as the label's text rather than one of its
                // properties.
                label.SetBinding(Label.TextProperty, ".");
                return label;
            }));
        }
    }
}
