/*
 * Check-in states with explicit values 0, 1 and 2.
 */
namespace Cylera.Smart.Play.ViewModels.CheckIn.Data
{
    public enum CheckInStatus
    {
        CheckIn = 0,
        Confirm = 1,
        Status = 2,
    }
}
