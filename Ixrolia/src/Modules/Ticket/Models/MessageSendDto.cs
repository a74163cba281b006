/*
 * Pairs a message's text with the external id of the ticket it goes to.
 */
namespace Ixrolia.Modules.Ticket.Models
{
    public class MessageSendDto
    {
        public string Message { get; set; }

        public string TicketExternalId { get; set; }
    }
}
