/*
 * Page for the new-request form; its view model is set up before the XAML loads.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ticket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketCreatePage : BaseViewPage
    {
        public TicketCreatePage()
        {
            InitViewModel<TicketCreatePageViewModel>();
            InitializeComponent();
        }
    }
}
