using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ticket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailPage : BaseViewPage
    {
        public TicketDetailPage()
        {
            // Builds the compiled XAML tree; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
