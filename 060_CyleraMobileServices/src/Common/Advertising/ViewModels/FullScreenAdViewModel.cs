/*
 * Runs one full-screen ad for a platform view type T, from loading through to dismissal. Load
 * starts LoadAsync in the background. LoadAsync gets the ad manager, checks the configuration
 * gates and the display interval, and reads a cached ad event. It then dispatches LoadAd to the
 * main thread, which builds the view, applies colours and text, starts the countdown bar and
 * requests the ad. Ad SDK callbacks arrive through the IAdManagerDelegate members. An "adEvent"
 * app event can restyle the button and progress bar and is cached for the next load. Any load
 * failure, a failed ad or the end of the countdown leads to DissmissView, which reports the
 * dismissal and releases the references. Subclasses supply storage, deserialization, image checks
 * and reporting.
 */
using System;
using System.Threading.Tasks;

namespace Cylera.Mobile.Services.Common.Advertising.ViewModels
{
	public abstract class FullScreenAdViewModel<T> : IDisposable, IAdManagerDelegate
	{
		protected IAdManager adManager;
		protected IFullScreenAdViewManager<T> viewManager;
		protected IAdColor defaultButtonLabelColor;
		protected IAdColor defaultProgressBarColor;
		protected IAdColor defaultButtonPrimaryColor;
		protected string defaultButtonText;
		protected IAdColor currentButtonLabelColor;
		protected IAdColor currentProgressBarColor;
		protected IAdColor currentButtonPrimaryColor;
		protected string currentButtonText;
		protected IAdEvent adEvent;
		/// <summary>
		/// Stays at its default value until DidReceiveAd sets it; PrepareReportDismissalAsync uses
		/// that default to tell whether the ad was ever shown.
		/// </summary>
		private DateTimeOffset adPresentedTime;

		private IAdManagerConfiguration Configuration
		{
			get
			{
				// Null before LoadAsync assigns adManager and again after Dispose, so callers
				// either guard against null or run inside a try.
				return adManager?.Configuration;
			}
		}

		protected T AdView { get; set; }

		/// <summary>
		/// A configured duration at or above this value, or below 1 second, is replaced by
		/// DefaultDurationInSeconds.
		/// </summary>
		protected virtual double MaxDurationInSeconds
		{
			get
			{
				return 5f;
			}
		}

		protected virtual double DefaultDurationInSeconds
		{
			get
			{
				return 3f;
			}
		}

		public virtual string DefaultButtonText
		{
			get
			{
				return "SKIP";
			}
		}

		/// <summary>
		/// Used as the interval when the configured AdIntervalInHours is zero or negative.
		/// </summary>
		public virtual int MinHoursForInterval
		{
			get
			{
				return 1;
			}
		}

		public FullScreenAdViewModel(IFullScreenAdViewManager<T> viewManager)
		{
			this.viewManager = viewManager;
		}

		public virtual void Load()
		{
			// The task is not awaited; LoadAsync catches its own exceptions and routes them to
			// OnLoadingError.
			Task.Run(LoadAsync);
		}

		#region Loading

		/// <summary>
		/// Loads the ad manager.
		/// </summary>
		/// <returns>The ad manager.</returns>
		/// <remarks>On Android, it can't block the main thread</remarks>
		protected abstract Task<DateTimeOffset> GetLastTimeAdLoadedAsync();

		protected virtual async Task LoadAsync()
		{
			try
			{
				WarmUp();

				var loadAdTask = LoadAdManagerAsync();
				// A null task is rejected with a descriptive message, so the outer catch logs that
				// message instead of a NullReferenceException from awaiting null.
				if (loadAdTask == null)
				{
					throw new Exception("Invalid Task: LoadAdManagerAsync = null");
				}
				adManager = await loadAdTask;

				//Check if AdPage should be displayed
				bool showAd = await ShouldAllowToRunAdAsync(adManager);
				if (!showAd)
				{
					// The cached event is cleared so the next load finds none. Throwing then sends
					// control to the outer catch, which logs the error and dismisses the view.
					await ClearAdEventCheckAsync();
					throw new Exception("ShouldAllowToRunAdAsync: false");
				}

				// Failures while reading or clearing the cache are only logged, and the ad still
				// loads without overrides.
				try
				{
					if (Configuration.AllowAdVariablesOverride)
					{
						adEvent = await GetLastAdEventIfExistAsync(AdEventCacheKey);
					}
					else
					{
						await ClearAdEventCheckAsync();
					}
				}
				catch (Exception ex)
				{
					OnLoadingError(ex);
				}

				// LoadAd creates and styles views, so it is dispatched through the view manager's
				// main-thread invoker.
				InvokeActionOnMainThread(() => { LoadAd(adManager); });
			}
			catch (Exception ex)
			{
				OnLoadingError(ex);
				DissmissView();
			}
		}

