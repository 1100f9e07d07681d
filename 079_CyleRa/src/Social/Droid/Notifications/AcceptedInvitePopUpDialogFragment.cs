/*
 * Shows a modal popup saying an invite was accepted, with a View reservation button that hands the
 * reservation id and split-payment flag to the target fragment. Show builds the fragment through
 * NewInstance, which packs every value into Arguments via UpdateBundle. OnCreate reads the values
 * back, preferring the saved state bundle after recreation, and OnSaveInstanceState writes them
 * again under the same keys. OnCreateView formats the message from those fields, so Inititalize
 * must run before it.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.Social.Droid;
using CyleRa.Social.ViewModels.Notifications;
using CyleRa.Social.ViewModels.Utils;
using System;

namespace CyleRa.Social.Droid.Notifications
{
	public class AcceptedInvitePopUpDialogFragment : DialogFragment
	{
		/// <summary>
		/// These are the bundle keys shared by UpdateBundle, which writes them, and Inititalize,
		/// which reads them. Renaming one on only one side breaks restoring.
		/// </summary>
		public const string InviterNameTag = "InviterNameTag";
		public const string ReservationIdTag = "ReservationIdTag";
		public const string FacilityNameTag = "FacilityNameTag";
		public const string DateTag = "DateTag";
		public const string IsSplitPaymentTag = "IsSplitPaymentTag";


		public string ViewTag => "AcceptedInvitePopUpDialogFragment";
		protected long reservationId;
		protected string inviterName;
		protected string facilityName;
		protected DateTimeOffset date;
		protected bool isSplitPayment;

		/// <summary>
		/// This is null when the target fragment is missing or doesn't implement
		/// INotificationItemsViewManager.
		/// </summary>
		protected INotificationItemsViewManager ViewManager => TargetFragment as INotificationItemsViewManager;


		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Inititalize(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// The transparent window background lets the layout draw its own shape. Outside taps
			// don't dismiss the dialog, so only the two buttons close it.
			Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			Dialog.SetCanceledOnTouchOutside(false);


			// The pattern "dddd, MMM dd" gives the full weekday, abbreviated month and two-digit
			// day, and "h:mm tt" gives 12-hour time with the AM/PM designator, both in the current
			// culture. The formatted message is then parsed as HTML.
			var dateMsg = $"{date:dddd, MMM dd}";
			var timeMsg = $"{date:h:mm tt}";
			var msg = string.Format(CommonText.AcceptInviteMessage, inviterName, facilityName, dateMsg, timeMsg);
			var htmlSpan = HtmlUtil.CreateHtmlSpan(msg);

			var view = inflater.Inflate(Resource.Layout.layout_notification_invite_play_dialog, container, false);

			var textView = view.FindViewById<TextView>(Resource.Id.textView);
			var viewElement = view.FindViewById<View>(Resource.Id.view);
			var btnView = view.FindViewById<TextView>(Resource.Id.btn_view_reservation);
			var btnClose = view.FindViewById<TextView>(Resource.Id.btn_close);

			textView.TextFormatted = htmlSpan;

			btnClose.Click += (sender, e) => Dismiss();
			btnView.Click += (sender, e) =>
			{
				ViewManager.ShowReservationDetails(reservationId, isSplitPayment);
				Dismiss();
			};
			return view;
		}



		protected virtual void Inititalize(Bundle savedInstanceState)
		{
			// Strings fall back to Arguments when the saved bundle lacks them. The long and bool
			// values come from one bundle only, so a saved bundle without them yields 0 or false.
			reservationId = savedInstanceState != null ? savedInstanceState.GetLong(ReservationIdTag) : Arguments.GetLong(ReservationIdTag);
			inviterName = savedInstanceState != null ? savedInstanceState.GetString(InviterNameTag) : null;
			inviterName = inviterName ?? Arguments.GetString(InviterNameTag);
			facilityName = savedInstanceState != null ? savedInstanceState.GetString(FacilityNameTag) : null;
			facilityName = facilityName ?? Arguments.GetString(FacilityNameTag);
			var timeTick = savedInstanceState != null ? savedInstanceState.GetLong(DateTag) : Arguments.GetLong(DateTag);
			isSplitPayment = savedInstanceState != null ? savedInstanceState.GetBoolean(IsSplitPaymentTag) : Arguments.GetBoolean(IsSplitPaymentTag);
			// The ticks came from DateTimeOffset.Ticks, which is the clock time. new
			// DateTime(ticks) has unspecified kind, so the rebuilt DateTimeOffset takes the
			// device's local offset.
			date = new DateTimeOffset(new DateTime(timeTick));
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			UpdateBundle(reservationId, inviterName, facilityName, date, isSplitPayment, outState);
		}

		/// <summary>
		/// Writes all five values under the Tag keys, both for the initial Arguments and for saved
		/// state.
		/// </summary>
		public virtual void UpdateBundle(long reservationId, string inviterName, string facilityName, DateTimeOffset date, bool isSplitPayment, Bundle bundle)
		{
			bundle.PutString(InviterNameTag, inviterName);
			bundle.PutString(FacilityNameTag, facilityName);
			bundle.PutLong(DateTag, date.Ticks);
			bundle.PutLong(ReservationIdTag, reservationId);
			bundle.PutBoolean(IsSplitPaymentTag, isSplitPayment);

		}

		public static AcceptedInvitePopUpDialogFragment NewInstance(long reservationId, string inviterName, string facilityName, 
			DateTimeOffset date, bool isSplitPayment)
		{
			var fragment = new AcceptedInvitePopUpDialogFragment();
			fragment.Arguments = new Bundle();
			fragment.UpdateBundle(reservationId, inviterName, facilityName, date, isSplitPayment, fragment.Arguments);
			return fragment;

		}
		public static AcceptedInvitePopUpDialogFragment Show(
			FragmentManager fm, long reservationId, string inviterName, string facilityName,
			DateTimeOffset date, bool isSplitPayment,  Fragment targetFragment)
		{
			var fragment = NewInstance(reservationId, inviterName, facilityName, date, isSplitPayment);
			fragment.SetTargetFragment(targetFragment, 0);
			// CommitAllowingStateLoss lets the add go through even after the host has saved its
			// state, where Commit would throw. ViewTag becomes the fragment's tag.
			fm.BeginTransaction().Add(fragment, fragment.ViewTag).CommitAllowingStateLoss();
			return fragment;
		}

	}
}
