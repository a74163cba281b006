/*
 * Holds three scroll settings as bindable properties: nested scrolling defaults to off, and
 * bouncing and content adjustment default to on. The class only declares these values with their
 * defaults and does not act on them itself, so they matter only to code that reads them.
 */
using System;

using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class CustomScrollView : ScrollView
    {
        public static readonly BindableProperty IsNestedScrollProperty = BindableProperty.Create("IsNestedScroll", typeof(bool), typeof(CustomScrollView), false);

        public static readonly BindableProperty EnableBouncesProperty = BindableProperty.Create("EnableBounces", typeof(Boolean), typeof(CustomScrollView), true);
        public static readonly BindableProperty EnableContentAdjustProperty = BindableProperty.Create("EnableContentAdjust", typeof(Boolean), typeof(CustomScrollView), true);

        public Boolean IsNestedScroll
        {
            get { return (Boolean)GetValue(IsNestedScrollProperty); }
            set { SetValue(IsNestedScrollProperty, value); }
        }

        public Boolean EnableBounces
        {
            get { return (Boolean)GetValue(EnableBouncesProperty); }
            set { SetValue(EnableBouncesProperty, value); }
        }

        public bool EnableContentAdjust
        {
            get { return (bool)GetValue(EnableContentAdjustProperty); }
            set { SetValue(EnableContentAdjustProperty, value); }
        }
    }
}
