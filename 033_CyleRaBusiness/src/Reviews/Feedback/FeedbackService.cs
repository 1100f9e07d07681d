/*
 * Decides when to show an in-app feedback prompt and keeps its state in Akavache's LocalMachine
 * cache, so a pending prompt survives a restart. Callers pass a location to ShowFeedbackPrompt,
 * which stores the location, a needed flag and a facility id, stamps event times, then asks
 * ShouldShowPromptAsyncResponse. That check applies the config switch, a quiet period after a
 * closed prompt, a minimum gap between prompts and, at startup, the per-event delay. Init replays
 * the stored request with isInit true. The FeedbackLocation property is shared state read by every
 * switch-based helper, so it must be set before they run.
 */
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Akavache;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Util;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Business.Reviews.Feedback.Model;

namespace CyleRa.Business.Reviews.Feedback
{
    public class FeedbackService : IFeedbackService
    {
        /// <summary>
        /// Only used to open the platform feedback UI once a prompt is approved.
        /// </summary>
        protected IFeedbackAppPresenter FeedbackAppPresenter { get; }

        //Needed to call feedback service from multiple locations in the app, but still have
        //conditional logic for which prompt is appropriate.
        public FeedbackLocation FeedbackLocation { get; set; }

        /// <summary>
        /// Null when AppConfigService.Configs is null; ShouldShowPromptAsyncResponse then returns
        /// false, so missing config means no prompt.
        /// </summary>
        protected SolreZo.AppConfig.FeedbackConfig FeedbackConfigs => AppConfigService.Configs?.Feedback;

        #region Feedback Constants
        /// <summary>
        /// These strings are persisted cache keys, so changing any value leaves earlier stored data
        /// unreachable.
        /// </summary>
        public string IS_USER_FEEDBACK_NEEDED_KEY { get { return "IsUserFeedbackNeeded"; } }
        public string PROMPT_CLOSED_WITH_NO_FEEDBACK_GIVEN_KEY { get { return "PromptClosedWithNoFeedbackGiven"; } }
        public string STORED_FACILITY_ID_KEY { get { return "StoredFacilityId"; } }
        protected const string LAST_TIME_ANY_PROMPT_WAS_SHOWN_KEY = "LastTimeAnyPromptWasShown";
        protected const string FEEDBACK_NEEDED_FOR_FEEDBACK_LOCATION_KEY = "FeedbackNeededForFeedbackLocation";
        protected const string FOOD_AND_BEVERAGE_ORDER_EVENT_KEY = "FnBOrderOrderEvent";
        protected const string FOOD_AND_BEVERAGE_ADD_TO_CART_EVENT_KEY = "FnBOrderAddToCartEvent";

        #endregion

        public FeedbackService(IFeedbackAppPresenter feedbackAppPresenter)
        {
            // Throws at construction so a prompt can never be approved with no presenter to show
            // it.
            FeedbackAppPresenter = feedbackAppPresenter ?? throw new ArgumentNullException(nameof(feedbackAppPresenter));
        }

        //This is called when the app starts. It makes sure the prompt-closed time is stored,
        //then shows a pending feedback prompt if one is still needed.
        public virtual async Task Init()
        {
            await BlobCache.LocalMachine.GetCreatedAt(FEEDBACK_NEEDED_FOR_FEEDBACK_LOCATION_KEY);
            await BlobCache.LocalMachine.GetCreatedAt(IS_USER_FEEDBACK_NEEDED_KEY);
            // On first run this stores the current time as the last close, so with the 168-hour
            // default the first prompt can appear no sooner than a week after install.
            await BlobCache.LocalMachine.GetOrCreateObject(PROMPT_CLOSED_WITH_NO_FEEDBACK_GIVEN_KEY, () => DateTimeOffset.Now);
            await BlobCache.LocalMachine.GetCreatedAt(STORED_FACILITY_ID_KEY);
            await BlobCache.LocalMachine.GetCreatedAt(LAST_TIME_ANY_PROMPT_WAS_SHOWN_KEY);

            // Defaults to false, so a fresh install replays nothing.
            var isUserFeedbackNeeded = await BlobCache.LocalMachine.GetOrCreateObject(IS_USER_FEEDBACK_NEEDED_KEY, () => false);

            if (isUserFeedbackNeeded)
            {
                // ShowFeedbackPrompt writes these keys alongside the flag, and none of the reads
                // here is wrapped in a try, so a read failure ends Init with an exception.
                var feedbackLocation = await BlobCache.LocalMachine.GetObject<FeedbackLocation>(FEEDBACK_NEEDED_FOR_FEEDBACK_LOCATION_KEY);
                var facilityId = await BlobCache.LocalMachine.GetObject<int>(STORED_FACILITY_ID_KEY);

                await ShowFeedbackPrompt(feedbackLocation, facilityId, true);
            }
        }

