/*
 * Wraps inbox entries for display and routes a web item's load, click, delete, share and
 * content-save requests to callbacks that the owner supplies. SetActions stores those callbacks,
 * each public method forwards to its callback when one is set, and Dispose clears them all. After
 * a successful page load, DidFinishNavigation runs the supplied script and hands the resulting
 * HTML to the save callback. Relative timestamps are formatted with MomentSharp.
 */
using System;
using MomentSharp;
using DisplayExtension = MomentSharp.Display;

namespace Cylera.Mobile.Notification.ViewModel.Inbox.V1
{
    /// <summary>
    /// Base type whose Dispose, Delete and Share do nothing, so callers can invoke them on any
    /// inbox entry without checking its type.
    /// </summary>
    public class BaseInboxItem : IDisposable
    {
        public virtual void Dispose()
        {
            
        }

        public virtual void Delete()
        {
            
        }

        public virtual void Share()
        {
            
        }
    }

    /// <summary>
    /// Placeholder entry that carries only the text to show when the inbox has nothing to list.
    /// </summary>
    public class EmptyInboxItem : BaseInboxItem
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
    }

    /// <summary>
    /// Every callback is null until SetActions is called, and each forwarding method uses a
    /// null-conditional call, so invoking it before SetActions or after Dispose does nothing.
    /// </summary>
    public class InboxWebItem : BaseInboxItem
    {
        public IWebInboxMessage Message { get; set; }
        protected Action<IInboxRecyclableItem> LoadUrlAction { get; set; }
        protected Action ClickAction { get; set; }
        protected Action DeleteAction { get; set; }
        protected Action ShareAction { get; set; }
        protected Action<string> SaveOrRemoveUrlContentAction { get; set; }
        protected Func<string> GetEvaluationScriptFunc { get; set; }

        /// <summary>
        /// Calls the stored function on every read, so the script can change between reads; it is
        /// null when no function is set.
        /// </summary>
        public virtual string EvaluationScript => GetEvaluationScriptFunc?.Invoke();
        public virtual string ContentUrl => Message?.ContentUrl?.AbsoluteUri;

        public bool IsCached { get; set; }

        // LOADING
        public virtual void SetActions(Action<IInboxRecyclableItem> loadUrlAction, Action clickAction, Action deleteAction, Action shareAction, Action<string> saveOrRemoveUrlContentAction, Func<string> getEvaluationScriptFunc)
        {
            LoadUrlAction = loadUrlAction;
            ClickAction = clickAction;
            DeleteAction = deleteAction;
            ShareAction = shareAction;
            SaveOrRemoveUrlContentAction = saveOrRemoveUrlContentAction;
            GetEvaluationScriptFunc = getEvaluationScriptFunc;
        }

        /// <summary>
        /// The caller passes in the recyclable view, so the callback knows which view should show
        /// this item's URL.
        /// </summary>
        public virtual void LoadUrl(IInboxRecyclableItem item)
        {
            LoadUrlAction?.Invoke(item);
        }

        public virtual void SaveUrlContent(string html)
        {
            SaveOrRemoveUrlContentAction?.Invoke(html);
        }

        /// <summary>
        /// The script runs only when navigation succeeded. The continuation receives the page HTML
        /// and URL, and saves the HTML only if InboxItemUrlStatus does not report that URL as
        /// failed.
        /// </summary>
        public virtual void DidFinishNavigation(bool failed, Action<string, Action<string, string>> evaluateJavaScript)
        {
            if (!failed)
            {
                evaluateJavaScript?.Invoke(this.EvaluationScript, (html, url) =>
                {
                    if (!InboxItemUrlStatus.IsUrlFailed(url))
                    {
                        this.SaveUrlContent(html?.ToString());
                    }
                });
            }
        }

        public virtual void Clicked()
        {
            ClickAction?.Invoke();
        }

        public override void Delete()
        {
            DeleteAction?.Invoke();
        }

        public override void Share()
        {
            ShareAction?.Invoke();
        }

        public virtual string GetNotificationTimeFormatted()
        {
            var datetime = Message?.StartDateUtc;
            if (!datetime.HasValue) { return String.Empty; }

            try
            {
                // Converts the UTC start time to local time before MomentSharp builds the relative
                // "from now" text. Any formatting exception gives an empty string instead.
                var timeSince = new Moment(false).FromNow(new DateTimeOffset(datetime.Value.ToLocalTime()), true, true);
                return timeSince;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Clearing the callbacks releases whatever their closures captured, and later calls to the
        /// forwarding methods become no-ops.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            LoadUrlAction = null;
            ClickAction = null;
            DeleteAction = null;
            ShareAction = null;
            SaveOrRemoveUrlContentAction = null;
            GetEvaluationScriptFunc = null;

            Message = null;
            IsCached = false;
        }
    }
}
