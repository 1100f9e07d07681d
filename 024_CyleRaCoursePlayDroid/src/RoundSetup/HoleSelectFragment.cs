/*
 * Dialog-style list that lets the user pick a starting hole and hands the choice to a host.
 * OnAttach finds the host, which supplies the grid's column count and the first, total and
 * selected hole numbers when the view is inflated. A tap on a hole dismisses the fragment and
 * passes the number back through the host's OnHoleSelect.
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
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class HoleSelectFragment : HeaderRecyclerViewFragment
    {
        IHoleSelectListener _listener;
        HoleSelectAdapter _adapter;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // The hosting activity is checked before the target fragment, and the first one that
            // implements IHoleSelectListener is used; if neither does, attaching throws.
            object[] listeners = { Activity, TargetFragment };
            foreach (var list in listeners)
            {
                if (list is IHoleSelectListener)
                {
                    _listener = list as IHoleSelectListener;
                    break;
                }
            }

            if (_listener == null)
            {
                throw new Exception("Implement IHoleSelectListener");
            }

        }

        protected override void OnViewInflated(View view, TextView header, RecyclerView recyclerView)
        {
            header.Text = RoundSetupResource.StartingHole;
            recyclerView.SetLayoutManager(new GridLayoutManager(recyclerView.Context, _listener.HoleSelectColumnCount));
            _adapter = new HoleSelectAdapter(_listener.FirstHoleNumber, _listener.HoleCount, _listener.SelectedHoleNumber);
            _adapter.OnSelectEvent += OnHoleNumberSelect;
            recyclerView.SetAdapter(_adapter);
        }

        #region Click Events

        protected void OnHoleNumberSelect(object sender, IntEventArgs args)
        {
            Dismiss();
            _listener.OnHoleSelect(args.Value);
        }

        #endregion

    }

}
