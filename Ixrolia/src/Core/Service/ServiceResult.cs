namespace Ixrolia.Core.Service
{
    /// <summary>
    /// What a service call returns: Success, the data, and the server's message when it failed.
    /// </summary>
    public class ServiceResult<T>
    {
        public bool Success { get; set; }

        public T Data { get; set; }

        public string Message { get; set; }
    }
}
