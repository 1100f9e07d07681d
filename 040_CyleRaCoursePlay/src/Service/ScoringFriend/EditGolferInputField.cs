/*
 * Identifies which golfer input field failed validation, or none.
 */
namespace CyleRa.CoursePlay.Service.ScoringFriend {
    public enum EditGolferInputField {
        None = 0,
        Name = 1,
        Email = 2,
    }
}
