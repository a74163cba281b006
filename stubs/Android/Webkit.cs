// Stands in for Android.Webkit (Mono.Android): a web view, the settings and script bridge the renderers set on it; nothing is loaded.
using System;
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

        /// <summary>No script runs here, so nothing calls the object.</summary>
        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName)
        {
        }
    }

    /// <summary>Marks a bridge object's method the page's script may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }
}
