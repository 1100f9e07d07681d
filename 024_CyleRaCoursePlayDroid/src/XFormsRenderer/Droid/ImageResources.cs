using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.XForm;

namespace XFormsRenderer.Droid
{
    /// <summary>
    /// Maps the shared image enum to Android drawable ids.
    /// </summary>
    public static class ImageResources
    {
        public static int GetResource(XFormImages res)
        {
            switch (res)
            {
                case XFormImages.GPS_PlayerPin:
                    return Resource.Drawable.ic_gps_person_placeholder;

                case XFormImages.GPS_GrossLabel:
                    return Resource.Drawable.ic_gps_gross_label;

                case XFormImages.GPS_NetLabel:
                    return Resource.Drawable.ic_gps_net_label;

                case XFormImages.Score_Eagle:
                    return Resource.Drawable.ic_score_eagle;

                case XFormImages.Score_Birdie:
                    return Resource.Drawable.ic_score_birdie;

                case XFormImages.Score_Bogey:
                    return Resource.Drawable.ic_score_bogey;

                case XFormImages.Score_DoubleBogeyUp:
                    return Resource.Drawable.ic_score_double_b;

                case XFormImages.Score_Blank:
                    return Resource.Drawable.ic_score_blank;

                case XFormImages.ScoreCard_Color:
                    return Resource.Drawable.ic_scorecard_color;

            }
            // Any value without a case, including ones added later, falls back to the bogey icon
            // instead of failing.
            return Resource.Drawable.ic_score_bogey;
        }
    }
}
