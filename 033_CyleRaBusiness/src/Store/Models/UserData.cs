/*
 * Buyer contact details that the store services copy into invoice and purchase requests.
 */
namespace CyleRa.Business.Store.Models
{
    public class UserData
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }

        public bool IsGuest { get; set; }
    }
}
