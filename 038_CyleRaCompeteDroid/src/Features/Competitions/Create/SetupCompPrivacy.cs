/*
 * Two-button privacy picker used as a row view. SetUi binds a CompSetupPrivacyItem and marks the
 * current choice. The click handlers write the picked option into the item's Data, fire its Click
 * callback and restyle both buttons. Options[0] always feeds the public button and Options[1] the
 * private one, so the item must carry at least two options.
 */
using System;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Compete.Droid.Util;
using Android.Views;
using Android.Graphics;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class SetupCompPrivacy : RecyclerView.ViewHolder
    {

        /// <summary>
        /// Set by SetUi and dereferenced by both click handlers, so SetUi must run before a button
        /// can be tapped.
        /// </summary>
        protected CompSetupPrivacyItem privacyItem;
        public TextView TitleTextView => ItemView.FindViewById<TextView>(Resource.Id.titleTextView);
        public TextView PublicBtn => ItemView.FindViewById<TextView>(Resource.Id.publicBtn);
        public TextView PrivateBtn => ItemView.FindViewById<TextView>(Resource.Id.PrivateBtn);

        public SetupCompPrivacy(View itemView) : base(itemView)
        {
            PublicBtn.Click += PublicBtnClick;
            PrivateBtn.Click += PrivateBtnClick;
        }

        public void SetUi(CompSetupPrivacyItem item)
        {
            privacyItem = item;

            PublicBtn.Text = item.Options[0].GetShortName();
            PrivateBtn.Text = item.Options[1].GetShortName();
            // Only an exact match with Options[0] selects public; any other Value selects private.
            if (item.Value == item.Options[0])
            {
                EnableBtn(PublicBtn);
                DisableBtn(PrivateBtn);
            }
            else
            {
                EnableBtn(PrivateBtn);
                DisableBtn(PublicBtn);
            }
        }

        private void PrivateBtnClick(object sender, EventArgs e)
        {
            privacyItem.Data = privacyItem.Options[1];
            privacyItem.Click?.Invoke();
            EnableBtn(PrivateBtn);
            DisableBtn(PublicBtn);
        }

        private void PublicBtnClick(object sender, EventArgs e)
        {
            privacyItem.Data = privacyItem.Options[0];
            privacyItem.Click?.Invoke();
            EnableBtn(PublicBtn);
            DisableBtn(PrivateBtn);
        }

        /// <summary>
        /// Styles the chosen option: it is disabled so tapping it again raises no click, then given
        /// the primary bold style.
        /// </summary>
        protected virtual void EnableBtn(TextView btn)
        {
            btn.Enabled = false;
            btn.ApplyStyle(ControlStyle.Primary, TextStyle.Bold);
        }

        /// <summary>
        /// Restyles the unchosen option: it is re-enabled so it can be picked, with a transparent
        /// background and gold text.
        /// </summary>
        protected virtual void DisableBtn(TextView btn)
        {
            btn.Enabled = true;
            btn.SetBackgroundResource(Android.Resource.Color.Transparent);
            btn.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.gold))));
        }

        protected override void Dispose(bool disposing)
        {
            // Exceptions from the view lookups or unsubscribing are swallowed so base disposal
            // still runs.
            try
            {
                PublicBtn.Click -= PublicBtnClick;
                PrivateBtn.Click -= PrivateBtnClick;
            }
            catch
            {
                // ignored
            }

            base.Dispose(disposing);
        }
    }
}
