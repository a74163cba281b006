using Ixrolia.CustomControls;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage
    {
        /// <summary>
        /// Reuses the picker's click command, so tapping the site name opens the site picker.
        /// </summary>
        void OpenSitePicker(object e) => picker_siteChange.ClickCommand.Execute(null);
    }
}
