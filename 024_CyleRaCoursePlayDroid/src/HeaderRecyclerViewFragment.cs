/*
 * Bottom sheet that shows a header above a RecyclerView, which subclasses fill in OnViewInflated.
 * When cancelled, it notifies an OnBottomSheetDismissListener found on the host activity or the
 * target fragment.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;

namespace CyleRa.CoursePlay.Droid
{
	public abstract class HeaderRecyclerViewFragment : BottomSheetDialogFragment
	{
		private OnBottomSheetDismissListener dismissListener;


		public override void OnAttach(Context context)
		{
			base.OnAttach(context);

			// The activity is checked first, so it wins when both implement the listener; when
			// neither does, no notice is sent.
			var check = new object[] { Activity, TargetFragment };
			foreach (var checkItem in check)
				if (checkItem is OnBottomSheetDismissListener)
				{
					dismissListener = (checkItem as OnBottomSheetDismissListener);
					break;
				}
		}


		protected abstract void OnViewInflated(View view, TextView header,
                                               RecyclerView recyclerView);


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
			var view = LayoutInflater.Inflate(Resource.Layout.layout_header_recycler_view_course_play, container, false);
			var header = view.FindViewById<TextView>(Resource.Id.header);
			var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);

			OnViewInflated(view, header, recyclerView);

			return view;
        }


		/// <summary>
		/// Only cancellation sends the notice here; subclasses can call the protected
		/// TriggerOnDismissListener on other dismiss paths.
		/// </summary>
		public override void OnCancel(IDialogInterface dialog)
		{
            base.OnCancel(dialog);
			TriggerOnDismissListener();
		}


		protected void TriggerOnDismissListener()
		{
            dismissListener?.OnBottomSheetDismiss();
		}
	}
}
