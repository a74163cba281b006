using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules
{
    /// <summary>
    /// Shows a file (e.g. a user agreement) from its address, opened as a modal page with a button
    /// that closes it.
    /// </summary>
    public class FilePreviewPage : ContentPage
    {
        public FilePreviewPage(string url, string title)
        {
            Title = title;
            Content = new StackLayout
            {
                Children =
                {
                    new Button { Text = AppResources.Close, HorizontalOptions = LayoutOptions.End, Command = new Command(NavigationManager.PopModal) },
                    new WebView { Source = url, VerticalOptions = LayoutOptions.FillAndExpand }
                }
            };
        }
    }
}
