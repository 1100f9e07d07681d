using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.Views;

namespace CyleRa.CoursePlay.Module.View
{
    /// <summary>
    /// Fills the course summary of the course detail screen: par of the golfer's scorecard, number
    /// of holes, and yardage, slope and rating of the course's first tee for the golfer's gender.
    /// </summary>
    public static class CourseInformationItemViewUtil
    {
        public static void SetUi(ICourseInformationItemView view, string courseId, IMinimalCourseInformation information,
            IList<TeeDetail> teeDetails, ScorecardResponse scorecard, ScoringGender gender)
        {
            var isMale = gender == ScoringGender.Male;
            view.Name = information.Name;
            view.ParLabel = RoundSetupResource.ParLabel;
            view.HolesLabel = RoundSetupResource.HolesLabel;
            view.YardageLabel = RoundSetupResource.YardageLabel;
            view.SlopeLabel = RoundSetupResource.SlopeLabel;
            view.RatingLabel = RoundSetupResource.RatingLabel;

            var card = (isMale ? scorecard?.MaleScorecard : scorecard?.FemaleScorecard)?.FirstOrDefault();
            view.ParValue = card?.Pars == null || card.Pars.Count == 0 ? string.Empty : card.Pars.Sum().ToString(CultureInfo.CurrentCulture);
            view.HolesValue = information.HoleCount.ToString(CultureInfo.CurrentCulture);

            var tee = teeDetails?.FirstOrDefault();
            view.YardageValue = tee == null ? string.Empty : tee.YardageTotal.ToString(CultureInfo.CurrentCulture);
            view.SlopeValue = tee == null ? string.Empty : (isMale ? tee.SlopeMen : tee.SlopeWomen).ToString(CultureInfo.CurrentCulture);
            view.RatingValue = tee == null ? string.Empty : (isMale ? tee.RatingMen : tee.RatingWomen).ToString("0.0", CultureInfo.CurrentCulture);
        }
    }
}
