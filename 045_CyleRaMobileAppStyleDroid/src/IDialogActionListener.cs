using Android.Content;

namespace CyleRa.Mobile.AppStyle.Droid
{
    /// <summary>
    /// Hears what happened to an ActionDialogFragment: a button pressed or the dialog cancelled,
    /// each with the dialog code it was opened with.
    /// </summary>
    public interface IDialogActionListener
    {
        void OnDialogAction(int dialogCode, DialogButtonType buttonType);

        void OnDialogCancel(int dialogCode);
    }
}
