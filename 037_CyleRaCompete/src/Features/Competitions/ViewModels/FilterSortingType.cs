/*
 * Sort orders for competition filters; Distance is 0 and the default.
 */
namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public enum FilterSortingType
    {
        Distance,
        Price,
        Alpha,
        Soonest
    }
}
