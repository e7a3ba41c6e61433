/*
 * Builds a fixed schedule of 39 Syncfusion calendar inline events in the constructor and exposes
 * them through a single collection property. Each event is a new CalendarInlineEvent given literal
 * start and end DateTime values, a subject string and one of three colors (Yellow, Cyan,
 * LimeGreen), then appended to the collection. Events are created in five groups, one calendar
 * month per group. Each group is added only after all of its objects exist, and the Add order
 * matches start-time order, so the finished collection is chronological. Nothing is loaded from
 * elsewhere, so an instance is complete as soon as the constructor returns.
 */
using Syncfusion.SfCalendar.XForms;
using System;
using System.Linq;
using Xamarin.Forms;

namespace GarleRo.ViewModel.Home
{
    /// <summary>
    /// Its only state is the event collection, and it implements no property-change interface, so
    /// bindings are not told when that property is reassigned.
    /// </summary>
    public class CalendarHomePageViewModel
    {
        /// <summary>
        /// The inline initializer runs before the constructor body, so every Add call below has a
        /// non-null target. CalendarEventCollection is the collection type SfCalendar takes for its
        /// DataSource. The setter is public, so assigning a different collection after construction
        /// drops every event added here unless the caller copies them over.
        /// </summary>
        public CalendarEventCollection CalendarInlineEvents { get; set; } = new Syncfusion.SfCalendar.XForms.CalendarEventCollection();

