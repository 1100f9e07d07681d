/*
 * Lets an implementer handle a back action and return a bool result.
 */
namespace CyleRa.CoursePlay.Droid {
    public interface IOnBackListener
    {
        bool OnBack();
    }
}
