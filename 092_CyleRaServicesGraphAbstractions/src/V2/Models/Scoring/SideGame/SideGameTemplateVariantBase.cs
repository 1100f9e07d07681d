/*
 * Abstract contract for one variant of a side game template. It links to the template, names and
 * describes the variant, and restricts it by course hole count and hole type bit masks, a game
 * format, an enabled flag and a display order. Only SideGameTemplateVariantSummary is registered
 * as a known subtype.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    [KnownType(typeof(SideGameTemplateVariantSummary))]
    public abstract class SideGameTemplateVariantBase
    {
        [DataMember]
        public int SideGameTemplateVariantId { get; set; }

        [DataMember]
        public int SideGameTemplateId { get; set; }
        
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public CourseHoleCountBitMask CourseHoleCountBitMask { get; set; }

        [DataMember]
        public GolfCourseHoleType CourseHoleTypeBitMask { get; set; }

        [DataMember]
        public GameFormat GameFormatId { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public int DisplayOrder { get; set; }
    }
}
