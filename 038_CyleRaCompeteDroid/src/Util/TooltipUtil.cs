/*
 * Builds and shows arrowed tooltips anchored to a view using the Sephiroth tooltip library.
 * CreateTooltip configures one, and ShowTooltip creates and shows it on the UI thread.
 */
using Android.Content;
using Android.Views;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using static IT.Sephiroth.Android.Library.Tooltip.Tooltip;
using Gravity = IT.Sephiroth.Android.Library.Tooltip.Tooltip.Gravity;

namespace CyleRa.Compete.Droid.Util
{
    public static class TooltipUtil
    {
        public static ITooltipView CreateTooltip(
            this View view,
            int id,
            string message,
            Gravity gravity,
            int showDelay = 400, 
            int closeTime = 3000)
        {
            // The tooltip closes on a touch anywhere without consuming that touch, or after
            // closeTime milliseconds, 3000 by default. It fades over 200 ms, appears after
            // showDelay milliseconds, and may run past the screen edge because FitToScreen is
            // false.
            var builder = new Builder(id)
                .Anchor(view, gravity)
                .ClosePolicy(ClosePolicy.TouchAnywhereNoConsume, closeTime)
                .Text(message)
                .FadeDuration(200)
                .FitToScreen(false)
                .WithArrow(true)
                .ShowDelay(showDelay)
                .Build();

            return Make(view.Context, builder);
        }

        public static void ShowTooltip(
            this View view,
            int id,
            string message,
            Gravity gravity,
            int showDelay = 400,
            int closeTime = 3000)
        {
            // Creation also happens inside the UI-thread callback, so ShowTooltip can be called
            // from a background thread.
            ThreadingUtil.RunOnUiThread(() =>
            {
                view.CreateTooltip(id, message, gravity, showDelay, closeTime).Show();
            });
        }
    }
}
