// Stands in for Android.Webkit (Mono.Android): a web view and the settings the renderers set on it; nothing is loaded.
using Android.Content;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
    }

    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
    }
}
