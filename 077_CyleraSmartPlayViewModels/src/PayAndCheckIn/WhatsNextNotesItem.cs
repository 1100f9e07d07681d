/*
 * Holds the what's-next notes shown after check-in, with course and compete tap callbacks that do
 * nothing when unset.
 */
using System;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class WhatsNextNotesItem : IPayCheckInItem
    {
        public virtual void CourseOnClick()
        {
            CourseAction?.Invoke();
        }

        public virtual void CompeteOnClick()
        {
            CompeteAction?.Invoke();
        }

        internal Action CourseAction { get; set; }

        internal Action CompeteAction { get; set; }

        /// <summary>
        /// True when MainNote or CourseNote has text, or when CompeteNote has text. For example,
        /// all three blank gives false, and text in any one of them gives true. ProductNote plays
        /// no part.
        /// </summary>
        public bool IsValid() => !(string.IsNullOrWhiteSpace(MainNote) && string.IsNullOrWhiteSpace(CourseNote)) || !string.IsNullOrWhiteSpace(CompeteNote);

        public string Title { get; set; } = CommonText.ConfirmationWhatsNextTitleText;

        public string MainNote { get; set; }

        public string ProductNote { get; set; }

        public string CourseNote { get; set; }

        public string CompeteNote { get; set; } = CommonText.ConfirmationWhatsNextCompeteText;
    }
}
