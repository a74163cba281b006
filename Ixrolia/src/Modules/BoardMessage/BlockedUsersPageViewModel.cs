/*
 * Keeps one list of blocked users that grows a page at a time. The list's current count is the
 * offset for the next request, and a short page marks the end. Refresh clears the list and the end
 * flag, then loads again from offset zero.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Modules.BoardMessage.Models;
using Ixrolia.Utility;
using MvvmHelpers;
using Xamarin.Forms;

namespace Ixrolia.Modules.BoardMessage
{
    /// <summary>
    /// The users I blocked, page by page; unblocking one, once confirmed, takes them off the list.
    /// </summary>
    public class BlockedUsersPageViewModel : BaseViewModel
    {
        private readonly IBoardMessageService _boardMessageService;

        public ObservableRangeCollection<BlockedUserDto> BlockedUsers { get; } = new ObservableRangeCollection<BlockedUserDto>();

        public ICommand RefreshCommand { get; set; }
        public ICommand ShowUnblockUserCommand { get; set; }

        public BlockedUsersPageViewModel(IBoardMessageService boardMessageService)
        {
            _boardMessageService = boardMessageService;
            InitCommands();
            // Pagination calls LoadBlockedUsers for each further page of TakeCount items.
            InitPagination(LoadBlockedUsers, TakeCount);
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, LoadBlockedUsers);
        }

        protected override void InitCommands()
        {
            RefreshCommand = new CustomCommand(async () =>
            {
                // Clearing first makes the next load start at offset zero. Resetting EndOfPage
                // lets paging resume after an earlier last page.
                BlockedUsers.Clear();
                EndOfPage = false;
                await LoadRefreshData(false, LoadBlockedUsers());
            });
            ShowUnblockUserCommand = new CustomCommand(async e =>
            {
                // Only a BlockedUserDto parameter opens the confirmation. Any other parameter does
                // nothing.
                if (e is BlockedUserDto blockedUser)
                    await DialogManager.ShowWarningInformationActionPopup(AppResources.AccountBanRemoval,
                        rightButtonClickCommand: new CustomCommand(async () => await LoadPartialData(true, () => UnblockUser(blockedUser))),
                        leftButtonText: AppResources.Cancel, rightButtonText: AppResources.Unban);
            });
        }

        private async Task LoadBlockedUsers()
        {
            // The skip is the number already shown. With a TakeCount of 20 and 40 rows loaded, the
            // next request skips 40 and asks for 20.
            var result = await _boardMessageService.GetBlockedUsers(TakeCount, BlockedUsers.Count);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // A null or short page ends paging. A full page leaves paging open, so an exact
            // multiple costs one more request that comes back empty.
            EndOfPage = result.Data == null || result.Data.Count < TakeCount;
            if (result.Data != null)
                Device.BeginInvokeOnMainThread(() => BlockedUsers.AddRange(result.Data));
        }

        private async Task UnblockUser(BlockedUserDto blockedUser)
        {
            // The confirmation popup closes before the request runs.
            await DialogManager.CloseActionPopup();
            var result = await _boardMessageService.UnblockUser(blockedUser.User.Id);
            await ControlServiceResult(result, true);
            // The row is removed only after the server confirms. On failure the list stays as it
            // is.
            if (result.Success)
                Device.BeginInvokeOnMainThread(() => BlockedUsers.Remove(blockedUser));
        }
    }
}
