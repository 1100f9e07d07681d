/*
 * Declares the deep-link service: three ways to try opening a URI string, a settable predicate
 * over parsed links, an enable flag, a ready signal, and events for opened links and for errors.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.DeepLinks
{
    public interface IDeepLinkService
    {
        bool DeepLinkingEnabled { get; set; }
        void SetAppIsReady();
        bool TryOpenDeepLink(string uriString, out DeepLink deepLink);
        Task<bool> TryOpenDeepLinkAsync(string uriString, int delayMillis = 0);
        void TryOpenDeepLink(string uriString);
        Func<DeepLink, bool> ShouldOpenDeepLink { get; set; }
        event EventHandler<DeepLink> OpenDeepLink;
        event EventHandler<Exception> DeepLinkError;
    }
}
