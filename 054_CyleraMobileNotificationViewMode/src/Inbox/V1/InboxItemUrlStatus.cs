using System;

namespace Cylera.Mobile.Notification.ViewModel.Inbox.V1
{
    /// <summary>
    /// Tells a page that loaded from one that did not: a web view reports a failed load with its
    /// "about:" or "data:" error page address, or none at all.
    /// </summary>
    public static class InboxItemUrlStatus
    {
        public static bool IsUrlFailed(string url)
        {
            return string.IsNullOrWhiteSpace(url)
                || url.StartsWith("about:", StringComparison.OrdinalIgnoreCase)
                || url.StartsWith("data:", StringComparison.OrdinalIgnoreCase);
        }
    }
}
