/*
 * Try-style parse of a Uri into a DeepLink, reporting success as a bool.
 */
using System;
using CyleRa.Compete.DeepLinking.Models;

namespace CyleRa.Compete.DeepLinking.Services
{
    public interface IDeepLinkParser
    {
        bool TryParseUri(Uri uri, out DeepLink deepLink);
    }
}
