using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Login.ViewManagers
{
    public interface ICompeteLoginViewManager : IProgressViewManager, IBaseViewManager
    {
        /// <summary>
        /// Whether a sign-in made here returns to the home screen rather than the previous one.
        /// </summary>
        bool NavigateBackToHome { get; }

        void NavigateBack();

        void NavigateToForgotPassword();

        void NavigateToAccountCreation();
    }
}
