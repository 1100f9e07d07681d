/*
 * Maps each XFormImages value to an Android drawable resource id, which VectorImageRenderer uses
 * to set its image. Score values map to the eagle, birdie, bogey, double-bogey and blank score
 * drawables. Any value without a case falls back to the bogey drawable, so the lookup always
 * returns an id.
 */
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.XForm;

namespace XFormsRenderer.Droid
{
    public static class ImageResources
    {
        public static int GetResource(XFormImages res)
        {
            switch (res)
            {
                case XFormImages.IcGpsPersonPlaceholder:
                    return Resource.Drawable.ic_gps_person_placeholder;

                case XFormImages.IcGross:
                    return Resource.Drawable.ic_gps_gross_label;

                case XFormImages.IcNet:
                    return Resource.Drawable.ic_gps_net_label;

                case XFormImages.IcScoreDoubleCircle:
                    return Resource.Drawable.ic_score_eagle;

                case XFormImages.IcScoreSimpleCircle:
                    return Resource.Drawable.ic_score_birdie;

                case XFormImages.IcScoreSimpleSquare:
                    return Resource.Drawable.ic_score_bogey;

                case XFormImages.IcScoreDoubleSquare:
                    return Resource.Drawable.ic_score_double_b;

                case XFormImages.IcScoreBlank:
                    return Resource.Drawable.ic_score_blank;

                case XFormImages.IcScorecard:
                    return Resource.Drawable.ic_scorecard_color;

            }
            // Fallback for values without a case.
            return Resource.Drawable.ic_score_bogey;
        }
    }
}
