/*
 * Presents a profile attribute's string Value as a nullable PlayStyle, stored as the decimal text
 * of its flag bits.
 */
using System.Runtime.Serialization;
using System.Globalization;

namespace Cylera.Social.Model {
    [DataContract]
    public class PlayStyleAttribute : ProfileAttribute
    {
        public const string Key = nameof(PlayStyle);
        
        [IgnoreDataMember]
        public PlayStyle? PlayStyle
        {
            get
            {
                ulong parsedValue;
                // Parsing goes through the PlayStyle constructor, so undefined bits in the stored
                // number are masked away; empty or unparsable text gives null.
                return !string.IsNullOrEmpty(this.Value) && 
                        ulong.TryParse(this.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedValue) ? 
                        new PlayStyle(parsedValue) : default(PlayStyle?);
            }
            set
            {
                // The flags are written as a number, for example Competitive and Drinks are 1 + 8,
                // stored as "9"; null stores null.
                PlayStyle.Option? backingValue = value?.Value;
                ulong? value_ = (ulong?)backingValue;
                this.Value = value_?.ToString();
            }
        }
    }
}
