using GarleRo.Entities;
using GarleRo.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessagesHomePage : ContentPage
	{
		/// <summary>
		/// Sets no BindingContext; item commands resolve through listView's inherited
		/// BindingContext.
		/// </summary>
		public MessagesHomePage ()
		{
			// Builds the XAML tree; named elements like listView are null until this runs.
			InitializeComponent();
		}
	}
}
