/*
 * Declares one callback that receives a number of players as an int.
 */
namespace CyleRa.Checkout.Droid.ReservationHistory
{
    public interface IModifyReservationListener
    {
        void OnModifyReservation(int numOfPlayers);
    }
}
