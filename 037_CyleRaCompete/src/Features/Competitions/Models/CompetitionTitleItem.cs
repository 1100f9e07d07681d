/*
 * View item for an editable title, with the UpdateData callback that UpdateDataItem requires.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionTitleItem : ViewItem, UpdateDataItem
    {
        public string TitleLabel { get; set; }
        public string Title { get; set; }
        public Action UpdateData { get; set; }

    }
}
