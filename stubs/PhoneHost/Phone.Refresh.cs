using System.Linq;
using Xamarin.Forms;

namespace PhoneHost
{
    /// <summary>
    /// Pull-to-refresh.
    /// </summary>
    public partial class Phone
    {
        /// <summary>
        /// "refresh": the finger pulls the refresh view on screen down; as the platform's renderer
        /// does, it sets IsRefreshing, which raises Refreshing and runs the Command.
        /// </summary>
        void PullToRefresh()
        {
            var view = Shown(TopPage).OfType<RefreshView>().FirstOrDefault() ?? throw new PhoneException("nothing on screen refreshes");
            view.SetValueFromRenderer(RefreshView.IsRefreshingProperty, true);
        }
    }
}
