using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail
{
	public partial class GPSDetailPage : ContentPage
	{
		private void __InitComponentRuntime ()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::GarleRo.Views.Detail.GPSDetailPage));
			// FindByName returns null when no element has that name, so these names must match the
			// XAML.
			gpsDetailPage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentPage> (this, "gpsDetailPage");
			Rotator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.SfRotator.XForms.SfRotator> (this, "Rotator");
		}

		private static DataTemplate CreateIdiomImageTemplate ()
		{
			return new DataTemplate (() =>
			{
				var image = new Image
				{
					Margin = new Thickness (3),
					Aspect = Device.Idiom == TargetIdiom.Tablet ? Aspect.AspectFit : Aspect.AspectFill,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				// A dynamic resource, so the grey tracks the "Gray-200" entry if the app's
				// resources change at run time.
				image.SetDynamicResource (VisualElement.BackgroundColorProperty, "Gray-200");
				image.Source = CreateCachedImageSource ();
				return image;
			});
		}

		private static DataTemplate CreateFixedHeightImageTemplate ()
		{
			return new DataTemplate (() =>
			{
				var image = new Image
				{
					Margin = new Thickness (3),
					Aspect = Aspect.AspectFill,
					HeightRequest = 350,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				image.SetDynamicResource (VisualElement.BackgroundColorProperty, "Gray-200");
				image.Source = CreateCachedImageSource ();
				return image;
			});
		}

		private static ControlTemplate CreateScrollTemplate ()
		{
			// The factory runs once per templated control, so each gets its own ScrollView.
			return new ControlTemplate (() => new ScrollView
			{
				Content = new ContentPresenter ()
			});
		}

		/// <summary>
		/// Each call builds a new source, so every generated Image gets its own, bound to the
		/// "Image" property of that item's binding context. Sharing one source would tie all slides
		/// to a single binding.
		/// </summary>
		private static UriImageSource CreateCachedImageSource ()
		{
			var source = new UriImageSource
			{
				CacheValidity = TimeSpan.FromDays (14),
				CachingEnabled = true
			};
			source.SetBinding (UriImageSource.UriProperty, "Image");
			return source;
		}
	}
}
