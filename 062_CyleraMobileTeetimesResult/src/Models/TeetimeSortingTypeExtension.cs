/*
 * Extension methods that turn sort and hole criteria into values used elsewhere. GetValue maps
 * each group of TeetimeSortingType aliases to a field path, and GetStringValue maps the same
 * groups to a short label. GetSortDirection chooses descending only for rating sorts. Both
 * switches list identical groups, so a member added to one needs matching handling in the other.
 * Any member that is not listed falls back to distance in both.
 */
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimesResult.Models
{    
	public static class TeetimeSortingTypeExtension
	{
		/// <summary>
		/// Several aliases share one field path; for example, Nearest and ByDistance both give
		/// "Facilities.Distance".
		/// </summary>
		public static string GetValue(this TeetimeSortingType criteria)
		{
			switch (criteria) {
			case TeetimeSortingType.ByName:
			case TeetimeSortingType.Name:
			case TeetimeSortingType.TitleAscending:
			case TeetimeSortingType.Alphabetical:
			case TeetimeSortingType.Facility_alphabetic:
			case TeetimeSortingType.FacilityName:
				return "Facilities.Name";
			case TeetimeSortingType.ByTime:
			case TeetimeSortingType.Time:
			case TeetimeSortingType.StartTime:
			case TeetimeSortingType.Teetime:
			case TeetimeSortingType.TeetimeDate:
			case TeetimeSortingType.Date:
				return "Date.MinDate";
			case TeetimeSortingType.ByDistance:
			case TeetimeSortingType.Distance:
			case TeetimeSortingType.DistanceAsc:
			case TeetimeSortingType.Nearest:
			case TeetimeSortingType.Location:
			case TeetimeSortingType.FacilityDistance:
				return "Facilities.Distance";
			case TeetimeSortingType.ByPrice:
			case TeetimeSortingType.Price:
			case TeetimeSortingType.Cost:
			case TeetimeSortingType.MinPrice:
				return "GreensFees.MinPrice";
			case TeetimeSortingType.ByRating:
			case TeetimeSortingType.Rating:
			case TeetimeSortingType.FacilityRating:
				return "Facilities.Rating";
			// Popularity-style sorts, including Relevance and Facility, order by the facility
			// weight field.
			case TeetimeSortingType.ByPopularity:
			case TeetimeSortingType.Popularity:
			case TeetimeSortingType.BestSellers:
			case TeetimeSortingType.BestDeals:
			case TeetimeSortingType.Relevance:
			case TeetimeSortingType.Facility:
				return "Facilities.Weight";
				
			// Unlisted members sort by distance, the same result as the distance group.
			default:
				return "Facilities.Distance";
			}
		}

		/// <summary>
		/// Gives a display label using the same grouping as GetValue, so name sorts show "A-Z" and
		/// popularity sorts show "Best".
		/// </summary>
		public static string GetStringValue(this TeetimeSortingType criteria)
		{
			switch (criteria) {
			case TeetimeSortingType.ByName:
			case TeetimeSortingType.Name:
			case TeetimeSortingType.TitleAscending:
			case TeetimeSortingType.Alphabetical:
			case TeetimeSortingType.Facility_alphabetic:
			case TeetimeSortingType.FacilityName:
				return "A-Z";
			case TeetimeSortingType.ByTime:
			case TeetimeSortingType.Time:
			case TeetimeSortingType.StartTime:
			case TeetimeSortingType.Teetime:
			case TeetimeSortingType.TeetimeDate:
			case TeetimeSortingType.Date:
				return "Time";
			case TeetimeSortingType.ByDistance:
			case TeetimeSortingType.Distance:
			case TeetimeSortingType.DistanceAsc:
			case TeetimeSortingType.Nearest:
			case TeetimeSortingType.Location:
			case TeetimeSortingType.FacilityDistance:
				return "Distance";
			case TeetimeSortingType.ByPrice:
			case TeetimeSortingType.Price:
			case TeetimeSortingType.Cost:
			case TeetimeSortingType.MinPrice:
				return "Price";
			case TeetimeSortingType.ByRating:
			case TeetimeSortingType.Rating:
			case TeetimeSortingType.FacilityRating:
				return "Rating";
			case TeetimeSortingType.ByPopularity:
			case TeetimeSortingType.Popularity:
			case TeetimeSortingType.BestSellers:
			case TeetimeSortingType.BestDeals:
			case TeetimeSortingType.Relevance:
			case TeetimeSortingType.Facility:
				return "Best";
			default:
				return "Distance";
			}
		}		
		
		/// <summary>
		/// Any value other than Nine or Eighteen gives the generic "Holes" label.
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
		/// Rating sorts run descending so higher ratings come first, while every other criterion,
		/// including price and distance, is ascending.
		/// </summary>
		public static SortDirection GetSortDirection(this TeetimeSortingType criteria)
		{
			TeetimeSortingType v = criteria;
			SortDirection ascOrDesc;
			switch (v)
			{
				case TeetimeSortingType.Rating:
				case TeetimeSortingType.FacilityRating:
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
