/*
 * Callbacks a course search screen answers: no results, refreshed results, or a chosen CourseItem,
 * plus base and progress view behaviour.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface ICourseSearchViewManager : IBaseViewManager, IProgressViewManager
    {
        void OnCourseSearchResultsEmpty();
        void OnCourseSearchResultsUpdated();
        void OnCourseSearchItemSelected(CourseItem item);
    }
}
