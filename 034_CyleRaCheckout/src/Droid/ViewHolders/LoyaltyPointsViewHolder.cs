/*
 * Row holder for applying loyalty points, with two modes that SetApplyUI and SetAppliedUI switch
 * between. The mode changes the button text, the underline and whether the button has a border.
 * Button clicks raise ToggleLoyaltyPointsAction for whoever implements the view logic.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class LoyaltyPointsViewHolder : RecyclerView.ViewHolder, ILoyaltyPointsView
    {
        /// <summary>
        /// Expected to be 
        /// 
        /// 'Apply' for Apply Mode
        /// 'Applied' for Applied Mode
        /// </summary>
        protected TextView ApplyTextView => ItemView.FindViewById<TextView>(Resource.Id.applyTextView);

        /// <summary>
        /// Expected to contain points available, i.e, 
        /// '390' for apply mode
        /// '380' for applied mode
        /// </summary>
        protected TextView PointsTextView => ItemView.FindViewById<TextView>(Resource.Id.pointsTextView);

        /// <summary>
        /// Expected to contain 'Save' for Apply mode
        /// Expected to contain 'Remove' for Applied mode
        /// </summary>
        protected RadioButton ApplyButton => ItemView.FindViewById<RadioButton>(Resource.Id.applyButton);

        public LoyaltyPointsViewHolder(View view) : base(view)
        {
            // Styles the button with a white bordered shape and hooks the click once; later mode
            // changes restyle it but never re-add the handler.
            SetColors(ApplyButton);
            ApplyButton.Click += ApplyButton_Click;
        }

        public event Action<bool> ToggleLoyaltyPointsAction;
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // Every click raises the event with true, whichever mode the row is in.
            ToggleLoyaltyPointsAction?.Invoke(true);
        }

        /// <summary>
        /// In applied mode the button reads as underlined remove text without a border, and it is
        /// removed from the layout entirely in the side cart.
        /// </summary>
        public virtual void SetAppliedUI(string appliedText, string pointsAvailable, bool isSideCart = false)
        {
            PointsTextView.Text = pointsAvailable;
            ApplyTextView.Text = appliedText;
            ApplyButton.Text = TeeTimeCheckoutFlowResource.LoyaltyRemoveText;
            ApplyButton.PaintFlags = PaintFlags.UnderlineText;
            ApplyButton.Visibility = isSideCart ? ViewStates.Gone :  ViewStates.Visible;
            SetColors(ApplyButton, false);
        }

        public virtual void SetApplyUI(string applyText, string pointsAvailable, string saveText)
        {
            PointsTextView.Text = pointsAvailable;
            ApplyButton.Text = saveText;
            ApplyButton.Visibility = ViewStates.Visible;
            // Setting SubpixelText replaces the flags as a whole, which clears the underline left
            // by applied mode on a reused holder.
            ApplyButton.PaintFlags = PaintFlags.SubpixelText;
            SetColors(ApplyButton, addBorder: true);
            ApplyTextView.Text = applyText;
        }

        /// <summary>
        /// Each call builds a new drawable with a 20-pixel corner radius and, when addBorder is
        /// set, a white 3-pixel stroke; without addBorder the shape has no outline.
        /// </summary>
        private void SetColors(Button b, bool addBorder = true)
        {
            b.SetTextColor(Color.White);
            var shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);
            shape.SetCornerRadius(20);
            if (addBorder)
            {
                shape.SetStroke(3, Color.White);
            }
            b.Background = shape;
        }
    }
}
