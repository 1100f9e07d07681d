/*
 * Create-competition header item with title, subtitle, description, background image URL and a
 * back action.
 */
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CreateCompetitionHeaderItem : CompetitionItemBase
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Description { get; set; }
        public string BackgroundImageUrl { get; set; }
        public Action BackAction { get; set; }
    }
}
