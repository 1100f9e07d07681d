using System;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    /// <summary>
    /// The round's competition could not be had from the phone.
    /// </summary>
    public class CompetitionNotFoundException : Exception
    {
    }
}
