/*
 * Holds a new user's names, optional gender and handicap text, and parses that text into a number
 * each time Handicap is read.
 */
using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    public class NewAccountUserData : NewAccountData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Gender? Gender { get; set; }
        public string HandicapValue { get; set; }
        /// <summary>
        /// Unparsable or null text gives -1, e.g. "abc" gives -1 and "12.5" gives 12.5; TryParse
        /// reads the text using the current culture.
        /// </summary>
        public float Handicap => float.TryParse(HandicapValue, out float h) ? h : -1;
    }
}
