/*
 * Loads the message thread of one ticket on construction and posts new messages to it through
 * ITicketService. MessageInfo holds the thread. Its TicketMessages collection is observable, so a
 * sent message is appended in place instead of the whole thread being reloaded. Message is bound
 * to the input field and read by SendMessage.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.Ticket.Models;
using MvvmHelpers;

namespace Ixrolia.Modules.Ticket
{
    /// <summary>
    /// A request's messages with the management and sending one more.
    /// </summary>
    public class TicketMessagesPageViewModel : BaseViewModel
    {
        private MessageInfoDto _messageInfo;
        public MessageInfoDto MessageInfo
        {
            get => _messageInfo;
            set => SetProperty(ref _messageInfo, value);
        }

        private string _message;
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public ICommand SendMessageCommand { get; set; }

        private readonly string TicketId;
        private readonly ITicketService Service;

        public TicketMessagesPageViewModel(string ticketId, ITicketService service)
        {
            TicketId = ticketId;
            Service = service;
            InitCommands();
            Init();
        }

        public override async void Init() => await LoadInitData(true, GetMessages);

        protected override void InitCommands()
        {
            SendMessageCommand = new CustomCommand(async () =>
            {
                // A blank message is not sent.
                if (string.IsNullOrWhiteSpace(Message))
                    return;
                await LoadPartialData(true, SendMessage);
            });
        }

        public async Task GetMessages()
        {
            var result = await Service.GetMessages(TicketId);
            await ControlServiceResult(result, true);
            // A success with null data leaves MessageInfo as it was.
            if (result.Success && result.Data != null)
            {
                // A thread can arrive with a null list; an empty collection is put in so that
                // SendMessage's Add and the view's binding have a list to work on.
                result.Data.TicketMessages ??= new ObservableRangeCollection<MessageDto>();
                MessageInfo = result.Data;
            }
        }

        /// <summary>
        /// The message the server kept joins the end of the thread and the field empties.
        /// </summary>
        public async Task SendMessage()
        {
            var result = await Service.CreateMessage(new MessageSendDto { Message = Message, TicketExternalId = TicketId });
            await ControlServiceResult(result, true);
            if (result.Success && result.Data != null)
            {
                // If the thread never loaded, MessageInfo is null and the sent message is not
                // added, though the field is still cleared.
                MessageInfo?.TicketMessages.Add(result.Data);
                Message = string.Empty;
            }
        }
    }
}
