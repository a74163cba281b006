/*
 * Forces bottom navigation tab labels to be shown on every item. It reaches into the native view
 * tree of the element it is attached to.
 */
using Android.Views;
using Google.Android.Material.BottomNavigation;
using Ixrolia.Droid.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportEffect(typeof(NoShiftEffect), "NoShiftEffect")]
namespace Ixrolia.Droid.Effects
{
    public class NoShiftEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            // Cast to ViewGroup to access the children will be used to take a BottomNavigationView instance
            var bottomNavigationViewParent = Container.GetChildAt(0) as ViewGroup;

            // The effect expects the container's first child to be a ViewGroup whose second child
            // is the BottomNavigationView. If either is missing or of another type, it does
            // nothing.
            if (bottomNavigationViewParent == null) return;

            var bottomNavigationView = bottomNavigationViewParent.GetChildAt(1) as BottomNavigationView;
            if (bottomNavigationView == null) return;
            // Labeled mode shows every tab's label, so items no longer shift when selection
            // changes.
            bottomNavigationView.LabelVisibilityMode = Google.Android.Material.Navigation.NavigationBarView.LabelVisibilityLabeled;
        }

        /// <summary>
        /// Detaching does not restore the previous label mode.
        /// </summary>
        protected override void OnDetached()
        {

        }
    }
}
