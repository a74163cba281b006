/*
 * Exposes a bindable Cookie value on a web view, and a static handler that turns bridge message
 * text into payment result events.
 */
using System;
using Ixrolia.Entities;
using Xamarin.Forms;


namespace Ixrolia.CustomControls
{
    public class CustomWebView : WebView
    {
        #region  property

        public static readonly BindableProperty CookieProperty = BindableProperty.Create("Cookie", typeof(CookieDto), typeof(CustomWebView), null);

        public CookieDto Cookie
        {
            get { return (CookieDto)GetValue(CookieProperty); }
            set { SetValue(CookieProperty, value); }
        }

        #endregion

        #region Constructor

        #endregion

        #region

        /// <summary>
        /// The match ignores case and checks "success" first, so a message such as "Payment
        /// SUCCESS" raises ReservationPaymentCompleted, and text that contains both words also
        /// counts as success. Text that contains neither word, or null or empty text, raises
        /// nothing.
        /// </summary>
        public static void JavascriptBridgeInvoked(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                if (data.ToLower().Contains("success"))
                {
                    // The event is posted to the main thread, so listeners can update the UI even
                    // if the bridge calls in from another thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Utility.Event.Send("ReservationPaymentCompleted");
                    });
                }
                else if (data.ToLower().Contains("fail"))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The failure event passes on the full original text, not the lowercased
                        // copy.
                        Utility.Event.Send<string>("ReservationPaymentFail", data);
                    });
                }
            }
        }

        #endregion
    }
}
