/*
 * Exposes one fixed green as an Android Color, built fresh from RGB 119, 188, 67 on every read.
 */
using Android.Graphics;

namespace CyleRa.CoursePlay.Droid.Util
{
    public static class DroidCourseAppColors
    {
        public static Color LightGreen => new Color(119, 188, 67);
    }
}