		protected virtual async Task ClearAdEventCheckAsync()
		{
			try
			{
				// Saving null with a zero lifetime replaces whatever event is cached under the
				// key. Errors are only logged, so callers never see them.
				await SaveAdEventAsync(AdEventCacheKey, null, TimeSpan.Zero);
			}
			catch (Exception ex)
			{
				LogError(ex);
			}
		}

		/// <summary>
		/// Loads the ad manager.
		/// </summary>
		/// <returns>The ad manager.</returns>
		/// <remarks>On Android, it can't block the main thread</remarks>
		protected abstract Task<IAdManager> LoadAdManagerAsync();

		protected virtual void WarmUp()
		{
			InvokeActionOnMainThread(() =>
			{
				WarmUpJsonDeserializer("{}");
			});
		}

		protected abstract void WarmUpJsonDeserializer(string dummyData);

		/// <summary>
		/// Returns true only when the manager, view manager and configuration all exist,
		/// EnableAdPage is on, the app version is supported, and either interval checking is off or
		/// enough time has passed. Each failing check throws inside the try, so it is logged and
		/// the method returns false.
		/// </summary>
		protected virtual async Task<bool> ShouldAllowToRunAdAsync(IAdManager adManager)
		{
			try
			{
				if (adManager == null)
				{
					throw new Exception("Invalid value: adManager = null");
				}

				if (viewManager == null)
				{
					throw new Exception("Invalid value: viewManager = null");
				}

				if (Configuration == null)
				{
					throw new Exception("Invalid value: Configuration = null");
				}

				//Check if the flag to show Ads its activated
				if (!Configuration.EnableAdPage)
				{
					throw new Exception("EnableAdPage is disabled");
				}

				// Versioning
				if (!Configuration.IsAppVersionSupported())
				{
					throw new Exception("CurrentAppVersion(" + Configuration.CurrentAppVersion + ") is not supported, min required: "
					                    + Configuration.MinAppSupportedVersion);
				}

				//Skip interval check and Show Ad
				if (!Configuration.EnableAdInterval)
				{
					return true;
				}

				var currentTime = DateTimeOffset.UtcNow;
				var lastAdLoadTime = await GetLastTimeAdLoadedAsync();
				var timeElapsedSinceLastLoad = currentTime - lastAdLoadTime;

				var timeElapsedInMilliseconds = timeElapsedSinceLastLoad.TotalMilliseconds;
				var configuredIntervalInHours = Configuration.AdIntervalInHours > 0 ? Configuration.AdIntervalInHours : MinHoursForInterval;
				// With AdIntervalInHours 0, the interval falls back to 1 hour, which is 3,600,000
				// ms. The 60L keeps the multiplication out of 32-bit int range.
				var configuredIntervalInMilliseconds = configuredIntervalInHours * 60L * 60 * 1000; // configuredIntervalInHours to milliseconds

				// greater than
				if (configuredIntervalInMilliseconds < timeElapsedInMilliseconds)
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				OnLoadingError(ex);
			}
			return false;
		}

