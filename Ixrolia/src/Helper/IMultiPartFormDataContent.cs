using System.Net.Http;

namespace Ixrolia.Helper
{
    /// <summary>
    /// A body that is sent as a multipart form.
    /// </summary>
    public interface IMultiPartFormDataContent
    {
        MultipartFormDataContent ToMultipartFormDataContent();
    }
}
