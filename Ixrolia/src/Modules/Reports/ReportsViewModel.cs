/*
 * Keeps a bindable list of reports loaded from IReportsService, and opens a report's URL in a
 * WebViewPage when an item is chosen. The constructor creates the empty list, wires the commands,
 * then starts the first load. Each load passes the service result to ControlServiceResult before
 * it changes the list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Akavache;
using MvvmHelpers;
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.Reports.Models;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Reports
{
    public  class ReportsViewModel : BaseViewModel
    {
        #region Variable

        private ObservableRangeCollection<ReportDto> _reports;
        private readonly IReportsService Service;

        #endregion

        #region Constructors

        public ReportsViewModel(IReportsService service)
        {
            Service = service;

            Reports = new ObservableRangeCollection<ReportDto>();

            InitCommands();
            // Init runs last, so the commands and the list already exist when loading starts.
            Init();
        }

        #endregion

        #region Variable Definition

        public ObservableRangeCollection<ReportDto> Reports
        {
            get => _reports;
            set
            {
                SetProperty(ref _reports, value);
            }
        }

        #endregion

        #region Command Definition

        public ICommand ItemNavigateCommand { get; set; }
        public ICommand RefreshCommand { get; set; }

        #endregion

        #region Overrides

        public override async void Init()
        {           

            // The first load keeps the default shouldClearList of false, so results are appended
            // to the empty list.
            await LoadInitData(true, () => GetReports());

        }

        protected override void InitCommands()
        {
            // GetReports(true) is called as soon as the command runs, so the fetch is already
            // under way when its task reaches LoadRefreshData.
            RefreshCommand = new Command(async () => await LoadRefreshData(false, GetReports(true)));

            ItemNavigateCommand = new CustomCommand(async (e) =>
            {
                // Items that are not a ReportDto are ignored.
                if (e is ReportDto report) await NavigationManager.NavigateTo(new WebViewPage(report.ReportUrl, report.Title));

            });
        }


        #endregion

        #region Functional

        public async Task GetReports(bool shouldClearList = false)
        {
            var result = await Service.GetReports();           

            await ControlServiceResult(result, true);

            if (result.Success)
            {
                Reports ??= new ObservableRangeCollection<ReportDto>();

                // The list is cleared only after a successful fetch, so a failed refresh leaves
                // the old reports shown.
                if (shouldClearList) Reports.Clear();

                Reports.AddRange(result.Data);
            }

        }

        #endregion
    }
}
