/*
 * Declares an event that reports a selected adapter position as an integer.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid
{
    public interface IAdapterPositionSelect
    {
        event EventHandler<IntEventArgs> AdapterPositionSelectEvent;
    }
}
