/*
 * Holds the views of an active-competition row. The constructor looks up the texts and image once,
 * styles the primary button teal and the secondary red, and forwards their clicks to the
 * PrimaryActionClicked and SecondaryActionClicked actions. The holder sets no content itself; the
 * code that uses it fills the views and assigns the actions.
 */
using Android.OS;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using System;

namespace CyleRa.Compete.Droid.Features.Invites.ViewHolders
{
    public class ActiveCompetitionNotificationViewHolder : RecyclerView.ViewHolder
    {
        protected TextView title;
        protected TextView detail;
        protected TextView description;
        protected TextView photoTitle;
        protected TextView photoSubTitle;
        protected ImageView imageView;

        protected Button primaryBtn;
        protected Button secondaryBtn;

        /// <summary>
        /// These actions are invoked without a null check, so each must be assigned before its
        /// button can be clicked, or the click throws a NullReferenceException.
        /// </summary>
        public Action PrimaryActionClicked { get; set; }
        public Action SecondaryActionClicked { get; set; }

        public ActiveCompetitionNotificationViewHolder(View itemView) : base(itemView)
        {
            title = itemView.FindViewById<TextView>(Resource.Id.title);
            detail = itemView.FindViewById<TextView>(Resource.Id.detail);
            description = itemView.FindViewById<TextView>(Resource.Id.description);
            photoTitle = itemView.FindViewById<TextView>(Resource.Id.photo_title);
            photoSubTitle = itemView.FindViewById<TextView>(Resource.Id.photo_subTitle);
            imageView = itemView.FindViewById<ImageView>(Resource.Id.image);

            primaryBtn = itemView.FindViewById<Button>(Resource.Id.primary_btn);
            // The lambda reads the property at click time, so reassigning the action on rebind
            // takes effect without adding another Click handler.
            primaryBtn.Click += (s, e) => PrimaryActionClicked();
            primaryBtn.ApplyStyle(ControlStyle.TealText);

            secondaryBtn = itemView.FindViewById<Button>(Resource.Id.secondary_btn);
            secondaryBtn.Click += (s, e) => SecondaryActionClicked();
            secondaryBtn.ApplyStyle(ControlStyle.RedText);
        }
    }
}
