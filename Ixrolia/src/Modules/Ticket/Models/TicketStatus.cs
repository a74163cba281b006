/*
 * Ticket states numbered 1 to 11; zero, the default of an unset TicketStatus, matches no member.
 */
namespace Ixrolia.Modules.Ticket.Models
{
    public enum TicketStatus
    {
        Pending = 1,
        Checking = 2,
        Deferred = 3,
        Completed = 4,
        Rejected = 5,
        Delivered = 6,
        Plan = 7,
        WaitingUserResponse = 8,
        NotCompleted = 9,
        InProgress = 10,
        NotCovered = 11
    }
}
