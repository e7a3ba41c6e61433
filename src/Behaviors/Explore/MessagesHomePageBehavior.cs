/*
 * Gives the messages page a view model built with the cart service. It hooks the page's Appearing
 * event to update the cart count, and the pull-to-refresh control's Refreshing event to reload
 * messages. It removes both handlers again on detach.
 */
using GarleRo.DataService;
using GarleRo.ViewModels.Messages;
using Syncfusion.SfPullToRefresh.XForms;
using Xamarin.Forms;

namespace GarleRo.Behaviors.Explore
{
    /// <summary>Gives the messages page its view model; pulling the list down reloads the messages.</summary>
    public class MessagesHomePageBehavior : Behavior<ContentPage>
    {
        protected override void OnAttachedTo(ContentPage page)
        {
            base.OnAttachedTo(page);
            var cartDataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<ICartDataService>() : DataService.TypeLocator.Resolve<ICartDataService>();
            page.BindingContext = new MessagesHomePageViewModel(cartDataService);
            // The page must hold an SfPullToRefresh named pullToRefresh, both here and on detach.
            page.FindByName<SfPullToRefresh>("pullToRefresh").Refreshing += PullToRefresh_Refreshing;
            page.Appearing += Page_Appearing;
        }

        protected override void OnDetachingFrom(ContentPage page)
        {
            page.FindByName<SfPullToRefresh>("pullToRefresh").Refreshing -= PullToRefresh_Refreshing;
            page.Appearing -= Page_Appearing;
            base.OnDetachingFrom(page);
        }

        static void Page_Appearing(object sender, System.EventArgs e) => ((MessagesHomePageViewModel)((Page)sender).BindingContext).UpdateCartItemCount();

        /// <summary>
        /// The view model is read from the pull control's own BindingContext, which it inherits
        /// from the page. LoadMessages is called without waiting for anything, and then the spinner
        /// is turned off straight away.
        /// </summary>
        static void PullToRefresh_Refreshing(object sender, System.EventArgs e)
        {
            var pullToRefresh = (SfPullToRefresh)sender;
            ((MessagesHomePageViewModel)pullToRefresh.BindingContext).LoadMessages();
            pullToRefresh.IsRefreshing = false;
        }
    }
}
