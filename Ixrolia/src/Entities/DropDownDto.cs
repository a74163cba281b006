/*
 * A selectable option made of an integer Id, display Text and a double Price.
 */
namespace Ixrolia.Entities
{
    public class DropDownDto
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public double Price { get; set; }
    }
}
