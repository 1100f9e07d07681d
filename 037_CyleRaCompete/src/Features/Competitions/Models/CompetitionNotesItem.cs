/*
 * View item for free-text notes, with a title and the UpdateData callback required by
 * UpdateDataItem.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionNotesItem : ViewItem, UpdateDataItem
    {
        public string TitleLabel { get; set; }

        public string Notes { get; set; }

        public Action UpdateData { get; set; }
    }
}
