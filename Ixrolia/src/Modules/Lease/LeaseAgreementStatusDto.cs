/*
 * Holds two flags: whether a contract can be created, and acceptance.
 */
namespace Ixrolia.Modules.Lease
{
    public class LeaseAgreementStatusDto
    {
        public bool CanCreateContract { get; set; }
        public bool IsAccepted { get; set; }
    }
}
