using System;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Droid.Common.Scorecard
{
    /// <summary>
    /// The golfer shown in an edit row: its names, email and gender, with the actions the row's
    /// Save (first name, last name, email, gender) and Cancel buttons run.
    /// </summary>
    public class EditGolferItem
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public Gender Gender { get; set; }

        public Action<string, string, string, Gender> UpdateGolferAction { get; set; }
        public Action CancelAction { get; set; }
    }
}
