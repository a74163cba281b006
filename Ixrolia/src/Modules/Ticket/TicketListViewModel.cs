/*
 * Loads tickets from the ticket service one page at a time and shows them grouped by creation day,
 * newest first. The constructor sets up commands and pagination, then starts the first load.
 * Scrolling calls LoadMore, which appends the next page and uses the number of tickets already
 * held as the offset. Refresh fetches from offset zero and replaces the list. After each
 * successful fetch the whole flat list is regrouped into GroupedTickets.
 */
using Ixrolia.Core.ViewModel;
using System.Windows.Input;
using Xamarin.Forms;
using Ixrolia.Modules.Ticket.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using MvvmHelpers;
using Ixrolia.Utility;
using System;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Modules.Ticket
{
    public class TicketListViewModel : BaseViewModel, IPaginationViewModel
    {
        #region members

        /// <summary>
        /// Passed to every service query, so one instance lists either completed or open tickets,
        /// never both.
        /// </summary>
        readonly bool IsCompleted;
        /// <summary>
        /// Holds every ticket loaded so far; its count is the skip offset for the next page.
        /// </summary>
        private List<TicketDto> Tickets { get; set; }
        private ObservableRangeCollection<Grouping<string, TicketDto>> _groupedTickets;
        public ObservableRangeCollection<Grouping<string, TicketDto>> GroupedTickets
        {
            get => _groupedTickets;
            set => SetProperty(ref _groupedTickets, value);
        }

        readonly ITicketService Service;
        #endregion

        #region Commands
        public ICommand TicketDetailCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand AddTicketCommand { get; set; }
        #endregion

        public TicketListViewModel(bool isCompleted, ITicketService service)
        {
            Service = service;
            IsCompleted = isCompleted;
            Tickets = new List<TicketDto>();
            GroupedTickets = new ObservableRangeCollection<Grouping<string, TicketDto>>();
            InitCommands();
            InitPagination();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, () => GetTickets());
        }

        protected override void InitCommands()
        {
            TicketDetailCommand = new CustomCommand(async e =>
            {
                if(e is TicketDto ticket)
                await NavigationManager.NavigateTo(new TicketDetailPage(ticket.ExternalId));
            });


            RefreshCommand = new Command(async () =>
            {
                await LoadRefreshData(false, GetTickets(true));
            });

            AddTicketCommand = new CustomCommand(async () =>
            {
                await NavigationManager.NavigateTo(new TicketCreatePage());
            });
        }

        #region Pagination
        public async Task LoadMore()
        {
            await GetTickets();
        }
        public void InitPagination()
        {
            InitPagination(LoadMore, TakeCount);
        }
        public void ResetPagination()
        {
            EndOfPage = false;
        }
        #endregion
        #region Actions
        public async Task GetTickets(bool shouldClearList = false)
        {
            // With TakeCount 10 and two pages loaded, this skips 20; a refresh skips 0.
            var result = await Service.GetTickets(TakeCount, shouldClearList ? 0 : Tickets.Count, IsCompleted);

            await ControlServiceResult(result);

            if (result.Success)
            {
                // A missing or short page means no more data, e.g. 7 results when TakeCount is 10.
                if (result.Data == null || result.Data.Count < TakeCount)
                    EndOfPage = true;

                // The list is cleared only after a successful fetch, so a failed refresh keeps the
                // current tickets.
                if (shouldClearList)
                {
                    ResetPagination();
                    Tickets.Clear();

                }
                if (result.Data != null)
                    Tickets.AddRange(result.Data);
                // Rebuilds the groups from the full list each time, keyed by the creation date
                // without time and sorted by CreatedAt descending.
                Tickets.ToGroupedListAndClear(GroupedTickets, order => order.CreatedAt, group => group.CreatedAt.ToString("dd.MM.yyyy"), isOrderByDesc: true);
            }
        }

 
        #endregion
    }
}
