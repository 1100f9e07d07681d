// Stand-in for Mono.Android's Xamarin.Android.Net.AndroidMessageHandler (the HTTP handler over the
// platform's network stack): on the host the .NET handler does the work.
using System.Net.Http;

namespace Xamarin.Android.Net
{
    public class AndroidMessageHandler : HttpClientHandler
    {
    }
}
