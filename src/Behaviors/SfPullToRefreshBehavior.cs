using Syncfusion.SfPullToRefresh.XForms;
using Xamarin.Forms;

namespace GarleRo.Behaviors
{
    /// <summary>Ends a pull-to-refresh at once: the list it holds is kept up to date by its view model.</summary>
    public class SfPullToRefreshBehavior : Behavior<SfPullToRefresh>
    {
        protected override void OnAttachedTo(SfPullToRefresh pullToRefresh)
        {
            base.OnAttachedTo(pullToRefresh);
            pullToRefresh.Refreshing += PullToRefresh_Refreshing;
        }

        protected override void OnDetachingFrom(SfPullToRefresh pullToRefresh)
        {
            pullToRefresh.Refreshing -= PullToRefresh_Refreshing;
            base.OnDetachingFrom(pullToRefresh);
        }

        static void PullToRefresh_Refreshing(object sender, System.EventArgs e) => ((SfPullToRefresh)sender).IsRefreshing = false;
    }
}
