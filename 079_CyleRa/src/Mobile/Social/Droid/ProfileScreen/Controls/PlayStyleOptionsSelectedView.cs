/*
 * Shows only the play-style options a profile has, each as a view marked selected, reusing the
 * base options view to create and arrange them. Every SetPlayStyle call rebuilds the arranged
 * views, and a value of None shows a single None view instead.
 */
using Android.Content;
using Android.OS;
using System.Collections.Generic;
using Android.Util;
using Android.Views;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.ProfileScreen.Util;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Controls
{
	public class PlayStyleOptionsSelectedView : PlayStyleOptionsView
	{
		public PlayStyleOptionsSelectedView(Context context) : base(context)
		{
		}

		public PlayStyleOptionsSelectedView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public PlayStyleOptionsSelectedView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

        protected override void SetupArrangedViews()
		{
            // Gives the view PlayStyle.New content until SetPlayStyle is called with real data.
            SetPlayStyle(PlayStyle.New);
		}

        public override void SetPlayStyle(PlayStyle? playStyle)
		{
            // Clearing first keeps repeated calls from stacking old views.
            ClearArrangedViews();

            // A null play style is shown as PlayStyle.New.
            var value = playStyle.HasValue ? playStyle.GetValueOrDefault() : PlayStyle.New;
            var optionViews = new List<View>();

            if (value.Value == PlayStyle.Option.None)
            {
                optionViews.Add(CreateView(PlayStyle.Option.None));
            }
            else
            {
                // Views follow this list's order, and an option missing from it is never shown.
                foreach (var option in ResourceUtil.PlayStyleList)
                {
                    if (value.HasOption(option))
                    {
                        var view = CreateView(option);
                        SetViewSelected(view, true, false);
                        optionViews.Add(view);
                    }
                }
            }
           
            SetArrangedViews(optionViews);
		}
	}
}