        //Displays prompt if user hasn't entered feedback within X amount of time
        public virtual async Task ShowFeedbackPrompt(FeedbackLocation feedbackLocation, int? facilityId, bool isInit)
        {
            // Set first because UpdateCachedEventTimes, GetDelaySeconds, IsDelayConfigNull and
            // CheckHasEventDelayTimePassed all switch on this property.
            FeedbackLocation = feedbackLocation;

            await BlobCache.LocalMachine.InsertObject(FEEDBACK_NEEDED_FOR_FEEDBACK_LOCATION_KEY, FeedbackLocation);
            // This class only ever writes true to this flag, so Init replays the last request on
            // every start.
            await BlobCache.LocalMachine.InsertObject(IS_USER_FEEDBACK_NEEDED_KEY, true);
            // A null facility id is stored as 0, so a replay at startup passes 0, not null.
            await BlobCache.LocalMachine.InsertObject(STORED_FACILITY_ID_KEY, facilityId ?? 0);

            //Do not update cached event times if coming from the init when the app starts because the
            //prompt dialog does not show immediately.
            if (!isInit)
                await UpdateCachedEventTimes();

            // When this returns true it has already stored the last-shown time, so the gap between
            // prompts counts from this decision, not from when the dialog appears.
            var shouldShowPrompt = await ShouldShowPromptAsyncResponse(isInit);

            if (shouldShowPrompt)
            {
                // At startup no delay is added because CheckHasEventDelayTimePassed has already
                // required the event's delay to have elapsed.
                int delaySeconds = (isInit) ? 0 : GetDelaySeconds();

                //Called with a delay to allow the dialog load time to actually load.
                await Task.Delay(new TimeSpan(0, 0, delaySeconds));
                // The continuation after the delay may run off the UI thread, so presentation is
                // marshalled back to it.
                ThreadingUtil.RunOnUiThread(FeedbackAppPresenter.PlatformPresentFeedbackApp);
            }
        }

        //Adds the time that an event occured
        protected virtual async Task UpdateCachedEventTimes()
        {
            // Only the food and beverage locations record a time; CheckHasEventDelayTimePassed
            // reads these at startup to see whether enough time has passed.
            switch (FeedbackLocation)
            {
                case FeedbackLocation.SmartPlayFnBOrder:
                    await BlobCache.LocalMachine.InsertObject(FOOD_AND_BEVERAGE_ORDER_EVENT_KEY, DateTime.Now);
                    break;
                case FeedbackLocation.SmartPlayFnBAddToCart:
                    await BlobCache.LocalMachine.InsertObject(FOOD_AND_BEVERAGE_ADD_TO_CART_EVENT_KEY, DateTime.Now);
                    break;
                default: //For SmartPlayPayCheckIn and SmartPlayPrepaidCheckin
                    break;
            }
        }

        //Returns the delay time in seconds
        protected virtual int GetDelaySeconds()
        {
            int delaySeconds;

            // Each fallback applies when its configured value is missing; locations not listed get
            // no delay.
            switch (FeedbackLocation)
            {
                case FeedbackLocation.SmartPlayPrepaidCheckIn:
                    delaySeconds = FeedbackConfigs?.PrepaidCheckInSubmissionShowFeedbackPromptDelaySeconds ?? 10;
                    break;
                case FeedbackLocation.SmartPlayPayCheckIn:
                    delaySeconds = FeedbackConfigs?.PayCheckInSubmissionShowFeedbackPromptDelaySeconds ?? 10;
                    break;
                case FeedbackLocation.SmartPlayFnBOrder:
                    delaySeconds = FeedbackConfigs?.FnBOrderSubmissionShowFeedbackPromptDelaySeconds ?? 3600;
                    break;
                case FeedbackLocation.SmartPlayFnBAddToCart:
                    delaySeconds = FeedbackConfigs?.FnBAddToCartShowFeedbackPromptDelaySeconds ?? 7200;
                    break;
                default:
                    delaySeconds = 0;
                    break;
            }

            return delaySeconds;
        }

