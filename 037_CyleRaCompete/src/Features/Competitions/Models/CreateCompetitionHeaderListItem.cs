/*
 * Create-competition item that holds only a section title.
 */
namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CreateCompetitionHeaderListItem : CompetitionItemBase
    {
        public string Title { get; set; }
    }
}
