/*
 * Runs a SmartPlay feedback prompt flow over a view manager, a feedback service and the local blob
 * cache. Init takes the location from the service and shows the first step; GoToFeedbackPrompt
 * builds a FeedbackPromptItem for a step and hands it to the view manager, falling back to a
 * close-prompt item. SendFeedbackEmail composes a notification email from the cached facility id
 * and the configured recipients, sends it, clears the cached feedback-needed flag, then shows the
 * success step. Dismissing the prompt stores a timestamp and keeps that flag true. The location
 * field set by Init feeds every later item and the email subject, so Init must run first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Reviews.Feedback.Model;
using CyleRa.Business.Reviews.Feedback.Providers;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Model;
using SolreZo.AppConfig;
using Cylera.Mobile.Services.Common.Models;
using Unity.Lifetime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyleRa.Business.Reviews.Feedback
{
    public class FeedbackPromptViewModel
    {
        /// <summary>
        /// Receives each prompt item that GoToFeedbackPrompt builds.
        /// </summary>
        protected IFeedbackPromptViewManager viewManager;
        protected IFeedbackService FeedbackService { get; }
        /// <summary>
        /// Re-read on every access and null when the configs or their Feedback section are missing,
        /// which is why every use goes through a null-conditional.
        /// </summary>
        protected FeedbackConfig FeedbackConfigs => AppConfigService.Configs?.Feedback;
        /// <summary>
        /// Resolved from Locator when the instance is created, before the constructor body runs.
        /// </summary>
        protected INotificationApiProvider NotificationApiProvider = Locator.Get<INotificationApiProvider>();
        /// <summary>
        /// Until Init runs this holds its default value.
        /// </summary>
        protected FeedbackLocation feedbackLocation;

        public FeedbackPromptViewModel(IFeedbackPromptViewManager viewManager, IFeedbackService serviceProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            FeedbackService = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        public virtual void Init()
        {
            feedbackLocation = FeedbackService.FeedbackLocation;
            GoToFeedbackPrompt(feedbackLocation, FeedbackStep.FeedbackPrompt);
        }

        /// <summary>
        /// Direct to the appropriate feedback prompt step
        /// </summary>
        /// <param name="feedbackLocation">Feedback Location</param>
        public virtual void GoToFeedbackPrompt(FeedbackLocation feedbackLocation, FeedbackStep feedbackStep)
        {
            FeedbackPromptItem promptItem = null;
            // ClosePrompt wins for every location.
            if (feedbackStep == FeedbackStep.ClosePrompt)
            {
                promptItem = new FeedbackPromptItem { FeedbackStep = FeedbackStep.ClosePrompt };
            }
            else if (feedbackLocation.ToString().Contains(FeedbackLocation.SmartPlay.ToString()))
            {
                // The test above matches by name substring, so any location whose enum name
                // contains SmartPlay takes this branch; the builder stamps items with the
                // feedbackLocation field, not this parameter.
                promptItem = GetSmartPlayFeedBackPromptDisplayInfo(feedbackStep);
            }
            //default is to just close prompt
            if (promptItem == null)
            {
                // Reached for locations that are not SmartPlay and for steps the builder has no
                // case for, since it returns null for them.
                promptItem = new FeedbackPromptItem { FeedbackStep = FeedbackStep.ClosePrompt };

            }
            viewManager.DisplayFeedbackPromptView(promptItem);
        }

        /// <summary>
        /// User clicked on maybe later prompt - got to hold off on feedback prompt
        /// </summary>
        public virtual async void PromptClosedWithNoFeedback()
        {
            // The dismissal time is written first, then the needed flag is kept true; as an async
            // void method its callers cannot await these writes or see their errors.
            await BlobCache.LocalMachine.InsertObject(FeedbackService.PROMPT_CLOSED_WITH_NO_FEEDBACK_GIVEN_KEY, DateTimeOffset.Now);
            await BlobCache.LocalMachine.InsertObject(FeedbackService.IS_USER_FEEDBACK_NEEDED_KEY, true);
        }

        /// <summary>
        /// Get Feedback Prompt page content specific to Smart Play
        /// </summary>
        public virtual FeedbackPromptItem GetSmartPlayFeedBackPromptDisplayInfo(FeedbackStep feedbackStep)
        {
            // Only three steps have content; any other step falls through to null.
            switch (feedbackStep)
            {
                case FeedbackStep.FeedbackPrompt:
                    return new FeedbackPromptItem
                    {
                        FeedbackStep = FeedbackStep.FeedbackPrompt,
                        FeedbackLocation = feedbackLocation,
                        Title = FeedbackResource.SmartPlayFeedbackPromptTitle,
                        TopButtonTitle = FeedbackResource.SendFeedback,
                        BottomButtonTitle = FeedbackResource.MaybeLater

                    };
                // The email field option is off when no feedback config is loaded.
                case FeedbackStep.SendFeedback:
                    return new FeedbackPromptItem
                    {
                        FeedbackStep = FeedbackStep.SendFeedback,
                        FeedbackLocation = feedbackLocation,
                        Message = FeedbackResource.SmartPlaySendFeedbackTitle,
                        BottomButtonTitle = FeedbackResource.SendFeedback,
                        ShowOptionToProvideEmailForFeedback = FeedbackConfigs?.ShowOptionToProvideEmailForFeedback ?? false
                    };
                case FeedbackStep.FeedbackSuccess:
                    return new FeedbackPromptItem
                    {
                        FeedbackStep = FeedbackStep.FeedbackSuccess,
                        FeedbackLocation = feedbackLocation,
                        Title = FeedbackResource.SmartPlayFeedbackSuccessTitle,
                        Message = FeedbackResource.SmartPlayFeedbackSuccessMessage,
                        BottomButtonTitle = FeedbackResource.ReturnHome

                    };
            }

            return null;
        }

        /// <summary>
        /// Send Feedback to the configured feedback email addresses
        /// </summary>
        public virtual async void SendFeedbackEmail(string body, string providedEmail)
        {
            // Any failure, including a missing cached facility id or an unsuccessful send, ends
            // here quietly, so the user stays on the current step and no success screen appears.
            try
            {
                await SendFeedbackEmailAsyncResponse(body, providedEmail);
            }
            catch (Exception)
            {
                return;
            }
            GoToFeedbackPrompt(feedbackLocation, FeedbackStep.FeedbackSuccess);
        }

        /// <summary>
        /// Send Feedback to the configured feedback email addresses
        /// </summary>
        protected virtual async Task SendFeedbackEmailAsyncResponse(string body, string providedEmail)
        {
            try
            {
                // The contact prefix is added only when the address is non-blank and is not the
                // placeholder text; with address E and body B the result is "- User would like to
                // be contacted at: E - Feedback: B".
                var emailBody = !string.IsNullOrWhiteSpace(providedEmail) && !providedEmail.Equals(FeedbackResource.Email)
                    ? $"- User would like to be contacted at: {providedEmail} - Feedback: "
                    : string.Empty;

                body = $"{emailBody}{body}";
                // Setting a member on the dynamic JObject adds a feedbackData property, which
                // becomes the template's substitution data.
                dynamic feedbackData = new JObject();
                feedbackData.feedbackData = body;
                // If no facility id is cached this throws, so no email is sent and no success
                // screen is shown.
                var storedFacilityId = await BlobCache.LocalMachine.GetObject<int>(FeedbackService.STORED_FACILITY_ID_KEY);
                // Recipients are null when configs are missing; if only the email list is null,
                // Select throws and the send fails. The first recipient is also used as the
                // reply-to address.
                var recipients = FeedbackConfigs?.FeedbackEmail.Select(x => new Recipient { Address = new Address { Email = x } }).ToArray();
                var app = CyleraUiConstant.ApplicationName;
                var location = feedbackLocation.ToString();
                // For example, app name A, location SmartPlay and facility id 42 give "A -
                // SmartPlay - 42 - Feedback".
                var subject = $"{app} - {location} - {storedFacilityId} - Feedback";

                // Create a NotificationEmailRequest object to be passed in the request
                var emailBodyObject = new NotificationEmailRequest
                {
                    Recipients = recipients,
                    Content = new Content
                    {
                        From = new From
                        {
                            Name = $"{app} {location} Feedback",
                            Email = "no.reply@golf-feedback.example"
                        },
                        ReplyTo = new From
                        {
                            Name = app ?? "",
                            Email = recipients?.FirstOrDefault()?.Address?.Email
                        },
                        Subject = subject,
                        TemplateId = FeedbackConfigs?.FeedbackEmailTemplet,
                        SubstitutionData = feedbackData
                    }
                };

                // Call the service api provider with return type as NotificationApiResponse
                var emailFeedbackResponse = await NotificationApiProvider.SendFeedbackEmailAsync(emailBodyObject);

                // If the response is success - then we can set feedback prompt needed to false
                if (emailFeedbackResponse.Success)
                {
                    // The feedback-needed flag is cleared only after the service reports success.
                    await BlobCache.LocalMachine.InsertObject(FeedbackService.IS_USER_FEEDBACK_NEEDED_KEY, false);
                }
                else
                {
                    // An unsuccessful response becomes an exception so that SendFeedbackEmail
                    // skips the success step.
                    throw new InvalidOperationException("Feedback email was not sent.");
                }
            }
            catch (Exception){ throw; }
        }
    }
}
