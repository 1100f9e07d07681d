using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class FeedbackConfig
    {
        [DataMember]
        public bool FeedbackEnabled { get; set; }

        [DataMember]
        public System.Collections.Generic.List<string> FeedbackEmail { get; set; }

        [DataMember]
        public string FeedbackEmailTemplet { get; set; }

        [DataMember]
        public bool ShowOptionToProvideEmailForFeedback { get; set; }

        [DataMember]
        public int PrepaidCheckInSubmissionShowFeedbackPromptDelaySeconds { get; set; }

        [DataMember]
        public int PayCheckInSubmissionShowFeedbackPromptDelaySeconds { get; set; }

        [DataMember]
        public int FnBOrderSubmissionShowFeedbackPromptDelaySeconds { get; set; }

        [DataMember]
        public int FnBAddToCartShowFeedbackPromptDelaySeconds { get; set; }

        [DataMember]
        public int PromptClosedWithNoFeedbackShowAgainDelayHours { get; set; }

        [DataMember]
        public int FeedbackPromotShowsXHoursAfterLastPromptWasShown { get; set; }
    }
}
