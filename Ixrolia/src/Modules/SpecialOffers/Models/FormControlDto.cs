/*
 * Describes one campaign form input: its kind, and whether it is required and enabled.
 */
using Ixrolia.Entities;

namespace Ixrolia.Modules.SpecialOffers.Models
{
    public class FormControlDto
    {
        public CampaignFormInputType InputType { get; set; }
        public bool IsRequired { get; set; }
        public bool IsEnabled { get; set; }
    }
}
