/*
 * Dialog-style list for choosing a tee box. On attach it finds a host implementing
 * ITeeBoxSelectListener, and the inflated view takes the tees and the current selection from that
 * host. Choosing a tee dismisses the fragment and hands the tee to the host's OnTeeBoxSelect.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class TeeBoxSelectFragment : HeaderRecyclerViewFragment
    {
        ITeeBoxSelectListener _listener;
        TeeBoxSelectAdapter _adapter;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // The activity is checked before the target fragment, the first implementer wins, and
            // attaching throws when neither implements the interface.
            object[] listeners = { Activity, TargetFragment };
            foreach (var list in listeners)
            {
                if (list is ITeeBoxSelectListener)
                {
                    _listener = list as ITeeBoxSelectListener;
                    break;
                }
            }

            if (_listener == null)
            {
                throw new Exception("Implement ITeeBoxSelectListener");
            }

        }

        protected override void OnViewInflated(View view, TextView header, RecyclerView recyclerView)
        {
            header.Text = RoundSetupResource.TeeBox;
            // Unlike the hole picker's grid, tees are listed one per row.
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));

            _adapter = new TeeBoxSelectAdapter(_listener.TeeDetails, _listener.SelectedTeeBox);
            _adapter.OnSelectEvent += OnTeeSelect;

            recyclerView.SetAdapter(_adapter);
        }

        #region Click Events

        protected void OnTeeSelect(object sender, TeeDetailEventArgs args)
        {
            Dismiss();
            _listener.OnTeeBoxSelect(args.TeeDetail);
        }

        #endregion

    }
}
