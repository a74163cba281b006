/*
 * Pages visitors from IVisitorService into one observable collection and uses the number of rows
 * already held as the skip offset. InitPagination registers GetVisitors with TakeCount for loading
 * further pages. Refresh calls it with shouldClearList true so that loading starts again from row
 * zero.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using MvvmHelpers;

namespace Ixrolia.Modules.Visitor
{
    /// <summary>
    /// The user's visitors, a page at a time; pull to refresh starts again from the first page.
    /// </summary>
    public class VisitorPageViewModel : BaseViewModel
    {
        private readonly IVisitorService Service;

        public ObservableRangeCollection<VisitorDto> Visitors { get; } = new ObservableRangeCollection<VisitorDto>();

        public ICommand RefreshCommand { get; set; }

        public VisitorPageViewModel(IVisitorService service)
        {
            Service = service;
            InitCommands();
            InitPagination(() => GetVisitors(), TakeCount);
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, () => GetVisitors());
        }

        protected override void InitCommands()
        {
            // GetVisitors(true) is started here and its Task is handed to LoadRefreshData.
            RefreshCommand = new CustomCommand(async () => await LoadRefreshData(false, GetVisitors(true)));
        }

        public async Task GetVisitors(bool shouldClearList = false)
        {
            // Skip is the number of rows already held: with 40 rows and a TakeCount of 20 this
            // asks for rows 41 to 60, and a refresh asks from 0.
            var result = await Service.GetVisitors(TakeCount, shouldClearList ? 0 : Visitors.Count);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // A short page marks the end: 20 asked and 7 returned sets EndOfPage. A null body also
            // ends paging.
            EndOfPage = result.Data == null || result.Data.Count < TakeCount;
            // The list is cleared only after a successful response, so a failed refresh keeps the
            // old rows.
            if (shouldClearList)
                Visitors.Clear();
            if (result.Data != null)
                Visitors.AddRange(result.Data);
        }
    }
}
