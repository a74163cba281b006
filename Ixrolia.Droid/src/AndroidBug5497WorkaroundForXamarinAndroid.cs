using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;

namespace Ixrolia.Droid
{
    /// <summary>
    /// Keeps the page above the soft keyboard where the window doesn't resize for it (Android issue
    /// 5497): after each layout, the content is made as tall as what the keyboard leaves visible.
    /// </summary>
    public class AndroidBug5497WorkaroundForXamarinAndroid
    {
        public static AndroidBug5497WorkaroundForXamarinAndroid Instance { get; } = new AndroidBug5497WorkaroundForXamarinAndroid();

        private View childOfContent;
        private int usableHeightPrevious;

        public void AddListener()
        {
            childOfContent = ((FrameLayout)Platform.CurrentActivity.FindViewById(Android.Resource.Id.Content)).GetChildAt(0);
            childOfContent.ViewTreeObserver.GlobalLayout += OnGlobalLayout;
        }

        public void RemoveListener()
        {
            if (childOfContent != null)
                childOfContent.ViewTreeObserver.GlobalLayout -= OnGlobalLayout;
        }

        private void OnGlobalLayout(object sender, EventArgs e)
        {
            var visible = new Rect();
            childOfContent.GetWindowVisibleDisplayFrame(visible);
            var usableHeightNow = visible.Bottom - visible.Top;
            if (usableHeightNow == usableHeightPrevious)
                return;

            // A height lost of more than a quarter of the screen is taken as the keyboard.
            var usableHeightSansKeyboard = childOfContent.RootView.Height;
            var heightDifference = usableHeightSansKeyboard - usableHeightNow;
            childOfContent.LayoutParameters.Height = heightDifference > usableHeightSansKeyboard / 4
                ? usableHeightSansKeyboard - heightDifference
                : usableHeightSansKeyboard;
            childOfContent.RequestLayout();
            usableHeightPrevious = usableHeightNow;
        }
    }
}
