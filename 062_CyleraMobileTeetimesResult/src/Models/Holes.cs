namespace Cylera.Mobile.TeetimesResult.Models
{
	/// <summary>
	/// Holes.
	/// </summary>
	public enum Holes
	{
		/// <summary>
		/// Any number of holes.
		/// </summary>
		Any,
		/// <summary>
		/// Filter by 9 holes.
		/// </summary>
		Nine,
		/// <summary>
		/// Filter by 18 holes.
		/// </summary>
		Eighteen,
		None = Any,
		All = Any,
		FacilityDefaultHoles = Any,
		One = Nine,
		H9 = Nine,
		NineHoles = Nine,
		Two = Eighteen,
		H18 = Eighteen,
		Holes18 = Eighteen,
		EighteenHoles = Eighteen
	}
}
