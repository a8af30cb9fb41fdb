/*
 * Hooks tab reselection on an Android bottom-navigation tabbed page and broadcasts it through
 * MessagingCenter. When the page is first attached, the renderer finds the bottom navigation view
 * among its children and registers itself as the reselect listener.
 */
using Android.Content;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;


namespace ESSMobile.Droid.Renderers
{

    public class CustomTabbedPageRenderer : TabbedPageRenderer, NavigationBarView.IOnItemReselectedListener
    {
        public CustomTabbedPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TabbedPage> e)
        {
            base.OnElementChanged(e);
            // Runs only on first attachment, when there is no previous element.
            if (e.OldElement == null && e.NewElement != null)
            {
                // Searches two levels deep: each child view group, then that group's own children.
                for (int j = 0; j <= ViewGroup.ChildCount - 1; j++)
                {
                    if (ViewGroup.GetChildAt(j) is ViewGroup bottom_tabbar)
                    {
                        for (int i = 0; i <= bottom_tabbar.ChildCount - 1; i++)
                        {
                            if (bottom_tabbar.GetChildAt(i) is BottomNavigationView bottom_navigation)
                            {
                                bottom_navigation.SetOnItemReselectedListener(this);
                            }
                        }
                    }
                }
            }
        }

        public void OnNavigationItemReselected(IMenuItem item)
        {
            // Subscribers must use sender type object and the exact message name to receive it.
            if (item.IsChecked)
                MessagingCenter.Send<object>(this, "TabClicked");
        }
    }
}
