/*
 * Platform service reporting whether the device currently lets animations run.
 */
namespace Ixrolia.DependencyServices
{
    public interface IAnimationsChecker
    {
        bool AreAnimationsEnabled { get; }
    }
}
