/*
 * Lease contract states. Only PendingApprove has an explicit 0; the rest take 1 to 4 by position,
 * so inserting a member shifts every later value.
 */
namespace Ixrolia.Modules.Lease
{
    public enum LeaseContractStatus
    {
        PendingApprove = 0,
        Approved,
        Cancelled,
        Rejected,
        PendingContract
    }
}
