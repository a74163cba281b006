// Stands in for Android.Net.Uri (a parsed URI string) and Xamarin.Android.Net.AndroidClientHandler (Mono.Android).
namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Xamarin.Android.Net
{
    /// <summary>Android's own HTTP stack; here .NET's handler does the work.</summary>
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler
    {
    }
}
