/*
 * Shows a bottom sheet titled with a drop-down field's label and listing that field's choices.
 * Tapping a choice closes the sheet and reports the choice together with the field. The field
 * arrives only through the one-argument constructor, so a sheet rebuilt without it is dismissed as
 * soon as its view would be created. The adapter subscription made in OnCreateView is undone in
 * OnDestroyView.
 */
using System;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.DropDown
{
    public class CancellationDropdownFragment : BottomSheetDialogFragment
    {
        protected readonly CancellationDropDownFieldViewItem Item;
        protected CancellationDropdownAdapter Adapter { get; set; }

        public Action<string, CancellationDropDownFieldViewItem> Selected { get; set; }

        /// <summary>
        /// Android makes the drop-down again through this constructor after a rotation or restore;
        /// without its field it closes its sheet.
        /// </summary>
        public CancellationDropdownFragment()
        {
        }

        public CancellationDropdownFragment(CancellationDropDownFieldViewItem item)
        {
            Item = item;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (Item == null)
            {
                DismissAllowingStateLoss();
                return null;
            }
            var view = LayoutInflater.Inflate(Resource.Layout.fragment_cancellation_workflow_dropdown, container, false);

            var titleTextView = view?.FindViewById<TextView>(Resource.Id.title);
            // If the title or the list view is missing, the view is returned without an adapter,
            // and Adapter stays null.
            if (titleTextView == null) return view;

            titleTextView.Text = Item.Label;

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view_cancel);
            if (recyclerView == null) return view;

            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            // Items is given the field's own list, not a copy, so the rows show that list as it
            // stands.
            Adapter = new CancellationDropdownAdapter {Items = Item.Items};
            Adapter.Selected += OnItemSelected;
            recyclerView.SetAdapter(Adapter);
            return view;
        }

        private void OnItemSelected(string selectedValue)
        {
            // The sheet is dismissed before the listener runs, so the listener sees the sheet
            // already closing.
            Dismiss();
            Selected?.Invoke(selectedValue, Item);
        }

        public override void OnDestroyView()
        {
            // Adapter is null if view setup returned early; there is then nothing to unsubscribe.
            if (Adapter != null) Adapter.Selected -= OnItemSelected;
            base.OnDestroyView();
        }
    }
}
