using Ixrolia.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules
{
    /// <summary>
    /// Shows a web page under the given title. Its CustomWebView passes what the page's script
    /// reports (payment success or failure) on as app events; a payment page (isPaymentPage) is
    /// shown in a PaymentWebView instead, which the platform fits to the screen.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : ContentPage
    {
        public WebViewPage(string url, string title, bool isPaymentPage = false)
        {
            InitializeComponent();
            Title = title;
            if (isPaymentPage)
                Content = new PaymentWebView { Source = url };
            else
                webView.Source = url;
        }
    }
}
