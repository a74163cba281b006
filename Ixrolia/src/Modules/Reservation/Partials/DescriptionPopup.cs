using Ixrolia.CustomControls;
using Xamarin.Forms;

namespace Ixrolia.Modules.Reservation.Partials
{
    /// <summary>
    /// A facility's whole description, shown in a popup when its shortened text is tapped.
    /// </summary>
    public class DescriptionPopup : ContentView
    {
        private readonly Label14 _label = new Label14();

        public string Text { get => _label.Text; set => _label.Text = value; }

        public DescriptionPopup()
        {
            Content = new ScrollView { Padding = 20, Content = _label };
        }
    }
}
