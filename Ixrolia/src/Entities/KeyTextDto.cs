/*
 * A plain pair of an integer Id and display Text, with no logic.
 */
namespace Ixrolia.Entities
{
    public class KeyTextDto
    {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
