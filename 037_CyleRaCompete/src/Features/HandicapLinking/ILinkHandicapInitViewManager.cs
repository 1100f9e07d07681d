using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.HandicapLinking
{
    /// <summary>
    /// The link-handicap sheet: the ID and email form, its error and the email-check notice.
    /// </summary>
    public interface ILinkHandicapInitViewManager : IBaseViewManager, IProgressViewManager
    {
        void ShowConfirmation();

        void ShowError(string error);

        void OpenUrl(string title, string url);
    }
}
