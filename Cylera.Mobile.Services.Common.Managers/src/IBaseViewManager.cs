using System;

namespace Cylera.Mobile.Services.Common.Managers
{
    /// <summary>
    /// What every screen does for its view model: show it is busy and show an error.
    /// </summary>
    public interface IBaseViewManager
    {
        void IsBusy(bool busy);

        void OnError(Exception ex);
    }
}
