/*
 * Keeps boolean flags in an Akavache blob cache to decide when to show the platform rate-app
 * prompt, and sends user feedback as a templated notification email. TryToShowReviewAppAsync asks
 * CanShowReviewAppAsync whether the given action's flag is unset. If it is, it triggers the
 * presenter and then records both a global reviewed flag and the per-action flag. IsAppReviewed
 * reads only the global flag. SendFeedbackEmailAsync reads the template id and recipients from app
 * settings, falls back to built-in defaults, and hands the request to the notification API.
 */
using Akavache;
using System.Reactive.Linq;
using CyleRa.Compete.Alerts.Services;
using CyleRa.Compete.Models;
using CyleRa.Compete.Services.AppSettings;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.NotificationApi;
using CyleRa.Compete.Services.QueryResponse;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Mobile.Services.Common.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.ReviewApp
{
    public class ReviewAppService : IReviewAppService
    {
        /// <summary>
        /// Because of nameof, the cache key's text is the identifier itself, so renaming the
        /// constant changes the key and loses previously stored flags.
        /// </summary>
        private const string AppReviewedKey = nameof(AppReviewedKey);
        /// <summary>
        /// Template id used whenever the settings return no template id, or a blank one.
        /// </summary>
        private const string emailTemplateIdDefault = "comp_feedback_202dfb67_dc9e_4ede_8d3f_337f82e4cbee";

        protected IBlobCache Cache { get; }
        protected ICompeteNotificationApiProvider NotificationApiProvider { get; }
        protected IReviewAppPresenter ReviewAppPresenter { get; }
        protected IAppSettingService AppSettingService { get; }

        /// <summary>
        /// Recipient list used when the settings supply no recipients.
        /// </summary>
        public readonly string[] feedbackEmailDefault = new string[] { "compete-feedback@mail.example" };
        public ReviewAppService(IBlobCache cache, ICompeteNotificationApiProvider notificationApiProvider, IReviewAppPresenter reviewAppPresenter, IAppSettingService appSettingService)
        {
            Cache = cache ?? throw new ArgumentNullException(nameof(cache));
            NotificationApiProvider = notificationApiProvider ?? throw new ArgumentNullException(nameof(notificationApiProvider));
            ReviewAppPresenter = reviewAppPresenter ?? throw new ArgumentNullException(nameof(reviewAppPresenter));
            AppSettingService = appSettingService ?? throw new ArgumentNullException(nameof(appSettingService));
        }

        #region

        /// <summary>
        /// Each action can prompt at most once, because its flag is set right after the presenter
        /// call is queued. A second call with the same action then finds true and returns without
        /// prompting.
        /// </summary>
        public async Task TryToShowReviewAppAsync(ReviewAppAction reviewAppPlace)
        {
            var expired = await CanShowReviewAppAsync(reviewAppPlace);
            if (expired)
            {
                ThreadingUtil.RunOnUiThread(ReviewAppPresenter.PlatformPresentRateApp);

                //Review 완료.
                await Cache.InsertObject(AppReviewedKey, true);

                // App Action
                await Cache.InsertObject(ReviewAppActionUtil.Key(reviewAppPlace), true);
            }
        }

        public async Task<bool> CanShowReviewAppAsync(ReviewAppAction reviewApp)
        {
            try
            {
                // The key comes from ReviewAppActionUtil.Key for this action, and a stored true
                // means the prompt was already shown for it, so the method returns false.
                var isConversionChecked = await Cache.GetObject<bool>(ReviewAppActionUtil.Key(reviewApp));
                return !isConversionChecked;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {

            }
            // Akavache throws KeyNotFoundException for a key that was never written, which counts
            // as never shown, so showing is allowed. Any other exception propagates.
            return true;
        }

        public async Task<bool> IsAppReviewed()
        {
            try
            {
                var isReviewed = await Cache.GetObject<bool>(AppReviewedKey);
                return isReviewed;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                // A missing global flag means no review was ever recorded.
                return false;
            }
        }

        public async Task<bool> SendFeedbackEmailAsync(string body)
        {
            var getKeysList = new System.Collections.Generic.List<string>()
            {
                "EmailTemplateId", 
                "FeedbackRecipients"
            };
            var feedBackInfo = await AppSettingService.GetAppSettingDataAsync(getKeysList);

            // A dynamic JObject lets the assignment below create a JSON property named
            // feedbackData, which the email template receives as substitution data.
            dynamic dataObject = new JObject();

            (dataObject).feedbackData = body;

            string emailTemplateId = null;

            Recipient[] feedbackRecipients = null;
            if(string.IsNullOrWhiteSpace(feedBackInfo?.EmailTemplateId))
            {
                emailTemplateId = emailTemplateIdDefault;
            }
            else
            {
                emailTemplateId = feedBackInfo.EmailTemplateId;
            }
            // If the settings result or its list is null, the comparison becomes null > 0, which
            // is false. In that case, and for an empty list, the defaults are used.
            if(feedBackInfo?.FeedbackRecipients?.Count() > 0)
            {
                feedbackRecipients = feedBackInfo.FeedbackRecipients.Select(x => new Recipient()
                {
                    Address = new Address()
                    {
                        Email = x
                    }
                }).ToArray();
            }
            else
            {
                feedbackRecipients = feedbackEmailDefault.Select(x => new Recipient()
                {
                    Address = new Address()
                    {
                        Email = x
                    }
                }).ToArray();
            }
            
            // The sender, reply-to address and subject are fixed; only the recipients and the
            // template vary.
            var request = new NotificationEmailRequest
            {
                Recipients = feedbackRecipients,
                Content = new Content
                {
                    From = new From
                    {
                        Name = "CyleRa Compete",
                        Email = "no.reply@mail.example"
                    },
                    ReplyTo = new From
                    {
                        Name = "CyleRa Compete",
                        Email = "compete@mail.example"
                    },
                    Subject = "Compete App Feedback",
                    TemplateId = emailTemplateId,
                    SubstitutionData = dataObject
                }
            };

            var result = await NotificationApiProvider.SendFeedbackEmailAsync(request);

            if (result.Success == true)
            {
                return true;
            }
            else
            {
                // On failure the call throws the returned error instead of returning false.
                throw result.Error;
            }
        }
        #endregion
    }
}
