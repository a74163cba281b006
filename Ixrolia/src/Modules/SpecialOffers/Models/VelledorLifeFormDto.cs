namespace Ixrolia.Modules.SpecialOffers.Models
{
    /// <summary>
    /// The member's details sent to join VelledorLife.
    /// </summary>
    public class VelledorLifeFormDto
    {
        public string FullName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
    }
}
