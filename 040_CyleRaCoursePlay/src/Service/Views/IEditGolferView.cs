/*
 * Write-only view of edit-golfer labels, hints and gender option texts; it takes no entered
 * values.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface IEditGolferView {
        string InformationHeaderText { set; }
        string GenderHeaderText { set; }
        string HandicapHeaderText { set; }
        string NameHint { set; }
        string EmailHint { set; }
        string MaleOptionText { set; }
        string FemaleOptionText { set; }
    }
}
