/*
 * Ticket tab page whose content can be built later: the parameterless constructor sets tab title,
 * icon and shadow and attaches a lazy-loading behavior, while Init creates the view model, then
 * loads the XAML.
 */
using Ixrolia.Modules.Ticket.Models;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Xamarin.Essentials;

using Ixrolia.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Autofac.Core;
namespace Ixrolia.Modules.Ticket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketPage : BaseViewPage
        ,ITabbedPageContent
    {
        
       


        public TicketPage()
        {
            this.Title = AppResources.MyRequest;
            this.IconImageSource = "istakibi.png";
            this.HasNavigationBarShadow = false;
            Behaviors.Add(new LazyContentPageBehavior());
        }

      
        /// <summary>
        /// A call with no argument selects the parameterless constructor, so this one runs only
        /// with an explicit flag, and it sets no title or icon.
        /// </summary>
        public TicketPage(bool isLazyInit = false)
        {
            if (isLazyInit)
            {
                this.Init();
            }
        }

       
        public void Init()
        {
            this.InitViewModel<TicketPageViewModel>();
           
            InitializeComponent();
        }
    }
}
