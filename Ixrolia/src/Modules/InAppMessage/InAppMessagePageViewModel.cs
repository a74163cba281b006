/*
 * Drives a paged message sheet. The view binds SelectedTabIndex and the two button texts, and the
 * commands either move the index or end the flow through Answer, which reports the choice to
 * IInAppMessageService and closes the popup. The message object is read on every property get, so
 * it must be non-null from construction on.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Utility;

namespace Ixrolia.Modules.InAppMessage
{
    /// <summary>
    /// Pages through the message; Previous on its first page and Close answer "not interested",
    /// Next on its last page "interested" (once a confirmation asked for is ticked). The answer is
    /// sent back and the sheet closes.
    /// </summary>
    public class InAppMessagePageViewModel : BaseViewModel
    {
        private readonly IInAppMessageService _service;
        private int _selectedTabIndex;

        public InAppMessageDto InAppMessage { get; }

        /// <summary>
        /// A null Items list becomes a new empty list on each read, so the paging properties never
        /// see null.
        /// </summary>
        public List<InAppMessageItemDto> FullScreenItems => InAppMessage.Items ?? new List<InAppMessageItemDto>();

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                // Both button texts depend on the index, so they are re-announced on every set,
                // even when SetProperty finds the value unchanged.
                SetProperty(ref _selectedTabIndex, value);
                OnPropertyChanged(nameof(PreviousButtonText));
                OnPropertyChanged(nameof(NextButtonText));
            }
        }

        /// <summary>
        /// With 3 items, index 2 is last (2 &gt;= 2); with no items Count - 1 is -1, so index 0
        /// already counts as last and Next goes straight to the answer.
        /// </summary>
        public bool IsLastItem => SelectedTabIndex >= FullScreenItems.Count - 1;

        public string PreviousButtonText => SelectedTabIndex == 0 ? InAppMessage.LeftButtonText : AppResources.Previous;

        public string NextButtonText => IsLastItem ? InAppMessage.RightButtonText : AppResources.Next;

        public bool HasConfirmationRequired => !string.IsNullOrEmpty(InAppMessage.ConfirmationTitle);

        public ICommand CloseCommand { get; set; }
        public ICommand PreviousCommand { get; set; }
        public ICommand NextCommand { get; set; }
        public ICommand DetailInfoUrlCommand { get; set; }
        public ICommand ShowConfirmationCommand { get; set; }

        public InAppMessagePageViewModel(InAppMessageDto inAppMessage, IInAppMessageService service)
        {
            InAppMessage = inAppMessage;
            _service = service;
            InitCommands();
        }

        protected override void InitCommands()
        {
            CloseCommand = new CustomCommand(async () => await Answer(false));
            PreviousCommand = new CustomCommand(async () =>
            {
                if (SelectedTabIndex > 0)
                    SelectedTabIndex--;
                else
                    await Answer(false);
            });
            NextCommand = new CustomCommand(async () =>
            {
                // The confirmation is checked only on the last page: while one is required and
                // InAppMessage.IsConfirmed is false, a three-second warning toast shows and
                // nothing is sent.
                if (!IsLastItem)
                    SelectedTabIndex++;
                else if (HasConfirmationRequired && !InAppMessage.IsConfirmed)
                    DialogManager.ShowToast(AppResources.ReadAndAcceptContract, TimeSpan.FromSeconds(3), ToastType.Warning);
                else
                    await Answer(true);
            });
            DetailInfoUrlCommand = new CustomCommand(async item =>
            {
                // The property pattern ignores null, other types and items whose
                // HasDetailInformation is false.
                if (item is InAppMessageItemDto { HasDetailInformation: true } messageItem)
                    await NavigationManager.NavigateTo(new WebViewPage(messageItem.DetailInformationUrl, messageItem.Title));
            });
            ShowConfirmationCommand = new CustomCommand(async () =>
                await NavigationManager.NavigateTo(new WebViewPage(InAppMessage.ConfirmationUrl, InAppMessage.ConfirmationTitle)));
        }

        private async Task Answer(bool isInterest)
        {
            var result = await _service.UpdateInAppMessageStatus(InAppMessage.ExternalId, isInterest);
            // CloseActionPopup is reached after ControlServiceResult returns, whether or not
            // result.Success is true.
            await ControlServiceResult(result, true);
            await DialogManager.CloseActionPopup();
        }
    }
}
