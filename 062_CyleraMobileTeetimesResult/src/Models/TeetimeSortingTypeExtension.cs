using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.Models
{    
	public static class TeetimeSortingTypeExtension
	{
		/// <summary>
		/// Query sort key; unknown values fall back to the distance key, the same as ByDistance.
		/// </summary>
		public static string GetValue(this TeetimeSortingType criteria)
		{
			switch (criteria) {
			case TeetimeSortingType.ByName:
				return "Facilities.Name";
			case TeetimeSortingType.ByTime:
				return "Date.MinDate";
			case TeetimeSortingType.ByDistance:
				return "Facilities.Distance";
			case TeetimeSortingType.ByPrice:
				return "GreensFees.MinPrice";
			case TeetimeSortingType.ByRating:
				return "Facilities.Rating";
			case TeetimeSortingType.ByPopularity:
				return "Facilities.Weight";
				
			default:
				return "Facilities.Distance";
			}
		}

		/// <summary>
		/// Display label; unknown values fall back to the distance label, matching GetValue.
		/// </summary>
		public static string GetStringValue(this TeetimeSortingType criteria)
		{
			switch (criteria) {
			case TeetimeSortingType.ByName:
				return "A-Z";
			case TeetimeSortingType.ByTime:
				return "Time";
			case TeetimeSortingType.ByDistance:
				return "Distance";
			case TeetimeSortingType.ByPrice:
				return "Price";
			case TeetimeSortingType.ByRating:
				return "Rating";
			case TeetimeSortingType.ByPopularity:
				return "Best";
			default:
				return "Distance";
			}
		}		
		
		/// <summary>
		/// Any value other than Nine or Eighteen gets the generic label.
		/// </summary>
		public static string GetStringValue(this Holes criteria)
		{
			switch (criteria) {
			case Holes.Nine:
				return "9 HOLES";
			case Holes.Eighteen:
				return "18 HOLES";

			default:
				return "Holes";
			}
		}

		/// <summary>
		/// Only rating sorts descending, so the highest rated come first; every other type,
		/// including unknown ones, sorts ascending.
		/// </summary>
		public static SortDirection GetSortDirection(this TeetimeSortingType criteria)
		{
			TeetimeSortingType v = criteria;
			SortDirection ascOrDesc;
			switch (v)
			{
				case TeetimeSortingType.ByRating: 
				ascOrDesc = SortDirection.Desc;
				break;

				default:
				ascOrDesc = SortDirection.Asc;
				break;
			}

			return ascOrDesc;
		}		
	}
}
