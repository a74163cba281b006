namespace Ixrolia.Modules.SpecialOffers.Models
{
    /// <summary>
    /// The server's answer to an application.
    /// </summary>
    public class CampaignResultDto
    {
        public string Message { get; set; }
    }
}
