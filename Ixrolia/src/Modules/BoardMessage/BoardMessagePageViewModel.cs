/*
 * Loads a channel and then every page of its messages into one chat list. Each MessageDto becomes
 * a TextMessage whose author is either the signed-in user or the channel's other user. The channel
 * loads first because the other user's Author is built from it, and all of that user's messages
 * share that one object. Sending and blocking both wait for the server: a sent message is added
 * only from the server's reply, and a successful block goes back a page.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.IOC;
using Ixrolia.Helper;
using Ixrolia.Modules.BoardMessage.Models;
using Ixrolia.Utility;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;

namespace Ixrolia.Modules.BoardMessage
{
    /// <summary>
    /// A chat with the other user of a channel about a post: its messages, a new message once the
    /// server has stored it, and blocking the other user.
    /// </summary>
    public class BoardMessagePageViewModel : BaseViewModel
    {
        private readonly IBoardMessageService _boardMessageService;
        private readonly string _channelId;
        private ChannelDetailDto _channel;
        private Author _otherUser;

        public ChannelDetailDto Channel { get => _channel; set => SetProperty(ref _channel, value); }
        public ObservableCollection<object> Messages { get; } = new ObservableCollection<object>();
        /// <summary>
        /// Built once, from the user the login provider holds when the view model is created. All
        /// of my messages share this Author.
        /// </summary>
        public Author CurrentUser { get; } = new Author { Name = LoginProvider.GetUser()?.Fullname };

        public ICommand SendMessageCommand { get; set; }
        public ICommand BlockUserCommand { get; set; }

        public BoardMessagePageViewModel(string channelId, IBoardMessageService boardMessageService)
        {
            _boardMessageService = boardMessageService;
            _channelId = channelId;
            InitCommands();
            Init();
        }

        /// <summary>
        /// The "send message" of a post's page: opens the chat with the post's owner, the same
        /// channel each time.
        /// </summary>
        public static async Task OpenChannel(string externalId, ChannelType type)
        {
            // The post's external id and type go to CreateChannel, and the page opens with the
            // channel id the server returns. A failure with an empty message shows nothing.
            var result = await AppContainer.Instance.Resolve<IBoardMessageService>().CreateChannel(externalId, type);
            if (result.Success)
                await NavigationManager.NavigateTo(new BoardMessagePage(result.Data.Id));
            else if (!string.IsNullOrEmpty(result.Message))
                DialogManager.ShowToast(result.Message, TimeSpan.FromSeconds(3), ToastType.Error);
        }

        public override async void Init()
        {
            await LoadInitData(true, async () =>
            {
                // Order matters: LoadChannel sets _otherUser, and ToChatMessage reads it for every
                // message from the other user.
                await LoadChannel();
                await LoadMessages();
            });
        }

        protected override void InitCommands()
        {
            SendMessageCommand = new CustomCommand(async e =>
            {
                // The chat shows the message once the server has it.
                var args = (SendMessageEventArgs)e;
                // Handled stops the chat control from adding the typed message itself.
                args.Handled = true;
                await LoadPartialData(false, () => SendMessage(args.Message.Text));
            });
            BlockUserCommand = new CustomCommand(async () => await DialogManager.ShowWarningInformationActionPopup(AppResources.ConfirmAccountBanning,
                rightButtonClickCommand: new CustomCommand(async () => await LoadPartialData(true, BlockUser)), leftButtonText: AppResources.Cancel, rightButtonText: AppResources.Ban));
        }

        private async Task LoadChannel()
        {
            var result = await _boardMessageService.GetChannel(_channelId);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            _otherUser = new Author { Name = result.Data?.User?.Name };
            Channel = result.Data;
        }

        /// <summary>
        /// All pages, oldest first.
        /// </summary>
        private async Task LoadMessages()
        {
            // loaded is the skip count. With a TakeCount of 20 the requests skip 0, 20, 40 and so
            // on, until a page returns fewer than 20.
            for (var loaded = 0; ; loaded += TakeCount)
            {
                var result = await _boardMessageService.GetMessages(_channelId, TakeCount, loaded);
                await ControlServiceResult(result, true);
                // A failed request or null data ends the loop, and pages already added stay in the
                // list.
                if (!result.Success || result.Data == null)
                    return;

                // Pages are queued to the main thread in the order they arrive, so the list keeps
                // the server's order across pages.
                Device.BeginInvokeOnMainThread(() => result.Data.ForEach(x => Messages.Add(ToChatMessage(x))));
                if (result.Data.Count < TakeCount)
                    return;
            }
        }

        private async Task SendMessage(string text)
        {
            // The chat gets the MessageDto the server returns, not the typed text, so its content
            // and date come from that reply.
            var result = await _boardMessageService.SendMessage(new MessageSendDto { ChannelId = _channelId, Content = text });
            await ControlServiceResult(result, true);
            if (result.Success)
                Device.BeginInvokeOnMainThread(() => Messages.Add(ToChatMessage(result.Data)));
        }

        private async Task BlockUser()
        {
            await DialogManager.CloseActionPopup();
            // Without a loaded channel there is no user id to block, so only the popup closes.
            if (Channel?.User == null)
                return;

            var result = await _boardMessageService.BlockUser(Channel.User.Id);
            await ControlServiceResult(result, true);
            // On failure the chat stays open.
            if (result.Success)
                NavigationManager.GoBack();
        }

        private TextMessage ToChatMessage(MessageDto message)
        {
            // CheckIsMine compares the message with the current profile id before IsMine is read
            // to pick the author.
            message.CheckIsMine(LoginProvider.GetCurrentProfileId());
            return new TextMessage { Author = message.IsMine ? CurrentUser : _otherUser, Text = message.Content, DateTime = message.Date };
        }
    }
}
