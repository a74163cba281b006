namespace Ixrolia.Modules.SpecialOffers.Models
{
    /// <summary>
    /// The partner insurance service offered to the site; no address means none is offered.
    /// </summary>
    public class ExternalServiceDto
    {
        public string Url { get; set; }
    }
}
