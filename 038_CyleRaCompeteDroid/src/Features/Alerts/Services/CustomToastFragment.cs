/*
 * Shows a message as a timed pop-up inside a bottom sheet. ShowToast creates the sheet and a fresh
 * fragment and links each to the other. It copies the message and timeout onto the fragment before
 * ShowNow, because OnCreateView reads Message into the header and OnViewCreated reads ToastTimeOut
 * to start the timer. Closing, from the button or the timer, goes through Close, which runs the
 * sheet's CloseFragmentAction.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
	public class CustomToastFragment : BaseXFragment
	{
		protected BaseBottomSheetXDialogFragment BottomSheet { get; set; }
		protected ImageView Image { get; set; }
		protected TextView HeaderText { get; set; }
		protected Button CloseButton { get; set; }
		protected Handler AutoDismissHandler { get; set; }
		protected ToastTimeOutLength ToastTimeOut { get; set; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			SetAutoDismiss();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(ResourceUtil.Layouts.CustomToastXFragment, container, false);
			SetUpUi(view);
			return view;
		}
		public void SetUpUi(View view)
		{
			Image = view.FindViewById<ImageView>(ResourceUtil.Ids.image);
			HeaderText = view.FindViewById<TextView>(ResourceUtil.Ids.header);
			CloseButton = view.FindViewById<Button>(ResourceUtil.Ids.closeButton);
			CloseButton.Click += Close;

			// Message must be set before the view is inflated; otherwise the header shows the
			// empty default.
			HeaderText.Text = Message;
		}

		protected string Message { get; set; } = string.Empty;

		public CustomToastFragment()
		{
		}

		public static CustomToastFragment GetInstance()
		{
			return new CustomToastFragment();
		}

		public static void ShowToast(FragmentManager fragmentManager, string message, ToastTimeOutLength toastTimeOut = ToastTimeOutLength.Long, Action onCompletionHandler = null)
		{
			var bottomSheet = BaseBottomSheetXDialogFragment.GetInstance();
			bottomSheet.ShowTitleSection = false;
			var fragment = new CustomToastFragment();
			fragment.BottomSheet = bottomSheet;
			fragment.Message = message;
			fragment.ToastTimeOut = toastTimeOut;
			// The sheet hosts this fragment, and the fragment keeps the sheet in BottomSheet so
			// that Close can reach it.
			bottomSheet.Fragment = fragment;
			bottomSheet.UseTransparentBackground = true;
			bottomSheet.FadeOutParentView = false;
			bottomSheet.ShowTitleSection = false;
			bottomSheet.DismissDialogAction = onCompletionHandler;
			bottomSheet.ShowNow(fragmentManager, "CustomToastFragment");
		}

		public virtual void SetAutoDismiss()
		{
			if (ToastTimeOut == ToastTimeOutLength.None)
			{
				// No auto-dismiss
				return;
			}
			AutoDismissHandler = new Handler(Android.OS.Looper.MainLooper);

			// Each enum value other than None is cast to long and used directly as the delay in
			// milliseconds, and the callback runs on the main looper.
			AutoDismissHandler.PostDelayed(() =>
			{
				try
				{
					// Closes only while the fragment is still visible or attached, and reports any
					// failure rather than throwing. The callback can fire after the toast was
					// already closed by its button, because Close does not cancel the timer.
					if (IsVisible || IsAdded)
					{
						Close();
					}
				}
				catch (Exception ex)
				{
					ReportingUtil.ReportException(ex, "Error when dismissing custom toast");
				}
			}, (long)ToastTimeOut);
		}
		protected virtual void Close(object sender, EventArgs e)
		{
			Close();
		}
		public virtual void Close()
		{
			BottomSheet.CloseFragmentAction?.Invoke();
		}
	}
}
