using CyleRa.Compete.Services.DataContainer.Interfaces;

namespace CyleRa.Compete.CoursePlay.Services
{
    /// <summary>
    /// The watch's course play data (course, tees), kept by text key between its screens.
    /// </summary>
    public interface ICoursePlayDataContainer : IDataContainer<string>
    {
    }
}
