/*
 * Enumerates facility tag categories, each with an explicit integer value starting at zero.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public enum FacilityTags
    {
        Private = 0,
        PCI = 1,
        PmpT1 = 2,
        PmpT2 = 3
    }
}
