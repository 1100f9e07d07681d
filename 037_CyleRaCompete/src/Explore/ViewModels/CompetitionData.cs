/*
 * Plain data for one competition in the explore view; apart from Id, every field, even Dates and
 * EntryFee, is held as text.
 */
namespace CyleRa.Compete.Explore.ViewModels
{
    public class CompetitionData
    {
        public long Id { get; set; }
        public string CourseName { get; set; }
        public string CourseAddress { get; set; }
        public string CourseImageUrl { get; set; }
        public string Dates { get; set; }
        public string Description { get; set; }
        public string Friends { get; set; }
        public string EntryFee { get; set; }
        public string Link { get; set; }
    }
}
