/*
 * Holds the two ticket lists shown as tabs and the index of the selected tab. Init builds the
 * commands and then both TicketListViewModel instances, passing false for the up-to-date list and
 * true for the completed one, with both sharing the one ITicketService. The tab commands only
 * change SelectedTabIndex, so switching tabs does not rebuild or reload the lists.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Ticket
{
    /// <summary>
    /// The requests tab: the up-to-date and the completed lists as two tabs, and a new request.
    /// </summary>
    public class TicketPageViewModel : BaseViewModel
    {
        private List<TicketListViewModel> _tabContents;
        public List<TicketListViewModel> TabContents
        {
            get => _tabContents;
            set => SetProperty(ref _tabContents, value);
        }

        private int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set => SetProperty(ref _selectedTabIndex, value);
        }

        public ICommand UnCompletedTicketsCommand { get; set; }
        public ICommand CompletedTicketsCommand { get; set; }
        public ICommand AddTicketCommand { get; set; }

        private readonly ITicketService Service;

        public TicketPageViewModel(ITicketService service)
        {
            Service = service;
            // Unlike the other view models here, InitCommands is called from Init and not from the
            // constructor.
            Init();
        }

        /// <summary>
        /// The order matches the indexes the commands select: 0 up to date, 1 completed.
        /// </summary>
        public override void Init()
        {
            InitCommands();
            // Both lists are built once here and kept for the life of this view model.
            TabContents = new List<TicketListViewModel>
            {
                new TicketListViewModel(false, Service),
                new TicketListViewModel(true, Service)
            };
        }

        protected override void InitCommands()
        {
            UnCompletedTicketsCommand = new CustomCommand(() => SelectedTabIndex = 0);
            CompletedTicketsCommand = new CustomCommand(() => SelectedTabIndex = 1);
            AddTicketCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new TicketCreatePage()));
        }
    }
}
