using System;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Errors;
using Cylera.Mobile.Services.Common.MessageHandler;
using System.Runtime.CompilerServices;

namespace CyleRa.Compete.Base.ViewModels
{
	/// <summary>
	/// Base view model implementation containing core responsibilities.
	/// </summary>
	public abstract class BaseViewModel : IDisposable
	{
#region Properties

		/* Protected Properties */

		/// <summary>
		/// Gets a reference to the base view manager.
		/// </summary>
		/// <value>A <see cref="IBaseViewManager"/> instance to be bound for implicit control.</value>
		protected IBaseViewManager BaseViewManager { get; set; }

		/* Internal Properties */

		private bool isLoading;

		/// <summary>
		/// Gets and sets the user-interface loading airspace state.
		/// </summary>
		/// <value>A <see cref="bool"/> value that is <c>true</c> when the UI is loading; and <c>false</c> when user interaction is available.</value>
		internal protected bool IsLoading
		{
			get { return isLoading; }
			set
			{
				// Only a real change reaches the view, so setting the same value again sends no
				// second busy update.
				if (isLoading != value)
				{
					isLoading = value;

					// View managers without IProgressViewManager show no busy indicator, but the
					// flag still changes.
					if (BaseViewManager is IProgressViewManager viewManager)
					{
						viewManager.InvokeIsBusy(isLoading);
					}
				}
			}
		}

#endregion
#region Constructors

		public BaseViewModel(IBaseViewManager baseViewManager)
		{
			// Dispose sets this to null. After that, IsLoading changes no longer reach the view.
			BaseViewManager = baseViewManager ?? throw new ArgumentNullException(nameof(baseViewManager));
		}

#endregion
#region Methods

/* IDisposable */

		/// <inheritdoc />
		public virtual void Dispose()
		{
			BaseViewManager = null;
		}

/* View Managment */

		/// <summary>
		/// Called directly after the view manager has timed its view for appearance.
		/// </summary>
		public virtual void ViewActivated()
		{
		}

		/// <summary>
		/// Called directly after the view manager has timed its view for disappearance.
		/// </summary>
		public virtual void ViewDeactivated()
		{
		}

/* Convenience Methods - Bridge to Plat-specific functionality */

		/// <summary>
		/// Executes an <see cref="Action"/> on the UI thread.
		/// </summary>
		/// <param name="action">An <see cref="Action"/> to invoke on the UI thread.</param>
		public virtual void RunOnUiThread(Action action)
		{
			ThreadingUtil.RunOnUiThread(action);
		}

		/// <summary>
		/// Handles an exception through the shared <see cref="ErrorUtil"/>.
		/// </summary>
		/// <param name="error">An exception to handle.</param>
		public virtual void HandleError(Exception error)
		{
			ErrorUtil.HandleError(error);
		}

		/// <summary>
		/// Presents an <see cref="Alert"/> to the user.
		/// </summary>
		/// <param name="alert">An <see cref="Alert"/> to present.</param>
		public virtual void PresentAlert(Alert alert)
		{
			RunOnUiThread(() => AlertUtil.PresentAlert(alert));
		}

/* Other */
		
		/// <summary>
		/// Asynchronously executes the specified task using the platform's task execution system.
		/// </summary>
		/// <remarks>
		/// Tasks submitted to this method should be network operations or other resource intensive operations on a background thread.
		/// </remarks>
		/// <returns><c>true</c> when successfully started; otherwise <c>false</c>.</returns>
		/// <param name="taskFunc">The function to execute to fullfil the <see cref="Task"/>.</param>
		/// <param name="cancelIfBusy">If set to <c>true</c> new tasks submitted while there is an active task already running will not launch.</param>
		protected bool ExecuteLoadingTask(Func<Task> taskFunc, bool cancelIfBusy = true)
		{
			// With cancelIfBusy set, a call made while loading returns false and taskFunc never
			// runs.
			if (cancelIfBusy && IsLoading)
			{
				return false;
			}

			// Set on the calling thread, before the task is queued, so a second call made before
			// the task starts is refused too. InvokeIsBusy moves the view update onto the UI thread.
			IsLoading = true;
			Task.Run(async () =>
			{
				try
				{
					// A null taskFunc completes at once, so loading switches on and then off.
					await (taskFunc?.Invoke() ?? Task.CompletedTask);
				}
				catch (Exception e)
				{
					// Nothing awaits the Task.Run result, so errors are handed to HandleError
					// here.
					HandleError(e);
				}
				finally
				{
					// Cleared on success or failure, so a later ExecuteLoadingTask is not refused
					// as busy.
					IsLoading = false;
				}
			});

			// true only means the work was queued, not that it succeeded.
			return true;
		}

		/// <summary>
		/// Displays an internet error message if the <paramref name="networkStatusProvider"/> returns <c>false</c>.
		/// </summary>
		/// <returns><c>true</c> if message was displayed; otherwise <c>false</c>.</returns>
		/// <param name="networkStatusProvider">Network status provider.</param>
		/// <param name="messageAction">Message action handler.</param>
		protected virtual bool ShowInternetErrorMessageIfNeeded(INetworkStatusProvider networkStatusProvider, Action messageAction)
		{
			// When online, nothing is shown and false tells the caller to proceed. messageAction
			// runs only if the user taps Try Again.
			if (!networkStatusProvider.IsInternetConnected())
			{
				var alert = new Alert.Builder()
					.SetTitle("Connection Unavailable")
					.SetMessage("Please check your internet connection and try again.")
					.AddAction("Try Again", AlertActionStyle.Default, a => messageAction?.Invoke())
					.Build();
				this.PresentAlert(alert);
				return true;
			}
			return false;
		}


		/// <summary>
		/// Forwards to IsLoading, so both share the same flag and the same repeat suppression.
		/// </summary>
		[System.Obsolete("Use the `IsLoading` property instead.")]
		protected virtual void IsBusy(bool isBusy)
		{
			this.IsLoading = isBusy;
		}

#endregion
	}
}
