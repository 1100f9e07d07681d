/*
 * Provides the tee details to choose from and the current choice, and receives the newly selected
 * tee.
 */
using CyleRa.CoursePlay.CourseSearch.Model;
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public interface ITeeBoxSelectListener
    {

        IList<TeeDetail> TeeDetails { get; }

        TeeDetail SelectedTeeBox { get; }

        void OnTeeBoxSelect(TeeDetail teeDetail);
    }
}
