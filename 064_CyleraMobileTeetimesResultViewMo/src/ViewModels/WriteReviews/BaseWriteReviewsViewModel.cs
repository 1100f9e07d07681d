/*
 * Opens a review web form. OpenReviewPage starts the work on a pool thread. That work resolves a
 * review id from facility details when needed, loads a ReviewSetup from the subclass, and builds a
 * POST request with credential headers, encoded body fields and injected scripts for the view
 * manager. An AuthenticationNeededException leads to a login prompt, and any other exception is
 * passed to the view manager's OnError. Both paths clear the busy state first. Every view-manager
 * method call goes through ExecuteActionOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews
{
    public abstract class BaseWriteReviewsViewModel : IDisposable
    {
        #region Properties
        protected IWriteReviewsViewManager viewManager;
        protected WriteReviewServiceInfo info;

        public IList<string> NativeJavascript => viewManager.NativeJavascript;
        #endregion

        #region Abstract Methods, Props, func
        protected abstract IFacilityApiProvider FacilityApiProvider { get; }

        protected abstract Task<ReviewSetup> LoadReviewSetupAsync();
        #endregion

        #region Constructors
        protected BaseWriteReviewsViewModel(IWriteReviewsViewManager viewManager, WriteReviewServiceInfo info)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.info = info ?? throw new ArgumentNullException(nameof(info));
        }
        #endregion

        #region API implementations

        /// <summary>
        /// The returned task is discarded, so all failures must be handled inside
        /// OpenReviewPageAsync, which catches every exception.
        /// </summary>
        public virtual void OpenReviewPage() => Task.Run(() => OpenReviewPageAsync());

        protected virtual async Task OpenReviewPageAsync()
        {
            try
            {
                // The facility id must be positive before any network call is made.
                if (info?.FacilityId <= 0)
                    throw new ArgumentOutOfRangeException($"Invalid facility id:{info.FacilityId}");

                // The facility lookup happens only when ReviewId is null or zero; an id already
                // supplied skips the request.
                if (!IsValidReviewId())
                {
                    QueryResponse<CyleRa.Mobile.Models.DataContracts.FacilityDetail> facility = await FacilityApiProvider.GetFacilityDetails(info.FacilityId.ToString());
                    facility.ThrowException();

                    // If any link in the chain is missing, ReviewId becomes null and the second
                    // check throws.
                    info.ReviewId = facility?.Result?.RatingSummary?.Value?.ProductReviewID;
                    if (!IsValidReviewId())
                        throw new ArgumentOutOfRangeException($"Invalid facility product review. {nameof(info.FacilityId)}:{info.FacilityId}, {nameof(info.ReviewId)}:{info.ReviewId}");
                }

                ReviewSetup setup = await LoadReviewSetupAsync();

                // Credentials travel as request headers, not in the form body.
                Dictionary<string, string> headers = new Dictionary<string, string>
                {
                    { "Content-Type", "application/x-www-form-urlencoded" },
                    { "UserName", setup.ApiUser },
                    { "Password", setup.ApiPassword },
                };

                // Values are URL-encoded here because ReviewWebRequest.BodyString joins pairs
                // without encoding them.
                Dictionary<string, string> body = new Dictionary<string, string>
                {
                    { "CustomerToken", WebUtility.UrlEncode(setup.CustomerToken) },
                    { "EmailAddress", WebUtility.UrlEncode(setup.EmailAddress) },
                    { "Timeout", WebUtility.UrlEncode(setup.Timeout.ToString()) },
                };

                // Null when scripting is disabled in the setup, and the request carries that null
                // through.
                IList<string> scripts = GetCommonJavascript(info.Date, setup);
                ReviewWebRequest request = new ReviewWebRequest(
                        setup.WebUrl,
                        "POST",
                        headers,
                        body,
                        scripts
                    );

                // Building the request may finish on a pool thread, so the view is only touched
                // via the main-thread dispatcher.
                InvokeActionOnMainThread(() => viewManager.OpenWebPage(request));
            }
            catch (AuthenticationNeededException)
            {
                // IsBusy itself dispatches to the main thread, so this is queued before the prompt
                // or error call.
                IsBusy(false);
                OnAuthenticationNeeded();
            }
            catch (Exception ex)
            {
                IsBusy(false);
                InvokeActionOnMainThread(() => viewManager.OnError(ex));
            }
        }

        protected virtual void OnAuthenticationNeeded()
        {
            string logInPopUpTitleText = "Log in to write a review";
            string logInPopUpMessageText = "You must be logged in to write a review.";
            string logInPopUpPositiveText = "Log in";
            string logInPopUpNegativeText = "Cancel";

            InvokeActionOnMainThread(() => viewManager.OnAuthenticationNeeded(logInPopUpTitleText, logInPopUpMessageText, logInPopUpPositiveText, logInPopUpNegativeText));
        }

        /// <summary>
        /// Script order matters: the two helper function definitions come first so later calls can
        /// use them. Then come the id hiders, the class-name hiders, and finally the view manager's
        /// native scripts.
        /// </summary>
        protected virtual IList<string> GetCommonJavascript(DateTime? dateTime, ReviewSetup setup)
        {

            if (!setup.IsScriptEnabled)
                return null;

            string fillDateScript = string.Empty;
            if (dateTime != null)
            {
                // Invariant culture keeps the slashes and digits fixed, so the field gets
                // MM/dd/yyyy on any device culture.
                fillDateScript = $"document.getElementById('BVFieldAdditionalfieldDateOfPlayID').value='{dateTime.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)}';";
            }

            string hideByClassNameScript = "function hideByClassName(className, displayState){var elements = document.getElementsByClassName(className);for (var i = 0; i < elements.length; i++){elements[i].style.display = displayState;}}";
            string hideByIdScript = "function hideById(id, displayState){var element = document.getElementById(id);if(element!=null)element.style.display = displayState;}";

            List<string> commonScripts = new List<string>
            {
                hideByClassNameScript,
                hideByIdScript,
                "var returnBtn=document.getElementById('BVDivRRFooterReturnDivID');",
                fillDateScript,
            };

            IEnumerable<string> hideByClassNameScriptList = setup.HideElementsByClassName?.Select(x =>
            {
                // HTML-encoding turns quotes such as ' into entities, so a name cannot close the
                // surrounding JavaScript string literal.
                string encodedVal = WebUtility.HtmlEncode(x);
                return $"hideByClassName('{encodedVal}','none');";
            });

            IEnumerable<string> idHiderScriptList = setup.HideElementsByIds?.Select(x =>
            {
                string encodedVal = WebUtility.HtmlEncode(x);
                return $"hideById('{encodedVal}','none');";
            });

            List<string> scriptList = new List<string>();
            scriptList.AddRange(commonScripts);
            if (idHiderScriptList != null)
            {
                scriptList.AddRange(idHiderScriptList);
            }
            if (hideByClassNameScriptList != null)
            {
                scriptList.AddRange(hideByClassNameScriptList);
            }

            if (NativeJavascript != null)
            {
                scriptList.AddRange(NativeJavascript);
            }

            return scriptList;
        }

        public virtual void IsBusy(bool busy) => InvokeActionOnMainThread(() => viewManager.IsBusy(busy));

        public virtual void InvokeActionOnMainThread(Action action) => viewManager.ExecuteActionOnMainThread(action);

        /// <summary>
        /// Disposal only clears the busy indicator; nothing else is released.
        /// </summary>
        public void Dispose()
        {
            IsBusy(false);
        }
        #endregion

        #region Helper funcs/methods

        /// <summary>
        /// A negative id counts as valid; only null and zero trigger a lookup.
        /// </summary>
        bool IsValidReviewId() => info.ReviewId != 0 && info.ReviewId.HasValue;



        #endregion

    }

    /// <summary>
    /// Caught separately in OpenReviewPageAsync to show the login prompt instead of a generic
    /// error.
    /// </summary>
    public class AuthenticationNeededException : Exception
    {
    }

    /// <summary>
    /// Setters are protected, so outside code can only set values through the constructor.
    /// </summary>
    public class ReviewWebRequest
    {
        public string Url { get; protected set; }

        public IDictionary<string, string> Headers { get; protected set; }

        public string Method { get; protected set; }

        public IDictionary<string, string> Body { get; protected set; }

        public IList<string> Scripts { get; protected set; }

        public ReviewWebRequest(string url, string method, IDictionary<string, string> headers, IDictionary<string, string> body, IList<string> scripts)
        {
            this.Url = url;
            this.Headers = headers;
            this.Method = method;
            this.Body = body;
            this.Scripts = scripts;
        }

        public string BodyString => ToStringBody();

        protected string ToStringBody()
        {
            // A null Body yields an empty string; otherwise pairs are joined, e.g.
            // "CustomerToken=abc&EmailAddress=a%40b.com&Timeout=30".
            IEnumerable<string> list = Body?.Select(x => $"{x.Key}={x.Value}") ?? new List<string>();
            return string.Join("&", list);
        }
    }
}
