namespace CyleRa.CoursePlay
{
	/// <summary>
	/// The numeric values come from the order, so reordering changes stored values.
	/// </summary>
	public enum UnitMeasurement
	{
		Meters,
		Yards,
		// The names the app configuration uses.
		METERS = Meters,
		YARDS = Yards
	}
}
