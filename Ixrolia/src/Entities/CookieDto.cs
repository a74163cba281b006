/*
 * Holds a single Token string, with no other fields or logic.
 */
namespace Ixrolia.Entities
{
    public class CookieDto
    {
        public string Token { get; set; }
    }
}
