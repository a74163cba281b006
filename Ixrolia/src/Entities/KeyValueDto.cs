/*
 * Holds an integer Id, a string ExternalId and a string Value, with no logic.
 */
namespace Ixrolia.Entities
{
    public class KeyValueDto
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public string Value { get; set; }
    }
}
