/*
 * Settings for the write-a-review web page and its reminder: a login base address whose {0} takes
 * a return path, per-platform review paths with two slots, page elements to hide, a script switch,
 * and the reminder dialog's texts and cache period.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
   [DataContract]
   public class ReviewsConfig
   {
        [DataMember]
        public string BaseReviewUrl { get; set; } = "https://teebooking.example/customer-token/login?returnUrl={0}";

        /// <summary>
        /// The Android and iOS paths differ only in their last segment, and each has two format
        /// slots, {0} and {1}.
        /// </summary>
        [DataMember]
        public string SubReviewUrlDroid { get; set; } = "/courses/{0}/write-review/{1}/gn_android";

        [DataMember]
        public string SubReviewUrliOS { get; set; } = "/courses/{0}/write-review/{1}/gn_iOS";

        /// <summary>
        /// Class names to hide, kept apart from the element ids below because each list matches a
        /// different attribute.
        /// </summary>
        [DataMember]
        public IList<string> HideElementsByClassName { get; set; } = new List<string> { "BVMECustomSubmissionDisclaimer" };

        /// <summary>
        /// Element ids to hide; there are six by default. The list replaces rather than extends
        /// when configured.
        /// </summary>
        [DataMember]
        public IList<string> HideElementsByIds { get; set; } = new List<string> { "BVButtonCancelID", "BVButtonPreviewID", "globalteetimessearch", "main-header", "footer", "cookie-policy" };

        [DataMember]
        public bool IsScriptEnabled { get; set; } = true;

       /// <summary>
       /// The period is in days, 7 by default.
       /// </summary>
       [DataMember]
       public int CacheReviewReminderTimeInDays { get; set; } = 7;

        [DataMember]
        public bool EnableReviewReminder { get; set; } = true;

        [DataMember]
        public string ReminderDialogTitleText { get; set; } = "Golfer Feedback";

        /// <summary>
        /// {0} is a format slot, so the text must be formatted before display.
        /// </summary>
        [DataMember]
        public string ReminderDialogMessageText { get; set; } = "Do you want to write a review for {0}";

        [DataMember]
        public string ReminderDialogPositiveActionText { get; set; } = "Sure, let's do it!";

        [DataMember]
        public string ReminderDialogNegativeActionText { get; set; } = "Maybe later";
    }
}
