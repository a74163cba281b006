using Ixrolia.Core.View;
using Ixrolia.CustomControls;

namespace Ixrolia.Modules
{
    /// <summary>
    /// A web page of the company's (payment, report, ...) in the app, under its title.
    /// </summary>
    public class WebViewPage : BaseViewPage
    {
        public WebViewPage(string url, string title)
        {
            Title = title;
            Content = new CustomWebView { Source = url };
        }
    }
}
