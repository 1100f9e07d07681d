/*
 * A RecyclerView adapter shows a list of ViewItem entries, and only CustomerProfileViewItem is
 * supported. It binds each one to a CustomerProfileViewHolder and clears the photo and name when a
 * row is recycled.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using CyleRa.Compete.Social.Models;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class UserDataAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// One constant serves both as the view type and as the layout resource that
        /// OnCreateViewHolder inflates.
        /// </summary>
        private const int CustomerItemLayoutResource = 2131493045;

		public IList<ViewItem> Items { get; set; }

		/// <summary>
		/// Replaces the whole list and redraws every row, with no per-item diffing.
		/// </summary>
		public void LoadItems(List<ViewItem> viewItems)
		{
			Items = viewItems;

			NotifyDataSetChanged();
		}

        /// <summary>
        /// A null list counts as empty.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        /// <summary>
        /// Any item that is not a CustomerProfileViewItem throws, so mixed lists are not supported.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            if (item is CustomerProfileViewItem) return CustomerItemLayoutResource;

            throw new TypeLoadException("Unexpected type:" + Items[position]?.GetType().FullName);
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == CustomerItemLayoutResource) return new CustomerProfileViewHolder(itemView);

            throw new TypeLoadException($"Unexpected layout: {itemView}");
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            if (holder is CustomerProfileViewHolder customerHolder)
            {
                if (item is CustomerProfileViewItem customerProfileItem)
                {
					customerHolder.ProfileFullNameText.Text = customerProfileItem.ShortNameText;
					customerHolder.SetImageProfile(customerProfileItem.InitialsText, customerProfileItem.UserPhotoUrl);
                }

                // Assigned even when the item is not a CustomerProfileViewItem, so a tap always
                // runs the item's own Click.
                customerHolder.SelectAction = item.Click;
            }
        }

        /// <summary>
        /// Clears the image and the name so a reused holder does not briefly show the previous
        /// customer.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            if (holder is CustomerProfileViewHolder customerHolder)
            {
                customerHolder.ProfileImageView.SetImageDrawable(null);
                customerHolder.ProfileFullNameText.Text = string.Empty;
            }
        }
    }
}
