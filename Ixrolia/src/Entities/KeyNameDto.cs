/*
 * A plain pair of an integer Id and a Name, with no logic.
 */
namespace Ixrolia.Entities
{
    public class KeyNameDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
