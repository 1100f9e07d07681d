/*
 * Player details attached to a scorecard: names, photo, email, and the customer model's gender and
 * customer type.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class PlayerProfile
    {
        public string Name { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string PhotoUri { get; set; }

        public string Email { get; set; }

        public Gender Gender { get; set; }

        public CustomerType CustomerType { get; set; }
    }
}
