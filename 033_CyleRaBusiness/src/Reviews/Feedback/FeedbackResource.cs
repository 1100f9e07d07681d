/*
 * Holds the display text for the SmartPlay feedback prompt steps and shared button labels. The
 * fields are static and writable, so the text can be replaced at runtime.
 */
namespace CyleRa.Business.Reviews.Feedback
{
    public static class FeedbackResource
    {
        //Feedback Prompt page
        public static string SmartPlayFeedbackPromptTitle = "Would you like to tell us about your recent experience with SmartPlay?";

        //Feedback Send Email Prompt page
        public static string SmartPlaySendFeedbackTitle = "Tell us about your experience with SmartPlay";

        //Feedback Email Sent Prompt page
        public static string SmartPlayFeedbackSuccessTitle = "Feedback Sent";
        /// <summary>
        /// Shown together with the success title on the step after a successful send.
        /// </summary>
        public static string SmartPlayFeedbackSuccessMessage = "Thank you for taking the time to help us improve the SmartPlay experience!";

        //Common Text
        public static string Email = "Email Address"; //place holder text
        /// <summary>
        /// The Email text above is also compared with the address the user typed, so changing it
        /// changes which input is treated as no address.
        /// </summary>
        public static string WouldYouLikeToBeContactedAboutYourExperience = "Would you like to be contacted about your experience? (Optional)";
        public static string App = "App";
        public static string SmartPlay = "SmartPlay";
        public static string SendFeedback = "Send Feedback";
        public static string MaybeLater = "Maybe Later";
        public static string ReturnHome = "Return Home";
    }
}
