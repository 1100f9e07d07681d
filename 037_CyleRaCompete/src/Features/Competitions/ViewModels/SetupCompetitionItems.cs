using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// A card of the setup screen holding its setting rows.
    /// </summary>
    public class CompSetupCardGroupItem : ViewItem
    {
        public List<ViewItem> CompSetupItems { get; set; } = new List<ViewItem>();
    }

    /// <summary>
    /// The course card, drawn over the course's image.
    /// </summary>
    public class CompSetupCardGroupWithImageItem : CompSetupCardGroupItem
    {
        public string BackgroundImageUrl { get; set; }
    }

    public class CompSetupCourseItem : ViewItem<GolfCourse>
    {
        public string NameText => Data?.CourseName ?? "Select Course";

        public string AddressText => Data?.GetFormattedAddress() ?? "Tap to choose where the competition is played";
    }

    public class CompSetupPrivacyItem : ViewItem<CompetitionVisibility>
    {
        public string TitleText { get; set; }

        public IList<CompetitionVisibility> Options { get; set; }
    }

    public class CompSetupNameItem : ViewItem<string>
    {
        public string TitleText { get; set; }

        public string PlaceholderText { get; set; }
    }

    public class CompSetupRulesItem : ViewItem<string>
    {
        public string TitleText { get; set; }

        public string PlaceholderText { get; set; }
    }

    /// <summary>
    /// A date row: Data is the local date and time shown.
    /// </summary>
    public abstract class CompSetupDateItem : ViewItem<DateTime>
    {
        public string TitleText { get; set; }

        public string DateSelectedFormatted => string.Format("{0:ddd, MMM d}", Data);

        public string TimeSelectedFormatted => string.Format("{0:h:mm tt}", Data);

        public Action SelectDateAction { get; set; }

        public Action SelectTimeAction { get; set; }
    }

    public class CompSetupStartDateItem : CompSetupDateItem
    {
    }

    public class CompSetupEndDateItem : CompSetupDateItem
    {
    }

    /// <summary>
    /// What a date or time picker starts from: Data is the local date and time, Min the earliest
    /// allowed; the picked value goes to DateTimeChangedAction.
    /// </summary>
    public class CompSetupSelectDateTimeItem : ViewItem<DateTime>
    {
        public DateTime? Min { get; set; }

        public Action<DateTime> DateTimeChangedAction { get; set; }
    }

    public class CompSetupGolfersItem : ViewItem<short>
    {
        public string TitleText { get; set; }

        public string DataText => Data > 0 ? Data.ToString() : string.Empty;

        public string PlaceHolderText => $"{CompetitionDefaults.MinimumGolferCapacity} - {CompetitionDefaults.MaximumGolferCapacity}";
    }

    public class CompSetupCompFormatItem : ViewItem<GameFormat>
    {
        public string TitleText { get; set; }

        public string CompetitionFormatText => Data.GetName();
    }

    /// <summary>
    /// Data tells whether handicaps count; HandicapPercent is the allowance.
    /// </summary>
    public class CompSetupHandicapItem : ViewItem<bool>
    {
        public string TitleText { get; set; }

        public int HandicapPercent { get; set; }

        public string HandicapPercentText => $"{HandicapPercent}%";

        public Action<int> UpdateHandicapPercentAction { get; set; }
    }

    public class CompSetupInviteItem : ViewItem<bool>
    {
        public string TitleText { get; set; }
    }

    /// <summary>
    /// Data tells whether the competition takes an entry fee; the amount is EntryFeeValue.
    /// </summary>
    public class CompSetupEntryFeeItem : ViewItem<bool>
    {
        public string TitleLabel { get; set; }

        public string CurrencySymbol { get; set; } = "$";

        public CompSetupEntryFeeValue EntryFeeValue { get; set; } = new CompSetupEntryFeeValue();

        public Action<float> UpdateEntryFee { get; set; }
    }

    public class CompSetupEntryFeeValue
    {
        public float FloatValue { get; set; }

        public string StringValue { get; set; }
    }

    public class CompSetupPayoutItem : ViewItem<PaymentType>
    {
        public string TitleText { get; set; }

        public string ValueText => Data.GetName();
    }

    public class CompSetupAdvancedSettingsItem : ViewItem
    {
        public string TitleText { get; set; }

        public string DetailText { get; set; }
    }
}
