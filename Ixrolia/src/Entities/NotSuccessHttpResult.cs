/*
 * Holds a single Message string, with no other fields or logic.
 */
namespace Ixrolia.Entities
{
    public class NotSuccessHttpResult
    {
        public string Message { get; set; }
    }
}
