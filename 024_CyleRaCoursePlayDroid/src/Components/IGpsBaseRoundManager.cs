namespace CyleRa.CoursePlay.Droid.Components
{
    /// <summary>
    /// Marks the screen that runs a GPS round (the round fragment).
    /// </summary>
    public interface IGpsBaseRoundManager
    {
    }
}
