/*
 * Write-only course-facts view; each metric has separate label and value setters.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface ICourseInformationItemView {
        string Name { set; }

        string ParLabel { set; }
        string HolesLabel { set; }
        string YardageLabel { set; }

        string SlopeLabel { set; }
        string RatingLabel { set; }


        /// <summary>
        /// Values are strings, so any number formatting happens before assignment.
        /// </summary>
        string ParValue { set; }
        string HolesValue { set; }
        string YardageValue { set; }
        string SlopeValue { set; }
        string RatingValue { set; }
    }
}
