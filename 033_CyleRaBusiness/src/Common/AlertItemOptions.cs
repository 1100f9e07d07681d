using System;

namespace CyleRa.Business.Common
{
    /// <summary>
    /// What an alert shows and what each of its buttons does.
    /// </summary>
    public class AlertItemOptions
    {
        public string Title { get; }
        public string Message { get; }
        public string OkText { get; }
        public string CancelText { get; }

        protected readonly Action okAction;
        protected readonly Action cancelAction;

        public AlertItemOptions(string title, string message, string okText, string cancelText, Action okAction, Action cancelAction)
        {
            Title = title;
            Message = message;
            OkText = okText;
            CancelText = cancelText;
            this.okAction = okAction;
            this.cancelAction = cancelAction;
        }

        public virtual void PerformPositiveOption() => okAction?.Invoke();

        public virtual void PerformCancelOption() => cancelAction?.Invoke();
    }
}
