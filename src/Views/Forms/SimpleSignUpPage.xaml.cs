/*
 * Builds the sign-up page and gives it a view model with a user data service, taken from the mock
 * or the real locator according to App.MockDataService, and a media service. The page loads media
 * assets each time it appears and cancels them when it disappears. A horizontal strip of
 * thumbnails is drawn from a template built in code, and a tap on one passes its bound item to the
 * view model's ItemTappedCommand.
 */
namespace GarleRo.Views.Forms
{
	using System;
	using GarleRo.DataService;
	using GarleRo.ViewModels.Forms;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SimpleSignUpPage : ContentPage
	{
		public SimpleSignUpPage()
		{
			InitializeComponent();
			var userDataService = App.MockDataService ? MockDataService.TypeLocator.Resolve<IUserDataService>() : DataService.TypeLocator.Resolve<IUserDataService>();
			BindingContext = new SignUpPageViewModel(userDataService, DependencyService.Get<IMediaService>());
			// MediaStrip exists only after InitializeComponent has run, so its template is set
			// after that call.
			BindableLayout.SetItemTemplate(MediaStrip, CreateImageTemplate());
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// The method is async void, so an exception thrown while loading is not returned to
			// any caller.
			await ((SignUpPageViewModel)BindingContext).LoadMediaAssets();
		}

		protected override void OnDisappearing()
		{
			((SignUpPageViewModel)BindingContext).CancelMediaAssets();
			base.OnDisappearing();
		}

		/// <summary>A picture of the strip was tapped: the view model's ItemTappedCommand gets it.</summary>
		private void imageTapped(object sender, EventArgs e)
		{
			// Parameter is the item bound at CommandParameterProperty in the template. The cast
			// throws if the event arguments are not TappedEventArgs.
			var picture = ((TappedEventArgs)e).Parameter;
			((SignUpPageViewModel)BindingContext).ItemTappedCommand?.Execute(picture);
		}

		#region Templates

		private DataTemplate CreateImageTemplate()
		{
			return new DataTemplate(() =>
			{
				var layout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
				};

				var tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.Tapped += this.imageTapped;
				// The "." path makes the whole item the tap's parameter, and imageTapped reads it
				// from there.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
				layout.GestureRecognizers.Add(tapGestureRecognizer);

				var grid = new Grid();
				// The grid has a single 100 by 120 cell, so both frames added below share it.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120) });

				var preview = new Image
				{
					Aspect = Aspect.AspectFill,
				};
				preview.SetBinding(Image.SourceProperty, "PreviewPath");

				var previewFrame = new Frame
				{
					Padding = new Thickness(0),
					Margin = new Thickness(20, 0, 0, 0),
					CornerRadius = 10,
					WidthRequest = 100,
					HeightRequest = 500,
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Fill,
					HasShadow = false,
					BorderColor = Color.Black,
					IsClippedToBounds = true,
					Content = preview,
				};
				Grid.SetRow(previewFrame, 0);
				Grid.SetColumn(previewFrame, 0);
				grid.Children.Add(previewFrame);

				var selectionFrame = new Frame
				{
					Padding = new Thickness(0),
					Margin = new Thickness(0, 5, 5, 0),
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.End,
					BackgroundColor = Color.Transparent,
					BorderColor = Color.Beige,
					CornerRadius = 10,
					WidthRequest = 20,
					HeightRequest = 20,
					HasShadow = false,
				};
				// This frame sits in the same cell as the preview, so it overlays the preview's
				// top-right corner.
				Grid.SetRow(selectionFrame, 0);
				Grid.SetColumn(selectionFrame, 0);
				// The frame is shown only while the item's IsSelectable is true.
				selectionFrame.SetBinding(VisualElement.IsVisibleProperty, "IsSelectable");
				grid.Children.Add(selectionFrame);

				layout.Children.Add(grid);
				return layout;
			});
		}

		#endregion
	}
}
