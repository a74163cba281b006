/*
 * Fills News a page of TakeCount items at a time through GetNews, which Init, pagination and
 * RefreshCommand all share; a refresh reloads from offset 0 and replaces the list.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Utility;
using MvvmHelpers;

namespace Ixrolia.Modules.NewsFeed
{
    /// <summary>
    /// The site's news, a page at a time; an item opens its detail.
    /// </summary>
    public class NewsFeedPageViewModel : BaseViewModel
    {
        private readonly INewsFeedService _service;

        public ObservableRangeCollection<NewsDto> News { get; } = new ObservableRangeCollection<NewsDto>();

        public ICommand RefreshCommand { get; set; }
        public ICommand DetailCommand { get; set; }

        public NewsFeedPageViewModel(INewsFeedService service)
        {
            _service = service;
            InitCommands();
            InitPagination(() => GetNews(), TakeCount);
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, () => GetNews());
        }

        protected override void InitCommands()
        {
            // Here GetNews(true) is started at once and its task handed over, while Init and
            // InitPagination receive a function.
            RefreshCommand = new CustomCommand(async () => await LoadRefreshData(false, GetNews(true)));
            DetailCommand = new CustomCommand(async item =>
            {
                if (item is NewsDto news)
                    await NavigationManager.NavigateTo(NewsFeedExtensions.GetDetailPage(news));
            });
        }

        private async Task GetNews(bool shouldClearList = false)
        {
            // Skip is the count already shown: with a TakeCount of 20 and 20 items listed, the
            // next call skips 20; a refresh skips 0.
            var result = await _service.GetNewsFeed(TakeCount, shouldClearList ? 0 : News.Count);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // A short page ends paging: 12 items back for a TakeCount of 20 sets EndOfPage, as
            // does a null list.
            EndOfPage = result.Data == null || result.Data.Count < TakeCount;
            // The list is cleared only after a successful response, so a failed refresh keeps the
            // old items.
            if (shouldClearList)
                News.Clear();
            if (result.Data != null)
                News.AddRange(result.Data);
        }
    }
}
