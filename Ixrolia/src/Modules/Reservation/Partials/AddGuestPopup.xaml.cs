/*
 * Code-behind for a compiled XAML content view with no logic beyond construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Reservation.Partials
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class AddGuestPopup : ContentView
  {
    
    public AddGuestPopup()
    {
      // Builds the child elements declared in the XAML.
      InitializeComponent();
    }

  }
}
