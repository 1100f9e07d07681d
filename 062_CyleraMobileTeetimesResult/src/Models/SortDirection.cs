/*
 * Two-value sort direction whose values are implicit: Asc is 0 and Desc is 1.
 */
namespace Cylera.Mobile.TeetimesResult.Models
{
	public enum SortDirection
	{
		Asc,
		Desc
	}
}