        /// <summary>
        /// Every event follows the same steps: create it, set StartTime and EndTime, set Subject
        /// and Color, then Add it. The DateTime values are built without a DateTimeKind, so they
        /// have Kind Unspecified and act as plain wall-clock times with no time-zone conversion.
        /// Every end time falls later on the same day as its start, and the latest end is 22:00, so
        /// no event crosses midnight.
        /// </summary>
        public CalendarHomePageViewModel()
        {
            // This is the widest span in its group, 10:00 to 20:00, which is ten hours. The next
            // two events start inside it, so this day shows overlapping entries rather than a
            // sequence.
            CalendarInlineEvent Pool_Opens = new CalendarInlineEvent();
            Pool_Opens.StartTime = new DateTime(2021, 05, 29, 10, 00, 00);
            Pool_Opens.EndTime = new DateTime(2021, 05, 29, 20, 00, 00);
            Pool_Opens.Subject = "Pool Opens";
            Pool_Opens.Color = Color.Yellow;


            // Runs from 10:30 to 11:00, thirty minutes wholly inside the previous event. Its end
            // equals the next event's start, so the two touch without overlapping.
            CalendarInlineEvent First_Splash = new CalendarInlineEvent();
            First_Splash.StartTime = new DateTime(2021, 05, 29, 10, 30, 00);
            First_Splash.EndTime = new DateTime(2021, 05, 29, 11, 00, 00);
            First_Splash.Subject = "First Splash";
            First_Splash.Color = Color.Cyan;

            CalendarInlineEvent House_Reggae_Band = new CalendarInlineEvent();
            House_Reggae_Band.StartTime = new DateTime(2021, 05, 29, 11, 00, 00);
            House_Reggae_Band.EndTime = new DateTime(2021, 05, 29, 16, 00, 00);
            House_Reggae_Band.Subject = "House Reggae Band";
            House_Reggae_Band.Color = Color.LimeGreen;

            CalendarInlineEvent Live_Music = new CalendarInlineEvent();
            Live_Music.StartTime = new DateTime(2021, 05, 30, 16, 00, 00);
            Live_Music.EndTime = new DateTime(2021, 05, 30, 19, 00, 00);
            Live_Music.Subject = "Live Music by Dana Holt Solo Acoustic";
            Live_Music.Color = Color.Cyan;

            CalendarInlineEvent Memorial_Day = new CalendarInlineEvent();
            Memorial_Day.StartTime = new DateTime(2021, 05, 31, 12, 00, 00);
            Memorial_Day.EndTime = new DateTime(2021, 05, 31, 16, 00, 00);
            Memorial_Day.Subject = "Memorial Day Food Specials and DJ";
            Memorial_Day.Color = Color.Cyan;

            // The first group is appended only after all five objects are built. The Add order
            // follows start time, which keeps the collection chronological for anything that reads
            // it in sequence.
            CalendarInlineEvents.Add(Pool_Opens);
            CalendarInlineEvents.Add(First_Splash);
            CalendarInlineEvents.Add(House_Reggae_Band);
            CalendarInlineEvents.Add(Live_Music);
            CalendarInlineEvents.Add(Memorial_Day);

            // The second group uses the same pattern for eight events. The variable names are
            // local to this constructor, so they never reach the calendar; only Subject, times and
            // Color do.
            CalendarInlineEvent MardiGras_Night = new CalendarInlineEvent();
            MardiGras_Night.StartTime = new DateTime(2021, 06, 14, 16, 00, 00);
            MardiGras_Night.EndTime = new DateTime(2021, 06, 14, 20, 00, 00);
            MardiGras_Night.Subject = "Margarita Monday – Mexican Fiesta with Mariachi Band";
            MardiGras_Night.Color = Color.LimeGreen;

            CalendarInlineEvent Southern_BBQ = new CalendarInlineEvent();
            Southern_BBQ.StartTime = new DateTime(2021, 06, 18, 18, 00, 00);
            Southern_BBQ.EndTime = new DateTime(2021, 06, 18, 22, 00, 00);
            Southern_BBQ.Subject = "Southern BBQ Night with Live Music";
            Southern_BBQ.Color = Color.Cyan;

            CalendarInlineEvent Marple_Closed = new CalendarInlineEvent();
            Marple_Closed.StartTime = new DateTime(2021, 06, 19, 18, 00, 00);
            Marple_Closed.EndTime = new DateTime(2021, 06, 19, 22, 00, 00);
            Marple_Closed.Subject = "Marple Jr. Prom - Pool Closed";
            Marple_Closed.Color = Color.Cyan;

            CalendarInlineEvent Father_Day = new CalendarInlineEvent();
            Father_Day.StartTime = new DateTime(2021, 06, 20, 16, 00, 00);
            Father_Day.EndTime = new DateTime(2021, 06, 20, 19, 00, 00);
            Father_Day.Subject = "Happy Father Day - Live Music by Dana Holt";
            Father_Day.Color = Color.Cyan;

            // Runs from 15:00 to 16:30, ending ninety minutes before the next event on the same
            // day starts at 18:00. This same pairing of times repeats in later groups.
            CalendarInlineEvent Ice_Cream = new CalendarInlineEvent();
            Ice_Cream.StartTime = new DateTime(2021, 06, 25, 15, 00, 00);
            Ice_Cream.EndTime = new DateTime(2021, 06, 25, 16, 30, 00);
            Ice_Cream.Subject = "Ice Cream Social";
            Ice_Cream.Color = Color.Yellow;

            CalendarInlineEvent Float_Night = new CalendarInlineEvent();
            Float_Night.StartTime = new DateTime(2021, 06, 25, 18, 00, 00);
            Float_Night.EndTime = new DateTime(2021, 06, 25, 21, 00, 00);
            Float_Night.Subject = "Float Night - Wave Specials and DJ";
            Float_Night.Color = Color.Cyan;

            // At 10:00 to 22:00, twelve hours, this is the longest event in the whole collection.
            CalendarInlineEvent Fun_4th = new CalendarInlineEvent();
            Fun_4th.StartTime = new DateTime(2021, 06, 26, 10, 00, 00);
            Fun_4th.EndTime = new DateTime(2021, 06, 26, 22, 00, 00);
            Fun_4th.Subject = "Splash A Palooza! Decorate your Cabana Contest";
            Fun_4th.Color = Color.LimeGreen;

            CalendarInlineEvent Caribbean_Night = new CalendarInlineEvent();
            Caribbean_Night.StartTime = new DateTime(2021, 06, 27, 15, 00, 00);
            Caribbean_Night.EndTime = new DateTime(2021, 06, 27, 19, 00, 00);
            Caribbean_Night.Subject = "Caribbean Night - Music by Beg, Borrow and Steel";
            Caribbean_Night.Color = Color.Cyan;


            // Adds the eight second-group events in start-time order. Adding a new event out of
            // place in this list would break the chronological order the other groups keep.
            CalendarInlineEvents.Add(MardiGras_Night);
            CalendarInlineEvents.Add(Southern_BBQ);
            CalendarInlineEvents.Add(Marple_Closed);
            CalendarInlineEvents.Add(Father_Day);
            CalendarInlineEvents.Add(Ice_Cream);
            CalendarInlineEvents.Add(Float_Night);
            CalendarInlineEvents.Add(Fun_4th);
            CalendarInlineEvents.Add(Caribbean_Night);

            // The third group is the largest, with twelve events, built in start-time order like
            // the others.
            CalendarInlineEvent Family_BBQ_Smore = new CalendarInlineEvent();
            Family_BBQ_Smore.StartTime = new DateTime(2021, 07, 01, 17, 00, 00);
            Family_BBQ_Smore.EndTime = new DateTime(2021, 07, 01, 20, 00, 00);
            Family_BBQ_Smore.Subject = "Family BBQ and Smores";
            Family_BBQ_Smore.Color = Color.Cyan;

            CalendarInlineEvent Fourth_Party = new CalendarInlineEvent();
            Fourth_Party.StartTime = new DateTime(2021, 07, 04, 11, 00, 00);
            Fourth_Party.EndTime = new DateTime(2021, 07, 04, 16, 00, 00);
            Fourth_Party.Subject = "4th of July - God Bless America! DJ and BBQ";
            Fourth_Party.Color = Color.Cyan;

            CalendarInlineEvent House_Reggae = new CalendarInlineEvent();
            House_Reggae.StartTime = new DateTime(2021, 07, 10, 11, 00, 00);
            House_Reggae.EndTime = new DateTime(2021, 07, 10, 16, 00, 00);
            House_Reggae.Subject = "Live Music House Reggae Band";
            House_Reggae.Color = Color.LimeGreen;

            CalendarInlineEvent Splash_Sunday = new CalendarInlineEvent();
            Splash_Sunday.StartTime = new DateTime(2021, 07, 11, 18, 00, 00);
            Splash_Sunday.EndTime = new DateTime(2021, 07, 11, 22, 00, 00);
            Splash_Sunday.Subject = "Splash Sunday (Adults) - Wave Specials and Live Music";
            Splash_Sunday.Color = Color.Cyan;

            CalendarInlineEvent BBQ_Sunday = new CalendarInlineEvent();
            BBQ_Sunday.StartTime = new DateTime(2021, 07, 15, 17, 00, 00);
            BBQ_Sunday.EndTime = new DateTime(2021, 07, 15, 20, 00, 00);
            BBQ_Sunday.Subject = "Hawaiian Luau BBQ";
            BBQ_Sunday.Color = Color.Cyan;

            // Shares a day with the previous event: 17:00–20:00 and 18:00–22:00 overlap for two
            // hours, from 18:00 to 20:00. The calendar therefore receives two entries at once for
            // that stretch.
            CalendarInlineEvent Luau_Live = new CalendarInlineEvent();
            Luau_Live.StartTime = new DateTime(2021, 07, 15, 18, 00, 00);
            Luau_Live.EndTime = new DateTime(2021, 07, 15, 22, 00, 00);
            Luau_Live.Subject = "Live Music from Chris Palmer (Pool closes 8pm)";
            Luau_Live.Color = Color.Yellow;

            CalendarInlineEvent Movie_Night = new CalendarInlineEvent();
            Movie_Night.StartTime = new DateTime(2021, 07, 16, 18, 30, 00);
            Movie_Night.EndTime = new DateTime(2021, 07, 16, 21, 00, 00);
            Movie_Night.Subject = "Dive in Movie Night Popcorn and Pizza Specials";
            Movie_Night.Color = Color.Cyan;

            CalendarInlineEvent Thankyou_Night = new CalendarInlineEvent();
            Thankyou_Night.StartTime = new DateTime(2021, 07, 21, 16, 00, 00);
            Thankyou_Night.EndTime = new DateTime(2021, 07, 21, 20, 00, 00);
            Thankyou_Night.Subject = "Member Appreciation Night (No Guests) Games, Contests, DJ";
            Thankyou_Night.Color = Color.LimeGreen;

            CalendarInlineEvent Seafood_Boil = new CalendarInlineEvent();
            Seafood_Boil.StartTime = new DateTime(2021, 07, 24, 15, 00, 00);
            Seafood_Boil.EndTime = new DateTime(2021, 07, 24, 20, 00, 00);
            Seafood_Boil.Subject = "Seafood Boil - House Reggae Band";
            Seafood_Boil.Color = Color.Cyan;

            CalendarInlineEvent Santa = new CalendarInlineEvent();
            Santa.StartTime = new DateTime(2021, 07, 25, 14, 00, 00);
            Santa.EndTime = new DateTime(2021, 07, 25, 18, 00, 00);
            Santa.Subject = "Christmas in July with Special Appearance from Santa";
            Santa.Color = Color.LimeGreen;

            CalendarInlineEvent IceCream_Social = new CalendarInlineEvent();
            IceCream_Social.StartTime = new DateTime(2021, 07, 30, 15, 00, 00);
            IceCream_Social.EndTime = new DateTime(2021, 07, 30, 16, 30, 00);
            IceCream_Social.Subject = "Ice Cream Social ";
            IceCream_Social.Color = Color.Cyan;

            CalendarInlineEvent Float_July_Night = new CalendarInlineEvent();
            Float_July_Night.StartTime = new DateTime(2021, 07, 30, 18, 00, 00);
            Float_July_Night.EndTime = new DateTime(2021, 07, 30, 21, 00, 00);
            Float_July_Night.Subject = "Float Night - Wave Specials and DJ";
            Float_July_Night.Color = Color.Yellow;


            // Appends all twelve third-group events. Each object created above in this group is
            // added exactly once.
            CalendarInlineEvents.Add(Family_BBQ_Smore);
            CalendarInlineEvents.Add(Fourth_Party);
            CalendarInlineEvents.Add(House_Reggae);
            CalendarInlineEvents.Add(Splash_Sunday);
            CalendarInlineEvents.Add(BBQ_Sunday);
            CalendarInlineEvents.Add(Luau_Live);
            CalendarInlineEvents.Add(Movie_Night);
            CalendarInlineEvents.Add(Thankyou_Night);
            CalendarInlineEvents.Add(Seafood_Boil);
            CalendarInlineEvents.Add(Santa);
            CalendarInlineEvents.Add(IceCream_Social);
            CalendarInlineEvents.Add(Float_July_Night);


            // The fourth group has eight events. Several subjects repeat text used in earlier
            // groups, but each one is a separate CalendarInlineEvent instance with its own times.
            CalendarInlineEvent Family_BBQ_Smore_Aug = new CalendarInlineEvent();
            Family_BBQ_Smore_Aug.StartTime = new DateTime(2021, 08, 06, 17, 00, 00);
            Family_BBQ_Smore_Aug.EndTime = new DateTime(2021, 08, 06, 20, 00, 00);
            Family_BBQ_Smore_Aug.Subject = "Family BBQ and Smores";
            Family_BBQ_Smore_Aug.Color = Color.Cyan;

            CalendarInlineEvent MardiGras_Aug_Night = new CalendarInlineEvent();
            MardiGras_Aug_Night.StartTime = new DateTime(2021, 08, 09, 16, 00, 00);
            MardiGras_Aug_Night.EndTime = new DateTime(2021, 08, 09, 20, 00, 00);
            MardiGras_Aug_Night.Subject = "Margarita Monday – Mexican Fiesta with Mariachi Band";
            MardiGras_Aug_Night.Color = Color.Cyan;

            CalendarInlineEvent Moonlight_swim = new CalendarInlineEvent();
            Moonlight_swim.StartTime = new DateTime(2021, 08, 14, 18, 00, 00);
            Moonlight_swim.EndTime = new DateTime(2021, 08, 14, 22, 00, 00);
            Moonlight_swim.Subject = "Moonlight Swim & Trivia Live Music (Adults Only 6pm)";
            Moonlight_swim.Color = Color.Cyan;

            // Uses the same 15:00–16:30 then 18:00–21:00 pairing seen in earlier groups, with a
            // ninety-minute gap between the two events.
            CalendarInlineEvent Ice_Cream_Aug = new CalendarInlineEvent();
            Ice_Cream_Aug.StartTime = new DateTime(2021, 08, 20, 15, 00, 00);
            Ice_Cream_Aug.EndTime = new DateTime(2021, 08, 20, 16, 30, 00);
            Ice_Cream_Aug.Subject = "Ice Cream Social";
            Ice_Cream_Aug.Color = Color.Yellow;

            CalendarInlineEvent Float_Night_Aug = new CalendarInlineEvent();
            Float_Night_Aug.StartTime = new DateTime(2021, 08, 20, 18, 00, 00);
            Float_Night_Aug.EndTime = new DateTime(2021, 08, 20, 21, 00, 00);
            Float_Night_Aug.Subject = "Float Night - Wave Specials and DJ";
            Float_Night_Aug.Color = Color.Cyan;

            CalendarInlineEvent Live_Music_Aug = new CalendarInlineEvent();
            Live_Music_Aug.StartTime = new DateTime(2021, 08, 22, 14, 00, 00);
            Live_Music_Aug.EndTime = new DateTime(2021, 08, 22, 18, 00, 00);
            Live_Music_Aug.Subject = "Live Music from the Larkins";
            Live_Music_Aug.Color = Color.Cyan;

            CalendarInlineEvent MardiGras_Aug2_Night = new CalendarInlineEvent();
            MardiGras_Aug2_Night.StartTime = new DateTime(2021, 08, 23, 18, 00, 00);
            MardiGras_Aug2_Night.EndTime = new DateTime(2021, 08, 23, 21, 00, 00);
            MardiGras_Aug2_Night.Subject = "Margarita Monday – Mexican Fiesta with Mariachi Band";
            MardiGras_Aug2_Night.Color = Color.Cyan;

            CalendarInlineEvent Mardi_Gras_Date = new CalendarInlineEvent();
            Mardi_Gras_Date.StartTime = new DateTime(2021, 08, 28, 18, 00, 00);
            Mardi_Gras_Date.EndTime = new DateTime(2021, 08, 28, 22, 00, 00);
            Mardi_Gras_Date.Subject = "Mardi Gras Night (More details to come)";
            Mardi_Gras_Date.Color = Color.LimeGreen;

            // Appends the fourth group. After these calls the collection holds 5 + 8 + 12 + 8 = 33
            // events.
            CalendarInlineEvents.Add(Family_BBQ_Smore_Aug);
            CalendarInlineEvents.Add(MardiGras_Aug_Night);
            CalendarInlineEvents.Add(Moonlight_swim);
            CalendarInlineEvents.Add(Ice_Cream_Aug);
            CalendarInlineEvents.Add(Float_Night_Aug);
            CalendarInlineEvents.Add(Live_Music_Aug);
            CalendarInlineEvents.Add(MardiGras_Aug2_Night);
            CalendarInlineEvents.Add(Mardi_Gras_Date);


            // The last group has six events, and their start times are the latest in the
            // collection.
            CalendarInlineEvent Labor_Day_End = new CalendarInlineEvent();
            Labor_Day_End.StartTime = new DateTime(2021, 09, 06, 12, 00, 00);
            Labor_Day_End.EndTime = new DateTime(2021, 09, 06, 16, 00, 00);
            Labor_Day_End.Subject = "Labor Day End of Season BBQ - Games, DJ, Contests";
            Labor_Day_End.Color = Color.Cyan;

            CalendarInlineEvent Luau_Live_Two = new CalendarInlineEvent();
            Luau_Live_Two.StartTime = new DateTime(2021, 09, 10, 18, 00, 00);
            Luau_Live_Two.EndTime = new DateTime(2021, 09, 10, 22, 00, 00);
            Luau_Live_Two.Subject = "Live Music from Chris Palmer (Pool closes 8pm)";
            Luau_Live_Two.Color = Color.Cyan;

            CalendarInlineEvent Ice_Cream_Aug_End = new CalendarInlineEvent();
            Ice_Cream_Aug_End.StartTime = new DateTime(2021, 09, 11, 15, 00, 00);
            Ice_Cream_Aug_End.EndTime = new DateTime(2021, 09, 11, 16, 30, 00);
            Ice_Cream_Aug_End.Subject = "Ice Cream Social";
            Ice_Cream_Aug_End.Color = Color.Yellow;

            CalendarInlineEvent Float_Night_Aug_End = new CalendarInlineEvent();
            Float_Night_Aug_End.StartTime = new DateTime(2021, 09, 11, 18, 00, 00);
            Float_Night_Aug_End.EndTime = new DateTime(2021, 09, 11, 21, 00, 00);
            Float_Night_Aug_End.Subject = "Float Night";
            Float_Night_Aug_End.Color = Color.Cyan;

            CalendarInlineEvent Eagles_Food_End = new CalendarInlineEvent();
            Eagles_Food_End.StartTime = new DateTime(2021, 09, 12, 12, 00, 00);
            Eagles_Food_End.EndTime = new DateTime(2021, 09, 12, 16, 00, 00);
            Eagles_Food_End.Subject = "Family BBQ - Eagles Game Day Special Guests!";
            Eagles_Food_End.Color = Color.LimeGreen;

            // This is the second event on its day. The earlier one ends at 16:00 and this one
            // starts at 18:00, leaving a two-hour gap.
            CalendarInlineEvent Food_Season = new CalendarInlineEvent();
            Food_Season.StartTime = new DateTime(2021, 09, 12, 18, 00, 00);
            Food_Season.EndTime = new DateTime(2021, 09, 12, 22, 00, 00);
            Food_Season.Subject = "Pool Closes for the Season at 6pm";
            Food_Season.Color = Color.Cyan;




            // Appends the final six events, bringing the total to 39. Because every value is a
            // literal, each instance holds the same events no matter when it is created.
            CalendarInlineEvents.Add(Labor_Day_End);
            CalendarInlineEvents.Add(Luau_Live_Two);
            CalendarInlineEvents.Add(Ice_Cream_Aug_End);
            CalendarInlineEvents.Add(Float_Night_Aug_End);
            CalendarInlineEvents.Add(Eagles_Food_End);
            CalendarInlineEvents.Add(Food_Season);
        }
    }
}
