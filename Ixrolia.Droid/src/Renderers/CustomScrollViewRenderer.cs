/*
 * Android renderer for CustomScrollView: when IsNestedScroll is true it neither intercepts nor
 * consumes touches, so gestures reach child views or pass up to the parent; otherwise standard
 * ScrollView handling applies.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomScrollView), typeof(CustomScrollViewRenderer))]
namespace Ixrolia.Droid.Renderers
{
    public class CustomScrollViewRenderer : ScrollViewRenderer
    {
        public CustomScrollViewRenderer(Context? context) : base(context)
        {
        }

        /// <summary>
        /// JNI constructor used when Android creates the renderer from a Java handle; it uses the
        /// app context because none comes with the handle.
        /// </summary>
        public CustomScrollViewRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (Element is CustomScrollView element && element.IsNestedScroll)
            {
                return false;
            }

            return base.OnTouchEvent(ev);
        }

        /// <summary>
        /// Returning false keeps this view from taking gestures away from its children.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (Element is CustomScrollView element && element.IsNestedScroll)
            {
                return false;
            }

            return base.OnInterceptTouchEvent(ev);
        }
    }
}
