/*
 * Draws a drop-down field row: its label, the chosen or default value, a red or grey border, and
 * text colours that mark a field as invalid or untouched. Tapping the bordered area passes the
 * view item to DropDownItemOnTapped, but only while the item is enabled. ResourcesExtensions turns
 * a colour resource id into a Color, using the theme-aware lookup from Android M onward.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationDropdownFieldViewHolder : BaseCancellationViewHolder<CancellationDropDownFieldViewItem>
    {
        public Action<CancellationDropDownFieldViewItem> DropDownItemOnTapped { get; set; }

        protected readonly int InvalidSpinnerBackground = Resource.Drawable.shape_cancel_reservation_red_border;
        protected readonly int ValidSpinnerBackground = Resource.Drawable.shape_cancel_reservation_grey_border;

        protected TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.dropdownLabel);
        protected TextView SelectedLabel => ItemView.FindViewById<TextView>(Resource.Id.selectedLabel);
        protected RelativeLayout DropdownView => ItemView.FindViewById<RelativeLayout>(Resource.Id.dropdownLayout);

        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_dropdown_field;

        public CancellationDropdownFieldViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);

            SetSpinnerStyle();
            SetSelectedLabel();
            SetTitleLabel();
        }

        protected virtual void SetSelectedLabel()
        {
            // A blank or whitespace-only SelectedValue falls back to DefaultValue for display; for
            // example, a SelectedValue of "  " shows the DefaultValue text.
            SelectedLabel.Text = string.IsNullOrWhiteSpace(ViewItem.SelectedValue)
                ? ViewItem.DefaultValue
                : ViewItem.SelectedValue;
            var selectedLabelColor = GetSpinnerLabelColor();
            if (!selectedLabelColor.HasValue) return;
            SelectedLabel.SetTextColor(selectedLabelColor.Value);
        }

        /// <summary>
        /// Subclasses may override this to change when the red border and red text are used.
        /// </summary>
        protected virtual bool IsInvalid => ViewItem.IsInvalid;

        private void SetSpinnerStyle()
        {
            var spinnerBackgroundResourceId = GetSpinnerBackgroundResourceId();
            DropdownView.SetBackgroundResource(spinnerBackgroundResourceId);
            // Removing before adding leaves exactly one handler when the same holder is bound
            // again for another row.
            DropdownView.Click -= DropdownViewTapped;
            DropdownView.Click += DropdownViewTapped;
        }

        private void DropdownViewTapped(object sender, EventArgs e)
        {
            // The item is read at tap time, so a rebound holder reports its current item.
            if (ViewItem == null || !ViewItem.IsEnabled) return;

            DropDownItemOnTapped?.Invoke(ViewItem);
        }

        private Color? GetSpinnerLabelColor()
        {
            var resourceId = Resource.Color.cancel_request_text;
            // Invalid takes priority and gives red text. Otherwise the light colour is used when
            // the chosen value equals the default, and normal text in all other cases. If both
            // values are null they compare equal, so the light colour is used.
            if (IsInvalid)
            {
                resourceId = Resource.Color.cancel_request_red;
            }
            else if (ViewItem.SelectedValue == ViewItem.DefaultValue)
            {
                resourceId = Resource.Color.cancel_request_text_light;
            }

            return GetColorFromResource(resourceId);
        }

        private int GetSpinnerBackgroundResourceId() => IsInvalid ? InvalidSpinnerBackground : ValidSpinnerBackground;

        protected virtual void SetTitleLabel()
        {
            if (TitleLabel == null) return;

            TitleLabel.Text = ViewItem?.Label;

            var color = GetColor();
            if (!color.HasValue) return;
            TitleLabel.SetTextColor(color.Value);
        }

        private Color? GetColor()
            => IsInvalid
                ? GetColorFromResource(Resource.Color.cancel_request_red)
                : GetColorFromResource(Resource.Color.cancel_request_text);

        protected virtual Color? GetColorFromResource(int resourceId)
            => ItemView?.Resources
                ?.GetColorFromResourceId(resourceId, ItemView.Context);
    }

    public static class ResourcesExtensions
    {
        /// <summary>
        /// Returns null only when resources is null. Below Android M the GetColor overload without
        /// a theme is used; otherwise the overload taking the context's theme is used.
        /// </summary>
        public static Color? GetColorFromResourceId(this Resources resources, int resourceId, Android.Content.Context context)
            => resources == null ? (Color?)null : new Color(Build.VERSION.SdkInt < BuildVersionCodes.M
                ? resources.GetColor(resourceId)
                : resources.GetColor(resourceId, context?.Theme));
    }
}
