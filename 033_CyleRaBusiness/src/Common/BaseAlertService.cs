using System;

namespace CyleRa.Business.Common
{
    /// <summary>
    /// Turns the alert calls of the business code into AlertItemOptions for the platform to show.
    /// An alert asked to reset navigation resets it when its OK button is pressed, before the OK
    /// action runs.
    /// </summary>
    public abstract class BaseAlertService : IAlertService
    {
        public virtual void ShowAlert(string title, string message, string okText = "Ok", string cancelText = "Cancel", Action okAction = null, Action cancelAction = null, bool resetNavigation = false)
        {
            var options = resetNavigation
                ? new ResetNavigationAlertItemOptions(title, message, okText, cancelText, () => { ResetNavigation(); okAction?.Invoke(); }, cancelAction)
                : new AlertItemOptions(title, message, okText, cancelText, okAction, cancelAction);
            ShowAlert(options);
        }

        public virtual void ShowAlert(string title, string message, string okText = "Ok", Action okAction = null, bool resetNavigation = false)
        {
            ShowAlert(title, message, okText, null, okAction, null, resetNavigation);
        }

        public virtual void Initialize()
        {
        }

        public abstract void ShowAlert(AlertItemOptions options);

        protected abstract void ResetNavigation();
    }
}
