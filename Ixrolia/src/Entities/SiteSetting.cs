namespace Ixrolia.Entities
{
    /// <summary>
    /// The current site's settings: the currency its prices are in.
    /// </summary>
    public class SiteSetting
    {
        public string Currency { get; set; }
    }
}
