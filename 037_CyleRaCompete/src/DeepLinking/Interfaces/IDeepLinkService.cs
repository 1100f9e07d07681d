/*
 * Deep link entry point: TryOpenDeepLink takes a raw string, OpenDeepLink and DeepLinkError events
 * report outcomes, next to an on/off flag and a settable ShouldOpenDeepLink predicate.
 */
using System;
using CyleRa.Compete.DeepLinking.Models;

namespace CyleRa.Compete.DeepLinking.Interfaces
{
    public interface IDeepLinkService
    {
        bool DeepLinkingEnabled { get; set; }

        Func<DeepLink, bool> ShouldOpenDeepLink { get; set; }

        event EventHandler<DeepLink> OpenDeepLink;

        event EventHandler<Exception> DeepLinkError;

        bool TryOpenDeepLink(string uriString, out DeepLink deepLink);
    }
}
