/*
 * Ticket categories numbered 1 to 8; zero, the enum default, matches no member.
 */
namespace Ixrolia.Modules.Ticket.Models
{
    public enum TicketType
    {
        Question = 1,
        Suggestion = 2,
        Complaint = 3,
        Other = 4,
        Fault = 5,
        Satisfaction = 6,
        Request = 7,
        RestorauntOrder = 8
    }
}
