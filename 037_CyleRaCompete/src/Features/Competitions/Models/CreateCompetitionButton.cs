/*
 * Create-competition item holding a button's text and its click action.
 */
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CreateCompetitionButton : CompetitionItemBase
    {
        public string Text { get; set; }
        public Action ButtonAction { get; set; }
    }
}
