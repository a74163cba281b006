/*
 * A single string key paired with its string value.
 */
namespace Ixrolia.Modules.Models
{
    public class ResourceDto
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
