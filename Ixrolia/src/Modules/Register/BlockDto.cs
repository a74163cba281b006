/*
 * Plain data holder pairing a string identifier with a display name.
 */
namespace Ixrolia.Modules.Register
{
    public class BlockDto
    {
        public string Id { get; set; }
        public string Name { get; set; }

     
    }
}
