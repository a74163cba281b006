// Stands in for Google.Android.Material's bottom navigation (Xamarin.Google.Android.Material): its label mode.
using Android.Content;
using Android.Views;

namespace Google.Android.Material.Navigation
{
    public class NavigationBarView : ViewGroup
    {
        public const int LabelVisibilityAuto = -1;
        public const int LabelVisibilityLabeled = 1;

        public NavigationBarView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Only stored here, while Material's view also shows or hides item labels.
        /// </summary>
        public int LabelVisibilityMode { get; set; } = LabelVisibilityAuto;
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public class BottomNavigationView : Navigation.NavigationBarView
    {
        public BottomNavigationView(Context context) : base(context)
        {
        }
    }
}
