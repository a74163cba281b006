/*
 * Drives one board tab, either the whole site's posts or the user's own posts split into published
 * and archive. Posts load page by page: each LoadPosts call asks for TakeCount items, skips the
 * number already held, appends the results and sets EndOfPage when a short page arrives. The
 * constructor subscribes to the refresh event that fits its tab. Adding a post first checks the
 * user's block status and only then offers the post types.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Modules.Ad;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.RideSharing;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Utility;
using MvvmHelpers;

namespace Ixrolia.Modules.SiteBoard
{
    public class SiteBoardPageViewModel : BaseViewModel
    {
        private readonly ISiteBoardService _siteBoardService;
        private BoardListType _listType;

        public ObservableRangeCollection<SiteBoardDto> Posts { get; } = new ObservableRangeCollection<SiteBoardDto>();

        /// <summary>
        /// My board lists the user's own posts: published (MinePost) or archived (ArchivePost).
        /// </summary>
        public bool IsMyBoard { get; }

        public BoardListType ListType { get => _listType; set => SetProperty(ref _listType, value); }

        public ICommand RefreshCommand { get; set; }
        public ICommand DetailCommand { get; set; }
        public ICommand NewPostCommand { get; set; }
        public ICommand TabSelectedCommand { get; set; }

        public SiteBoardPageViewModel(BoardListType listType, ISiteBoardService siteBoardService)
        {
            _siteBoardService = siteBoardService;
            // Any list type other than BoardPost counts as my board, so both MinePost and
            // ArchivePost set this.
            IsMyBoard = listType != BoardListType.BoardPost;
            ListType = listType;
            InitCommands();
            // Registers LoadPosts as the pager's loader with TakeCount as the page size, before
            // Init starts the first load.
            InitPagination(LoadPosts, TakeCount);

            // My board listens for an int tab index and reloads that tab; the site board just
            // reruns the refresh command.
            if (IsMyBoard)
                Event.Subscribe<int>(EventType.MyBoardRefresh, SelectTab);
            else
                Event.Subscribe(EventType.SiteBoardRefresh, () => RefreshCommand.Execute(null));

            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, LoadPosts);
        }

        protected override void InitCommands()
        {
            RefreshCommand = new CustomCommand(async () =>
            {
                // Clearing first brings Posts.Count to zero, so LoadPosts asks for skip 0, and
                // resetting EndOfPage lets paging resume.
                Posts.Clear();
                EndOfPage = false;
                await LoadRefreshData(false, LoadPosts());
            });

            DetailCommand = new CustomCommand(async item =>
            {
                // Ad and RideSharing have their own pages; every other post type, Help included,
                // opens HelpDetailPage.
                if (item is SiteBoardDto post)
                    await NavigationManager.NavigateTo(post.PostType == BoardPostType.Ad
                        ? new AdPreviewPage(post.ExternalId)
                        : post.PostType == BoardPostType.RideSharing ? new RideSharingDetailPage(post.ExternalId)
                        : new HelpDetailPage(post.ExternalId));
            });

            NewPostCommand = new CustomCommand(async () => await LoadPartialData(true, ShowNewPostOptions));

            // The parameter is cast to int, so it must be a boxed int; null or any other type
            // throws InvalidCastException.
            TabSelectedCommand = new CustomCommand(index => SelectTab((int)index));
        }

        /// <summary>
        /// 0 shows the user's published posts, 1 the archive.
        /// </summary>
        private void SelectTab(int index)
        {
            // Any index other than 1, including 0 or a negative one, selects MinePost.
            ListType = index == 1 ? BoardListType.ArchivePost : BoardListType.MinePost;
            RefreshCommand.Execute(null);
        }

        private async Task LoadPosts()
        {
            // Posts.Count is the skip: if TakeCount were 20 and 20 posts were held, this call
            // would ask for items 21 to 40.
            var result = await _siteBoardService.GetSiteBoardItems(null, BoardSortType.Newest, ListType, BoardPostType.All, BoardCategoryType.All, SalesType.All, TakeCount, Posts.Count);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // A null or short page ends paging. With TakeCount 20, a page of 7 sets EndOfPage,
            // while a full page of 20 leaves it false.
            EndOfPage = result.Data == null || result.Data.Count < TakeCount;
            // The items are appended on the main thread because Posts is the bound collection.
            if (result.Data != null)
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Posts.AddRange(result.Data));
        }

        /// <summary>
        /// A user the site has blocked is told why; anyone else picks the kind of post to add.
        /// </summary>
        private async Task ShowNewPostOptions()
        {
            var blockInfo = await _siteBoardService.GetUserBlockInfo();
            await ControlServiceResult(blockInfo, true);
            if (!blockInfo.Success)
                return;

            // A null Data counts as not blocked, and the flow goes on to the post types.
            if (blockInfo.Data?.IsBlocked == true)
            {
                await DialogManager.ShowInformationPopup(DialogType.Warning, blockInfo.Data.Message);
                return;
            }

            var postTypes = await _siteBoardService.GetPostTypes();
            await ControlServiceResult(postTypes, true);
            if (postTypes.Success)
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => DialogManager.ShowBottomSheet(postTypes.Data, AppResources.AddNewPost, nameof(PostTypeDto.Value), null, async item =>
                {
                    // A type other than Help, Ad or RideSharing leads to no navigation.
                    if (item is PostTypeDto { Id: BoardPostType.Help })
                        await NavigationManager.NavigateTo(new HelpCreatePage());
                    else if (item is PostTypeDto { Id: BoardPostType.Ad })
                        await NavigationManager.NavigateTo(new AdCreatePage());
                    else if (item is PostTypeDto { Id: BoardPostType.RideSharing })
                        await NavigationManager.NavigateTo(new RideSharingCreatePage(BoardCategoryType.RideSharing));
                }));
        }
    }
}
