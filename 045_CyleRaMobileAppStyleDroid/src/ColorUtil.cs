/*
 * Resolves a color resource into an Android Color through ContextCompat, using the given context.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public static class ColorUtil
    {
        public static Color GetColor(Context context, int colorResId)
        {
            var color = ContextCompat.GetColor(context, colorResId);
            return new Color(color);
        }
    }
}
