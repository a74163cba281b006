namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// The device's id, sent with each request (a platform service).
    /// </summary>
    public interface IDeviceService
    {
        string GetDeviceId();
    }
}
