/*
 * Base callbacks other view manager interfaces extend: UI-thread dispatch, errors, messages and
 * busy state.
 */
using System;

namespace CyleRa.Business.Common
{
    public interface IBaseViewManager
    {
        void ExecuteActionOnUiThread(Action action);

        void OnError(Exception ex);

        void ShowMessage(string message);

        void IsBusy(bool busy);
    }
}