		protected virtual void LoadAd(IAdManager adManager)
		{
			try
			{
				var adUnitId = Configuration.AdUnitId;
				if (string.IsNullOrWhiteSpace(adUnitId))
				{
					throw new Exception("Invalid value: AdUnitId = null");
				}

				AdView = viewManager.CreateAdView(adUnitId);
				if (AdView == null)
				{
					throw new Exception("Invalid value: AdView = null");
				}

				double durationInSeconds = Configuration.AdDurationInSeconds;
				// For example, 0.5 becomes 3 seconds, 5 becomes 3 because the maximum is
				// exclusive, and 4.9 is kept.
				if (durationInSeconds < 1f || durationInSeconds >= MaxDurationInSeconds)
				{
					durationInSeconds = DefaultDurationInSeconds;
				}

				// Defaults Values
				defaultButtonLabelColor = Configuration.GetButtonLabelColor();
				defaultButtonPrimaryColor = Configuration.GetButtonPrimaryColor();
				defaultProgressBarColor = Configuration.GetDefaultProgressBarColor();

				currentButtonLabelColor = defaultButtonLabelColor;
				currentButtonPrimaryColor = defaultButtonPrimaryColor;
				currentProgressBarColor = defaultProgressBarColor;

				defaultButtonText = string.IsNullOrWhiteSpace(Configuration.DefaultButtonText) ? DefaultButtonText : Configuration.DefaultButtonText;
				currentButtonText = defaultButtonText;

				// This must run after the defaults are set, because they serve as fallbacks for
				// the parsed hex. It must also run before the view setters below, so the setters
				// show any overridden values.
				OverrideDefaultsWithPreloadedAdIfNeeded();

				viewManager?.InsertAdViewIntoContainer(AdView);
				viewManager.SetProgressBarColor(currentProgressBarColor);
				// When the countdown ends, DissmissView is called back, so the ad closes after
				// durationInSeconds whether or not the user acts.
				viewManager.StartProgressBarAnimation(durationInSeconds, DissmissView);
				viewManager.SetActionButtonText(currentButtonText);
				viewManager.SetActionButtonStyle(currentButtonLabelColor, currentButtonPrimaryColor);
				// The delegate is registered before the request is sent, so the ad callbacks below
				// have a receiver.
				viewManager.SetAdViewDelegate(AdView, this);
				viewManager.LoadAdViewRequest(AdView);
			}
			catch (Exception ex)
			{
				OnLoadingError(ex);
				DissmissView();
			}
		}

		protected virtual void OverrideDefaultsWithPreloadedAdIfNeeded()
		{
			if (adEvent == null)
			{
				return;
			}

			// TryFromHtmlHexString reports success only for valid hex, so invalid hex leaves the
			// current value as it is.
			if (adEvent.ButtonPrimaryColorHex.TryFromHtmlHexString(
				out var buttonPrimaryColorFromEvent, defaultButtonPrimaryColor))
			{
				currentButtonPrimaryColor = buttonPrimaryColorFromEvent;
			}

			if (adEvent.ButtonLabelColorHex.TryFromHtmlHexString(
				out var buttonLabelColorFromEvent, defaultButtonLabelColor))
			{
				currentButtonLabelColor = buttonLabelColorFromEvent;
			}

			if (adEvent.ProgressBarColorHex.TryFromHtmlHexString(
				out var progressBarColorFromEvent, defaultProgressBarColor))
			{
				currentProgressBarColor = progressBarColorFromEvent;
			}

			if (!string.IsNullOrWhiteSpace(adEvent.ButtonText))
			{
				// Trimmed text from the cached event replaces the current text without comparison,
				// since nothing has been pushed to the view yet at this point.
				currentButtonText = adEvent.ButtonText.Trim();
			}

			// Whether the URL is acceptable is decided by the subclass; the URL is trimmed before
			// the placeholder is loaded.
			if (IsValidImageUrl(adEvent.Image))
			{
				viewManager?.LoadImagePlaceholder(adEvent.Image.Trim());
			}
		}

		protected abstract bool IsValidImageUrl(string image);

		protected virtual void OnLoadingError(Exception ex)
		{
			LogError(ex);
		}

		/// <summary>
		/// Empty by default. Every catch in this class ends here, so errors stay invisible unless a
		/// subclass overrides this method.
		/// </summary>
		protected virtual void LogError(Exception ex)
		{
		}

		#endregion

		public virtual void DissmissView()
		{
			DissmissView(false);
		}

		/// <summary>
		/// Reporting runs first, while adEvent and adPresentedTime are still set. The view is then
		/// dismissed on the main thread, and Dispose releases the references.
		/// </summary>
		public virtual void DissmissView(bool skipped)
		{
			WillDismissAdLoader(skipped);

			InvokeActionOnMainThread(() => { viewManager?.DismissView(); });

			Dispose();
		}

		protected virtual void WillDismissAdLoader(bool skipped)
		{
			Task.Run(() => PrepareReportDismissalAsync(skipped, adEvent));
		}

