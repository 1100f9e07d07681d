using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.IntroScreen.ViewManagers
{
    public interface IAppIntroScreenViewManager : IBaseViewManager
    {
        void NavigateToNextScreen();
    }
}
