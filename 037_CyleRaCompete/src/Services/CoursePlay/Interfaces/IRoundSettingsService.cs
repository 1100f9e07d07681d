/*
 * Holds round settings in a property, loaded and saved asynchronously, with an event announcing
 * when they change.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface IRoundSettingsService
    {
        event EventHandler RoundSettingsChanged;

        RoundSettings RoundSettings { get; }

        Task LoadRoundSettings();
        Task SaveRoundSettings();
    }
}
