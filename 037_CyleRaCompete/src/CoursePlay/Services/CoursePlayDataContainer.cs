/*
 * A course-play data container that passes its data policy straight to the base data container
 * service and adds no behavior of its own.
 */
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.DataContainer.Services;

namespace CyleRa.Compete.CoursePlay.Services
{
    public class CoursePlayDataContainer : DataContainerService, ICoursePlayDataContainer
    {
        public CoursePlayDataContainer(DataPolicy dataPolicy) : base(dataPolicy) { }
    }
}
