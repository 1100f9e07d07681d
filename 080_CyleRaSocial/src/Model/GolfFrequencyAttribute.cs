/*
 * Presents a profile attribute's string Value as a nullable GolfFrequency enum, stored as the text
 * of its integer.
 */
using System.Runtime.Serialization;
using System.Globalization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class GolfFrequencyAttribute : ProfileAttribute
    {
        public const string Key = nameof(GolfFrequency);
        
        [IgnoreDataMember]
        public GolfFrequency? GolfFrequency
        {
            get
            {
                int parsedValue;
                // Any integer that parses is cast to the enum without checking that it names a
                // defined member; empty or non-numeric text gives null.
                return !string.IsNullOrEmpty(this.Value) && 
                        int.TryParse(this.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedValue) ? 
                        (GolfFrequency?)parsedValue: 
                        default(GolfFrequency?);
            }
            set
            {
                // The enum is written as its integer text, for example a member with value 2 is
                // stored as "2".
                this.Value = ((int?)value)?.ToString();
            }
        }        
    }
}
