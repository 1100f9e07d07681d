/*
 * Write-only list-item view: main text, two sub-texts and a favorite flag.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface ICourseSelectItemView {

        string MainText { set; }
        string SubTextBottom { set; }
        string SubTextEnd { set; }
        bool IsFavorite { set; }

    }
}
