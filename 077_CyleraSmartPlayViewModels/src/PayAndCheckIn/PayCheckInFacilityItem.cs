/*
 * Holds a facility's name, address and image path as plain strings for one pay and check-in entry.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInFacilityItem : IPayCheckInItem
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string ImagePath { get; set; }
    }
}
