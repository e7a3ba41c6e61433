/*
 * Shows the club calendar: a Syncfusion calendar whose events come from CalendarInlineEvents on a
 * new CalendarHomePageViewModel, set as the page's binding context.
 */
using GarleRo.ViewModel.Home;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;

namespace GarleRo.Views.Home
{
    /// <summary>The club's calendar: the season's events.</summary>
    public class CalendarHomePage : ContentPage
    {
        public CalendarHomePage()
        {
            Title = "Calendar";
            BindingContext = new CalendarHomePageViewModel();
            var calendar = new SfCalendar();
            calendar.SetBinding(SfCalendar.DataSourceProperty, "CalendarInlineEvents");
            Content = calendar;
        }
    }
}
