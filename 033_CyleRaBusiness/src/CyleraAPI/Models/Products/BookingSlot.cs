/*
 * Plain data holder pairing a booking slot's name with both its integer slot and its string slot
 * number.
 */
namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class BookingSlot
    {
        public string Name
        {
            get;
            set;
        }

        public int Slot
        {
            get;
            set;
        }

        public string SlotNumber
        {
            get;
            set;
        }
    }
}
