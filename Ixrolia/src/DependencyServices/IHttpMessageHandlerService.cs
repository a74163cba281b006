namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// The platform's own HTTP handler, given as object so shared code needs no platform types.
    /// </summary>
    public interface IHttpMessageHandlerService
    {
        object GetNativeHttpMessageHandler();
    }
}
