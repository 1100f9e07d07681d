/*
 * Shows a selectable image row with a check indicator and raises OnPress with ActionKey when
 * tapped. MainImageResId hides the image but keeps its space when given 0, and IsSelected toggles
 * the check with Gone.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class WalletImageCheckViewHolder : RecyclerView.ViewHolder, ISingleActionView
    {
        readonly ImageView MainImage;
        readonly ImageView CheckImage;

        public WalletImageCheckViewHolder(View view) : base(view)
        {
            MainImage = view.FindViewById<ImageView>(Resource.Id.main);
            CheckImage = view.FindViewById<ImageView>(Resource.Id.selected_indicator);
            view.Click += OnViewPress;
        }

        /// <summary>
        /// Virtual, so subclasses can change what a tap does. The base version raises OnPress even
        /// when ActionKey is empty.
        /// </summary>
        protected virtual void OnViewPress(object sender, EventArgs args)
        {
            OnPress?.Invoke(null, new StringEventArgs(ActionKey));
        }

        public bool IsSelected
        {
            set => CheckImage.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }

        public int MainImageResId
        {
            set
            {
                var hasValue = value != 0;
                // Invisible instead of Gone keeps the row's layout the same whether or not an
                // image is present.
                MainImage.Visibility = hasValue ? ViewStates.Visible : ViewStates.Invisible;
                if (hasValue)
                {
                    MainImage.SetImageResource(value);
                }
            }
        }

        public string ActionKey { get; set; }
        /// <summary>
        /// Stored only to satisfy ISingleActionView. No view in this row displays it.
        /// </summary>
        public string ActionText { get; set; }
        public event EventHandler<StringEventArgs> OnPress;
    }
}
