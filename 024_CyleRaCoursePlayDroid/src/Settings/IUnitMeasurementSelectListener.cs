/*
 * Supplies the unit measurements to choose from and receives the selected one.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Droid.Settings
{
    public interface IUnitMeasurementSelectListener
    {
        IList<UnitMeasurement> GetUnits();

        void OnUnitSelected(UnitMeasurement unit);
    }
}
