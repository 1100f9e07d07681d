/*
 * Adapter that shows exactly one row, inflated from the layout id passed to the constructor, to
 * display an error state in a RecyclerView.
 */
using System;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class CustomErrorAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private int errorLayout;
        public CustomErrorAdapter(int errorLayout)
        {
            this.errorLayout = errorLayout;
        }

        public override int ItemCount => 1;

        /// <summary>
        /// Nothing is bound here, because the row's content comes entirely from the inflated
        /// resource.
        /// </summary>
        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var errorViewHolder = new ErrorViewHolder(itemView, 0);
            errorViewHolder.OnErrorActionClickEvent += OnErrorActionClick;
            return errorViewHolder;
        }

        /// <summary>
        /// The layout resource id doubles as the view type, so OnCreateViewHolder can inflate it
        /// directly.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return errorLayout;
        }

        /// <summary>
        /// Virtual so that a subclass can react to the error action; this version only writes a
        /// line to the console.
        /// </summary>
        protected virtual void OnErrorActionClick(object sender, EventArgs args)
        {
            System.Console.WriteLine("error action");
        }
    }
}
