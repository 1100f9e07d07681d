/*
 * Plain holder for a quick links view's URL, device data, user email and Uri.
 */
using System;

namespace CyleRa.Business.QuickLinks
{
    public class QuickLinksConfig : IQuickLinksConfig
    {
        public string Url { get; set; }
        public QuickLinkDeviceData Data { get; set; }
        public string EmailAddress { get; set; }
        public Uri Uri { get; set; }
    }
}