		protected virtual async Task PrepareReportDismissalAsync(bool skipped, IAdEvent adEvent)
		{
			try
			{
				var timeNow = DateTimeOffset.UtcNow;
				var lastTime = adPresentedTime;
				// A default timestamp means this ad was never presented; the duration is then
				// reported as TimeSpan.MinValue.
				bool adLoadedSuccessfully = lastTime != default(DateTimeOffset);
				// For example, presented at 10:00:00 and dismissed at 10:00:04 gives 4 seconds.
				TimeSpan adDuration = adLoadedSuccessfully ? timeNow - lastTime : TimeSpan.MinValue;
				
				ReportAdDismissal(adDuration, skipped, adLoadedSuccessfully, adEvent);
			}
			catch (Exception ex)
			{
				LogError(ex);
			}
		}

		protected virtual void InvokeActionOnMainThread(Action action)
		{
			// After Dispose clears viewManager, queued actions are dropped, which turns later
			// callbacks into no-ops.
			viewManager?.InvokeActionOnMainThread(action);
		}

		public virtual void Dispose()
		{
			// viewManager is released from the main thread, alongside the other view work, while
			// adManager and AdView are cleared at once on the calling thread.
			InvokeActionOnMainThread(() =>
			{
				viewManager?.DisposeReferences();
				viewManager = null;
			});
			adManager = null;
			AdView = default(T);
		}

		#region IAdManagerDelegate

		/// <summary>
		/// The same key is used to read the event in LoadAsync, to clear it, and to save it when an
		/// ad event arrives.
		/// </summary>
		protected virtual string AdEventCacheKey
		{
			get
			{
				return "AdEventCacheKey";
			}
		}

		protected virtual TimeSpan AdEventTimeInCache
		{
			get
			{
				return TimeSpan.FromHours(24);
			}
		}

		/// <summary>
		/// The ad is dismissed as not skipped, and because adPresentedTime is still at its default
		/// value, the dismissal is reported as a failed load.
		/// </summary>
		public virtual void DidFailToReceiveAd()
		{
			DissmissView();
		}

		public virtual void DidReceiveAd()
		{
			InvokeActionOnMainThread(() =>
			{
				try
				{
					viewManager?.AnimateAdPresentation(AdView, 0.5f);
					// The timestamp marks presentation for the duration report and is handed to
					// the subclass for later interval checks.
					adPresentedTime = DateTimeOffset.UtcNow;
					SaveAdPresentationDateTime(adPresentedTime);
				}
				catch (Exception ex)
				{
					OnLoadingError(ex);
					DissmissView();
				}
			});
		}

		/// <summary>
		/// Only AdEvents of type adEvent can update the ad
		/// </summary>
		public virtual void DidReceiveAdViewAppEvent(string name, string info)
		{
			var adEventType = ToAdEventType(name);
			// Override permission is read when the event arrives, and is false once the
			// configuration is gone, for example after Dispose.
			DidReceiveAdViewAppEvent(name, adEventType, info, Configuration?.AllowAdVariablesOverride ?? false);
		}

		public virtual void DidReceiveAdViewAppEvent(string eventName, AdEventType eventType, string value, bool allowAdVariablesOverride)
		{
			// Only names that trim to exactly "adEvent" (case-sensitive) get past this point; for
			// any other name the button is not animated.
			if (eventType == AdEventType.Unknown)
			{
				return;
			}

			Task.Run(() => DidReceiveAdViewAppEventAsync(eventName, eventType, value, allowAdVariablesOverride));
		}

		protected virtual async Task DidReceiveAdViewAppEventAsync(string eventName, AdEventType eventType, string value, bool allowAdVariablesOverride)
		{
			switch (eventType)
			{
				case AdEventType.AdEvent:
					try
					{
						// Assigning the field also changes which event is passed to the dismissal
						// report.
						adEvent = await DeserializeAdEventAsync(value);
						if (adEvent != null)
						{
							InvokeActionOnMainThread(() => { DidReceiveAdViewAppEvent(adEvent, allowAdVariablesOverride); });
						}
					}
					catch (Exception ex)
					{
						LogError(ex);
					}
					break;
				default:
					// Do nothing
					break;
			}

			// This runs after the switch for every AdEvent, including when deserialization threw
			// or returned null.
			AnimateButtonPresentation();
		}

