using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarleRo.ViewModels.ErrorAndEmpty;

namespace GarleRo.Views.ErrorAndEmpty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class EmptyView : ContentView
    {
        /// <summary>
        /// Each instance gets its own view model, so one page's header, message and image never
        /// leak into another that reuses this view.
        /// </summary>
        public EmptyView(bool IsCartPage, string headerText, string contentText, string imagepath= "EmptyCartFF.svg")
        {
            InitializeComponent();
            // The XAML binds Header and Content to this view model, so it must be set after
            // InitializeComponent builds those labels. It goes on the inner content: the view itself
            // keeps its page's context, which its IsVisible binding reads.
            base.Content.BindingContext= new EmptyCartPageViewModel(IsCartPage,headerText,contentText,imagepath);
        }

        /// <summary>For XAML: the texts come from Title, Content and EmptyImage.</summary>
        public EmptyView() : this(true, null, null)
        {
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(EmptyView), null, propertyChanged: Update);
        public static readonly BindableProperty EmptyImageProperty = BindableProperty.Create(nameof(EmptyImage), typeof(string), typeof(EmptyView), "EmptyCartFF.svg", propertyChanged: Update);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        string content;

        /// <summary>The message; a plain property, as ContentView's bindable Content holds the view itself.</summary>
        public new string Content
        {
            get => content;
            set
            {
                content = value;
                Update(this, null, value);
            }
        }
        public string EmptyImage { get => (string)GetValue(EmptyImageProperty); set => SetValue(EmptyImageProperty, value); }

        static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (EmptyView)bindable;
            ((ContentView)view).Content.BindingContext = new EmptyCartPageViewModel(true, view.Title, view.Content, view.EmptyImage);
        }
    }
}