        //Determines if feedback prompt should be shown
        protected virtual async Task<bool> ShouldShowPromptAsyncResponse(bool isInit)
        {
            try
            {
                // A missing config or missing flag counts as disabled.
                if (!(FeedbackConfigs?.FeedbackEnabled ?? false))
                    return false;

                // Read with GetObject, so a missing key throws and the catch below returns false.
                var promptClosedWithNoFeedbackShowAgainDelayHours = await BlobCache.LocalMachine.GetObject<DateTimeOffset>(PROMPT_CLOSED_WITH_NO_FEEDBACK_GIVEN_KEY);
                // MinValue on first use makes the gap check pass.
                var lastTimeAnyPromptWasShown = await BlobCache.LocalMachine.GetOrCreateObject(LAST_TIME_ANY_PROMPT_WAS_SHOWN_KEY, () => DateTimeOffset.MinValue);
                var now = DateTimeOffset.Now;
                
                // Example: with the 168-hour default and now at day 10, the threshold is day 3, so
                // a prompt closed on day 2 passes and one closed on day 4 does not.
                DateTimeOffset minimumTimeAfterClosePromptWithNoEnteredFeedback = now.AddHours((-FeedbackConfigs?.PromptClosedWithNoFeedbackShowAgainDelayHours) ?? -168);
                DateTimeOffset minimumTimeAfterLastPromptWasShown = now.AddHours((-FeedbackConfigs?.FeedbackPromotShowsXHoursAfterLastPromptWasShown) ?? -24);

                bool isAfterPromptClosedWithNoFeedbackShowAgainDelayTime = (minimumTimeAfterClosePromptWithNoEnteredFeedback >= promptClosedWithNoFeedbackShowAgainDelayHours);
                // True means the last prompt was inside the window, which blocks this one; a
                // prompt 30 hours ago against the 24-hour default leaves this false.
                bool isAfterLastPromptWasShownHourDelayTime = (minimumTimeAfterLastPromptWasShown <= lastTimeAnyPromptWasShown);

                // A configured delay of exactly zero for the current location blocks the prompt
                // through IsDelayConfigNull.
                var response = (isAfterPromptClosedWithNoFeedbackShowAgainDelayTime && !IsDelayConfigNull() && !isAfterLastPromptWasShownHourDelayTime);

                if (response)
                {
                    //Also make sure that the event delay time has passed in this case
                    response = await CheckHasEventDelayTimePassed(isInit);

                    if (response)
                        //Store the datetime at which a prompt was shown
                        await BlobCache.LocalMachine.InsertObject(LAST_TIME_ANY_PROMPT_WAS_SHOWN_KEY, DateTimeOffset.Now);
                }

                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Check if event occured before configured delay time. Only do this when the app starts.
        protected virtual async Task<bool> CheckHasEventDelayTimePassed(bool isInit)
        {
            try
            {
                // Outside startup the event was just recorded and the delay is applied by
                // Task.Delay instead, so this check only matters on replay.
                if (isInit)
                {
                    string eventKey = string.Empty;
                    DateTimeOffset dateTimeIfNeverOccurred = DateTimeOffset.Now;
                    int delaySeconds = 0;

                    switch (FeedbackLocation)
                    {
                        case FeedbackLocation.SmartPlayFnBOrder:
                            delaySeconds = FeedbackConfigs?.FnBOrderSubmissionShowFeedbackPromptDelaySeconds ?? -3600;
                            eventKey = FOOD_AND_BEVERAGE_ORDER_EVENT_KEY;
                            break;
                        case FeedbackLocation.SmartPlayFnBAddToCart:
                            delaySeconds = FeedbackConfigs?.FnBAddToCartShowFeedbackPromptDelaySeconds ?? -7200;
                            eventKey = FOOD_AND_BEVERAGE_ADD_TO_CART_EVENT_KEY;
                            break;
                        case FeedbackLocation.SmartPlayPayCheckIn:
                        case FeedbackLocation.SmartPlayPrepaidCheckIn:
                            return true; //This event is immediate
                    }

                    // Subtracting the delay gives the latest event time that still qualifies: with
                    // 3600 seconds and now at 10:30, an order at 9:00 passes and one at 10:00 does
                    // not.
                    dateTimeIfNeverOccurred = dateTimeIfNeverOccurred.AddSeconds(-delaySeconds);

                    // Stored as DateTime by UpdateCachedEventTimes and converted implicitly for
                    // the comparison; a missing key throws and yields false below.
                    var storedEventDateTime = await BlobCache.LocalMachine.GetObject<DateTime>(eventKey);

                    //Make sure the event occured at least after the delay time
                    return (dateTimeIfNeverOccurred >= storedEventDateTime);
                }

                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        //Is the delay time specified the configs null
        protected virtual bool IsDelayConfigNull()
        {
            // Comparing a nullable value with 0 gives false when config or value is null, so only
            // an explicit zero counts here.
            switch (FeedbackLocation)
            {
                case FeedbackLocation.SmartPlayPrepaidCheckIn:
                    return FeedbackConfigs?.PrepaidCheckInSubmissionShowFeedbackPromptDelaySeconds == 0;
                case FeedbackLocation.SmartPlayPayCheckIn:
                    return FeedbackConfigs?.PayCheckInSubmissionShowFeedbackPromptDelaySeconds == 0;
                case FeedbackLocation.SmartPlayFnBAddToCart:
                    return FeedbackConfigs?.FnBAddToCartShowFeedbackPromptDelaySeconds == 0;
                case FeedbackLocation.SmartPlayFnBOrder:
                    return FeedbackConfigs?.FnBOrderSubmissionShowFeedbackPromptDelaySeconds == 0;
                default:
                    return false;
            }
        }
    }
}
