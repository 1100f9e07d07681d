using System;

namespace Cylera.Mobile.Notification.ViewModel.Inbox.V1
{
    /// <summary>
    /// A web message of the inbox: its page, its action link and the days it shows.
    /// </summary>
    public interface IWebInboxMessage
    {
        string Id { get; }
        Uri ContentUrl { get; }
        string ActionUrl { get; }
        DateTime SendDateUtc { get; }
        DateTime StartDateUtc { get; }
        DateTime EndDateUtc { get; }
        bool IsRead { get; }
    }

    public class WebInboxMessage : IWebInboxMessage
    {
        public string Id { get; set; }
        public Uri ContentUrl { get; set; }
        public string ActionUrl { get; set; }
        public DateTime SendDateUtc { get; set; }
        public DateTime StartDateUtc { get; set; }
        public DateTime EndDateUtc { get; set; }
        public bool IsRead { get; set; }
    }

    /// <summary>
    /// The row that shows an inbox item's page.
    /// </summary>
    public interface IInboxRecyclableItem
    {
    }
}
