/*
 * Holds a VelledorLife status, concierge and insurance permission flags, and the text that goes
 * with them.
 */
namespace Ixrolia.Modules.SpecialOffers.Models
{
    public class VelledorLifeStatusDto
    {
        public VelledorLifeStatus Status { get; set; }
        public bool HasConciergePermission { get; set; }
        public bool HasInsurancePermission { get; set; }
        public string VelledorLifeText { get; set; }
    }
}
