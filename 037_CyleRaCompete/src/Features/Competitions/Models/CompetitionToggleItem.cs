/*
 * View item for an on/off setting with a title, a description and a callback that receives the new
 * state.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionToggleItem : ViewItem
    {
        public string TitleLabel { get; set; }
        public string DescriptionLabel { get; set; }
        public bool Active { get; set; }
        public Action<bool> ModifiedAction { get; set; }
    }
}
