namespace CyleRa.Business.ViewModels
{
    public interface IUserProfileViewManager
    {
        void OnUserProfileUpdated();
        void OnVipStatusUpdated();
    }
}
