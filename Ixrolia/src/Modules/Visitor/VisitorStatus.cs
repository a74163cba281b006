/*
 * Active is 1, so Waiting is 2 and Exited is 3.
 */
namespace Ixrolia.Modules.Visitor
{
    public enum VisitorStatus
    {
        Active = 1,
        Waiting,
        Exited
    }
}
