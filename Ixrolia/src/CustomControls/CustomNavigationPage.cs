/*
 * Navigation page that starts with a white bar and the app's default text color, and defines an
 * attached HasShadow flag that any bindable object can carry.
 */
using Xamarin.Forms;
using Ixrolia.Styles;

namespace Ixrolia.CustomControls
{
    public class CustomNavigationPage : NavigationPage
    {
        public CustomNavigationPage(Page page) : base(page)
        {
            BarBackgroundColor = Color.White;
            BarTextColor = IxroliaColors.DefaultTextColor;
        }

        /// <summary>
        /// The default is true, so GetHasShadow returns true for a view where the flag was never
        /// set.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty =
           BindableProperty.CreateAttached("HasShadow", typeof(bool), typeof(CustomNavigationPage), true);

        public static bool GetHasShadow(BindableObject view)
        {
            return (bool)view.GetValue(HasShadowProperty);
        }

        public static void SetHasShadow(BindableObject view, bool value)
        {
            view.SetValue(HasShadowProperty, value);
        }
    }
}
