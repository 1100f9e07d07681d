/*
 * Declares a single member, a call that shows or hides busy state.
 */
namespace CyleRa.Business.Common
{
    public interface IBusySpinnerOwner
    {
        void IsBusy(bool busy);
    }
}
