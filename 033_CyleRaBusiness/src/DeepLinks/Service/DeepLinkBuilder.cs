/*
 * Prepends DeepLinkConstants.BaseDomainUrl to a relative path by plain concatenation with no
 * separator added, and throws ArgumentNullException for null, empty or whitespace input.
 */
using CyleRa.Business.DeepLinks.Interfaces;
using CyleRa.Business.Services.DeepLinks.Util;
using System;

namespace CyleRa.Business.DeepLinks.Service
{
    public class DeepLinkBuilder : IDeepLinkBuilder
    {
        public string BuildAbsoluteLink(string relativePath)
        {
            if(string.IsNullOrWhiteSpace(relativePath))
                throw new ArgumentNullException(nameof(relativePath));

            var absoluteUrl = DeepLinkConstants.BaseDomainUrl + relativePath;

            return absoluteUrl;
        }
    }
}
