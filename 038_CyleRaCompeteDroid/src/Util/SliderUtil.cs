/*
 * Extension methods that read the lowest and highest selected thumb values of a range slider. A
 * null slider, a null values list or an empty list gives 0 instead of throwing.
 */
using System.Linq;
using Google.Android.Material.Slider;

namespace CyleRa.Compete.Droid.Util
{
    public static class SliderUtil
    {
        public static float GetSelectedMinValue(this RangeSlider slider)
        {
            if (slider?.Values is null || slider.Values.Count is 0)
            {
                return 0;
            }

            // Each value is cast to float before the minimum is taken, so the order of the thumbs
            // in the list does not matter.
            return slider.Values.Select((x) => (float)x).Min();
        }

        public static float GetSelectedMaxValue(this RangeSlider slider)
        {
            if (slider?.Values is null || slider.Values.Count is 0)
            {
                return 0;
            }

            return slider.Values.Select((x) => (float)x).Max();
        }
    }
}
