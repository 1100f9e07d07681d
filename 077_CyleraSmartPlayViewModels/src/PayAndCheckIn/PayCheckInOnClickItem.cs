using System;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    /// <summary>
    /// All Pay and check in on clicks will simply be triggered by
    /// a method, we can always override if we bind to something
    /// that needs and object. This is cool cause it also avoids
    /// string messy string parsing of sender objects.
    /// </summary>
    public class PayCheckInOnClickItem : IPayCheckInItem
    {
        /// <summary>
        /// Set only from inside this assembly, so views can trigger the click but never replace
        /// what it does.
        /// </summary>
        internal Action Action { get; set; }

        /// <summary>
        /// Should be triggered from the view when an onClick event is called
        /// </summary>
        public virtual void OnClick()
        {
            // A null action makes the click do nothing instead of throwing, which is what lets a
            // row be shown without being interactive.
            Action?.Invoke();
        }

        /// <summary>
        /// True when no action has been assigned, so the view can render the row as plain,
        /// non-clickable content.
        /// </summary>
        public bool PresentationOnly => Action == null;
    }
}
