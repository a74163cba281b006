/*
 * Base of the services, each naming its endpoint through END_POINT.
 */
namespace Ixrolia.Core.Service
{
    public abstract class BaseService
    {
        protected abstract string END_POINT { get; }
    }
}
