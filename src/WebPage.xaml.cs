/*
 * Page that shows the given URL in a WebView filling its whole content.
 */
using Xamarin.Forms;

namespace GarleRo;

public class WebPage : ContentPage
{
	public WebPage(string url)
	{
		var webView = new WebView();
		webView.Source = url;
		this.Content = webView;
	}
}
