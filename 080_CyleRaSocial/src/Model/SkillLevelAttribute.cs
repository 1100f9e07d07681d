/*
 * Presents a profile attribute's string Value as a nullable SkillLevel enum, stored as the text of
 * its integer.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class SkillLevelAttribute : ProfileAttribute
    {
        public const string Key = nameof(SkillLevel);
        
        [IgnoreDataMember]
        public SkillLevel? SkillLevel
        {
            get
            {
                int backingValue = 0;
                // Unlike the sibling attributes, this uses int.TryParse with its default style and
                // no culture argument; empty or non-numeric text gives null.
                bool hasBackingValue = !string.IsNullOrEmpty(this.Value) && int.TryParse(this.Value, out backingValue);
                return hasBackingValue? (SkillLevel?)backingValue : default(SkillLevel?);
            }
            set
            {
                // The enum is written as its integer text; null stores null.
                this.Value = ((int?) value)?.ToString();
            }
        }
    }
}
