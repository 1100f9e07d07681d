using Cylera.Mobile.Services.Common.Managers;

namespace Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers
{
    /// <summary>
    /// What a login screen does for <see cref="LoginViewModel"/>.
    /// </summary>
    public interface ILoginViewManager : IBaseViewManager
    {
        void OnAuthenticationError(string message);

        void OnAuthenticationSuccess();

        void OnInitialized();
    }
}
