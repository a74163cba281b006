using System.Net.Http;

namespace Ixrolia.Entities
{
    /// <summary>
    /// A post that carries photos: it is sent as multipart form data instead of JSON.
    /// </summary>
    public interface IImagePost
    {
        MultipartFormDataContent ToMultipartFormDataContent();
    }
}
