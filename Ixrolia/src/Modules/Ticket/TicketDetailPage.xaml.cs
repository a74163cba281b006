/*
 * Code-behind for a compiled-XAML ticket detail page, with two constructors: one only loads the
 * XAML, and one also creates a view model for a given ticket id first.
 */
using Autofac;
using Autofac.Core;
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Ticket
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TicketDetailPage : BaseViewPage
	{

        /// <summary>
        /// Sets up no view model itself.
        /// </summary>
        public TicketDetailPage()
        {
            InitializeComponent();
        }

        public TicketDetailPage(string ticketId)
        {
            // The Autofac TypedParameter passes the ticket id to whichever string-typed
            // constructor parameter the view model has, and this runs before the XAML is loaded.
            this.InitViewModel<TicketDetailPageViewModel>(new Parameter[] { new TypedParameter(typeof(string), ticketId) });
            InitializeComponent();
        }
    }
}
