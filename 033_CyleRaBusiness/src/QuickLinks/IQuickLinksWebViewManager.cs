using System;
using System.Collections.Generic;

namespace CyleRa.Business.QuickLinks
{
    public interface IQuickLinksWebViewManager
    {
        void IsBusy(bool busy);
        void InvokeActionOnMainThread(Action action);
        void HandleError(string title, string message, string btnText, Action btnAction);
        void LoadUrl(string url, bool clearCache, IList<string> scripts);
        void ShowMessage(string message);
        void StopNavigation();
        void TryOpenNativeInnerWebview(string url);
    }
}
