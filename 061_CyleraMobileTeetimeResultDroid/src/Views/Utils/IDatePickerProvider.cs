/*
 * Supplies a date picker's initial date and range and receives the chosen date.
 */
using System;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Utils
{
    public interface IDatePickerProvider
    {
        DateTime InitDatetime { get; }
        int YearsInAdvance { get; }
        void OnDateSelected(DateTime date);

    }
}
