/*
 * Puts seven home pages into one tabbed page, in tab order. Every page but the calendar gets its
 * tab title here; CalendarHomePage sets its own title.
 */
using GarleRo.Views.Catalog;
using Xamarin.Forms;

namespace GarleRo.Views.Home
{
    /// <summary>The main page's detail: the app's home pages, one a tab.</summary>
    public class HomeTabbedPage : TabbedPage
    {
        public HomeTabbedPage()
        {
            Children.Add(new MyClosetHomePage { Title = "My Membership" });
            Children.Add(new SeeSnapHomePage { Title = "Season Pass" });
            Children.Add(new GPSHomePage { Title = "Food Menus" });
            Children.Add(new CalendarHomePage());
            Children.Add(new Messages.MessagesHomePage { Title = "Messages" });
            Children.Add(new MenuHomePage { Title = "Main Menu" });
            Children.Add(new ProductHomePage { Title = "Products" });
        }
    }
}
