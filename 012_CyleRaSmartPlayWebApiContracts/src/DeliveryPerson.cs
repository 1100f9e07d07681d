/*
 * Pairs an integer employee id with a display name.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class DeliveryPerson
    {
        public int EmployeeId { get; set; }

        public string Name { get; set; }
    }
}
