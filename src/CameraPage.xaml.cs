/*
 * Camera page whose only added behavior is pushing the snap results page for a product and image.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarleRo;

public partial class CameraPage : ContentPage
{
    public CameraPage ()
    {
        InitializeComponent ();
    }

    public async Task GotoResultsPage(string product, string image)
    {
        // The returned task completes once the push does, so callers can await the transition.
        await Navigation.PushAsync(new Views.Home.SeeSnapResultsPage(product, image));
    }
}
