/*
 * Carries a ticket's title, status, creation date and messages for binding; status icon, name and
 * colour are computed from TicketStatus via TicketExtension and left out of JSON.
 */
using MvvmHelpers;
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using System;

namespace Ixrolia.Modules.Ticket.Models
{
    public class MessageInfoDto : BindableBase
    {
		private ObservableRangeCollection<MessageDto> _ticketMessages;
		
        public string TicketTitle { get; set; }

        public TicketStatus TicketStatus { get; set; }

        public DateTime TicketCreateDate { get; set; }

        public ObservableRangeCollection<MessageDto> TicketMessages
		{
			get => _ticketMessages;
			// Replacing the whole list goes through SetProperty under the name TicketMessages;
			// items added to or removed from the list are reported by the collection's own events.
			set => SetProperty(ref _ticketMessages, value, "TicketMessages");
		}

		[JsonIgnore]
		public string StatusIconName => TicketExtension.GetStatusIconName(this.TicketStatus);
		[JsonIgnore]
		public string StatusName => TicketExtension.GetStatusNameByType(this.TicketStatus);
		[JsonIgnore]
		public Xamarin.Forms.Color StatusColor => TicketExtension.GetStatusColorByType(this.TicketStatus);
    }
}
