/*
 * Declares a WebView subtype that adds nothing beyond the base control.
 */
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class PaymentWebView : WebView
    {
        public PaymentWebView() { }
    }
}
