using System;
using CyleRa.Compete.Droid.Features.Competitions.Create;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// The date picker under the name the competition detail screens use (and that names the
    /// picker's tag); DatePickerXFragment shows it.
    /// </summary>
    public class DatePickerFragment : DatePickerXFragment
    {
        public DatePickerFragment()
        {
        }

        public DatePickerFragment(Action<DateTime> onDateSelected, DateTime date, DateTime? minDate)
            : base(onDateSelected, date, minDate)
        {
        }
    }
}
