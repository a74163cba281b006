/*
 * Builds the popup's visual tree by parsing its XAML at runtime, then assigns the named root
 * element to its field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    public partial class InvoiceDetailPopup : ContentView
    {
        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Ixrolia.Modules.AccountSummary.Popups.InvoiceDetailPopup));
            // This lookup must follow the load, because the named element exists only once the
            // XAML has been parsed.
            InvoicesDetailPopupRoot = this.FindByName<Xamarin.Forms.ContentView>("InvoicesDetailPopupRoot");
        }
    }
}
