/*
 * Carries an integer item Id plus token, site and profile ids as strings.
 */
namespace Ixrolia.Entities
{
    public class DeleteDto
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public string SiteId { get; set; }
        public string ProfileId { get; set; }
    }
}
