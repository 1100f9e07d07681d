/*
 * Presents the string Value of a profile attribute as a nullable float average score, parsed with
 * the invariant culture on read and written back as text.
 */
using System.Runtime.Serialization;
using System.Globalization;

namespace Cylera.Social.Model
{
     [DataContract]
    public class AverageScoreAttribute : ProfileAttribute
    {
        public const string Key = nameof(AverageScore);

        [IgnoreDataMember]
        public float? AverageScore 
        {
            get
            {
                // The getter returns null when Value is empty or does not parse, so "abc" gives
                // null and "71.5" gives 71.5.
                float parsedValue;
                return !string.IsNullOrEmpty(this.Value) && 
                        float.TryParse(this.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedValue) ? 
                        parsedValue : 
                        default(float?);
            }
            set
            {
                // The value passes through int? first, so any fraction is dropped: 72.9 is stored
                // as "72", and null stores null.
                this.Value = ((float?)(int?)value)?.ToString();
            }
        }
    }
}
