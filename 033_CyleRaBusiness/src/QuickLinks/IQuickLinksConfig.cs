using System;

namespace CyleRa.Business.QuickLinks
{
    public interface IQuickLinksConfig
    {
        string Url { get; set; }
        QuickLinkDeviceData Data { get; set; }
        string EmailAddress { get; set; }
    }
}
