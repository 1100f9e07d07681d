/*
 * Carries a self-reported handicap as a decimal, marked Required for validation.
 */
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V1.Requests.Customer
{
    public class SetSelfReportedHandicapRequest
    {
        [Required]
        public decimal Handicap { get; set; }
    }
}
