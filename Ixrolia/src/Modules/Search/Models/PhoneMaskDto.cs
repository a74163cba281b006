namespace Ixrolia.Modules.Search.Models
{
    /// <summary>
    /// A country's calling code with the mask its mobile numbers are typed in, e.g. "90" and
    /// "XXX XXX XX XX", and the flag shown beside it.
    /// </summary>
    public class PhoneMaskDto
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Mask { get; set; }
        public string DisplayIconName { get; set; }
    }
}