		protected abstract Task<IAdEvent> DeserializeAdEventAsync(string value);

		protected void AnimateButtonPresentation()
		{
			InvokeActionOnMainThread(() => { viewManager?.AnimateButtonPresentation(0.3f); });
		}

		public virtual void DidReceiveAdViewAppEvent(IAdEvent adEvent, bool shouldOverride)
		{
			// Without override permission the cache is cleared, so the next load applies nothing,
			// and the view is left unchanged.
			if (!shouldOverride)
			{
				Task.Run(ClearAdEventCheckAsync);
			}
			else
			{
				// The event is cached for AdEventTimeInCache so the next LoadAsync can apply it
				// before the ad renders.
				Task.Run(() => SaveAdEventAsync(AdEventCacheKey, adEvent, AdEventTimeInCache));

				bool progressBarStyleChanged = false;
				bool buttonStyleChanged = false;
				bool buttonTextChanged = false;

				// Invalid hex leaves the colour unchanged. Valid hex applies only when it differs
				// from the current colour; for example, a current black with "#000" causes no
				// change and no view call.
				if (adEvent.ButtonPrimaryColorHex.TryFromHtmlHexString(
					out var buttonPrimaryColorFromEvent, defaultButtonPrimaryColor) &&
				    currentButtonPrimaryColor.CanReplaceColor(buttonPrimaryColorFromEvent))
				{
					currentButtonPrimaryColor = buttonPrimaryColorFromEvent;
					buttonStyleChanged = true;
				}

				if (adEvent.ButtonLabelColorHex.TryFromHtmlHexString(
					out var buttonLabelColorFromEvent, defaultButtonLabelColor) &&
				    currentButtonLabelColor.CanReplaceColor(buttonLabelColorFromEvent))
				{
					currentButtonLabelColor = buttonLabelColorFromEvent;
					buttonStyleChanged = true;
				}

				if (adEvent.ProgressBarColorHex.TryFromHtmlHexString(
					out var progressBarColorFromEvent, defaultProgressBarColor) &&
				    currentProgressBarColor.CanReplaceColor(progressBarColorFromEvent))
				{
					currentProgressBarColor = progressBarColorFromEvent;
					progressBarStyleChanged = true;
				}

				// Text is compared trimmed and case-insensitively, so "Skip" against "SKIP" does
				// not count as a change.
				if (!string.IsNullOrWhiteSpace(adEvent.ButtonText) &&
				    !currentButtonText.Trim().Equals(adEvent.ButtonText.Trim(), StringComparison.CurrentCultureIgnoreCase))
				{
					currentButtonText = adEvent.ButtonText.Trim();
					buttonTextChanged = true;
				}

				// Only the parts whose flags were set are pushed to the view, and this happens on
				// the main thread.
				InvokeActionOnMainThread(() =>
				{
					if (progressBarStyleChanged)
					{
						viewManager.SetProgressBarColor(currentProgressBarColor);
					}
					if (buttonStyleChanged)
					{
						viewManager.SetActionButtonStyle(currentButtonLabelColor, currentButtonPrimaryColor);
					}
					if (buttonTextChanged)
					{
						viewManager.SetActionButtonText(currentButtonText);
					}
				});
			}
		}

		protected abstract void ReportAdDismissal(TimeSpan adDuration, bool skipped, bool adLoadedSuccessfully, IAdEvent adEvent);

		protected abstract void SaveAdPresentationDateTime(DateTimeOffset utcNow);

		public virtual void DidRecordClick()
		{
		}

		public virtual void DidRecordImpression()
		{
		}

		public virtual void WillDismissScreen()
		{
		}

		public virtual void WillPresentScreen()
		{
		}

		#endregion

		protected virtual AdEventType ToAdEventType(string eventTypeString)
		{
			// Leading and trailing spaces are ignored but case is not, so " adEvent " maps to
			// AdEvent while "AdEvent" maps to Unknown.
			var eventName = eventTypeString.Trim();

			switch (eventName)
			{
				case "adEvent":
					return AdEventType.AdEvent;
				default:
					return AdEventType.Unknown;
			}
		}

		protected abstract Task SaveAdEventAsync(string key, IAdEvent adEvent, TimeSpan timeInCache);

		protected abstract Task<IAdEvent> GetLastAdEventIfExistAsync(string key);
	}
}
