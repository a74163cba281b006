/*
 * Code-behind that builds TicketMessagesPageViewModel for one ticket id and then loads the XAML
 * bound to it.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ticket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketMessagesPage : BaseViewPage
    {
        public TicketMessagesPage(string ticketId)
        {
            InitViewModel<TicketMessagesPageViewModel>(new TypedParameter(typeof(string), ticketId));
            InitializeComponent();
        }
    }
}
