namespace Ixrolia.Modules.SpecialOffers.Models
{
    /// <summary>
    /// Starts at 1; default(VelledorLifeStatus) is zero and matches no member.
    /// </summary>
    public enum VelledorLifeStatus
    {
        NotJoined = 1,
        Pending = 2,
        Joined = 3,
        Suspended = 4
    }
}
