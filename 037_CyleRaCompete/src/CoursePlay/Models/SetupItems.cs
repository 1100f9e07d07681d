/*
 * Models for setting up a round. CourseItem copies a golf course, and optionally its search
 * distance, into display fields. RoundConfigFactory builds RoundConfiguration instances: a fully
 * editable default, a competition variant that locks fields to the competition's course, format
 * and handicap rules, and a group-scoring variant. The Setup*Item classes each wrap one setup
 * choice and format it for the setup screen. RoundType gives hole counts, with aliases used by the
 * stats pages.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using System;
using System.Linq;

namespace CyleRa.Compete.CoursePlay.Models
{
    /// <summary>
    /// Most fields are copied from the course once, in the constructor. AddressText is different:
    /// it reads Data every time it is called.
    /// </summary>
    public class CourseItem : ViewItem<GolfCourse>
    {
        public int CourseId { get; set; }

        public string Name { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }

        public int? HoleCount { get; set; }

        public Coordinate? Location { get; set; }

        public double? Distance { get; set; }

        /// <summary>
        /// A course id of 0 is taken to mean no id.
        /// </summary>
        public bool HasCourseId => CourseId != 0;

        /// <summary>
        /// Null when there is no search distance. Otherwise the value goes into the resource format
        /// string.
        /// </summary>
        public string DistanceText => Distance == null ? null : string.Format(TextResource.DistanceTextFormat, Distance.Value);

        public string AddressText => Data?.GetFormattedAddress();

        /// <summary>
        /// string.Join keeps empty parts. City " Austin " with no state gives "Austin, ", and
        /// neither value gives ", ".
        /// </summary>
        public string CityStateText
        {
            get
            {
                var cityText = (City ?? string.Empty).Trim();
                var stateText = (State ?? string.Empty).Trim();
                return string.Join(", ", cityText, stateText);
            }
        }

        /// <summary>
        /// Empty parts stay here too. With only a postal code of "73301", the result is ", ,
        /// 73301".
        /// </summary>
        public string CityStateZipText
        {
            get
            {
                var cityText = (City ?? string.Empty).Trim();
                var stateText = (State ?? string.Empty).Trim();
                var zipText = (PostalCode ?? string.Empty).Trim();
                return string.Join(", ", cityText, stateText, zipText);
            }
        }

        /// <summary>
        /// Rejects a null course. Location is never null: a course without coordinates gets a
        /// coordinate built from (0, 0).
        /// </summary>
        public CourseItem(GolfCourse golfCourse)
        {
            if (golfCourse == null)
            {
                throw new ArgumentNullException(nameof(golfCourse));
            }

            Data = golfCourse;

            CourseId = golfCourse.CourseId;
            Name = golfCourse.DisplayName;
            Location = Coordinate.Create(golfCourse.GeoCoordinate?.Lat ?? 0, golfCourse.GeoCoordinate?.Lon ?? 0);
            City = golfCourse?.Address?.Municipality;
            State = golfCourse?.Address?.StateProvince;
            PostalCode = golfCourse.Address?.PostalCode;
            Country = golfCourse.Address?.CountryCode;
            HoleCount = golfCourse.NumberOfHoles;
        }

        /// <summary>
        /// The chained constructor runs first, so a null result, or one whose Data is null, is
        /// rejected there with golfCourse as the parameter name. Distance is set after all course
        /// fields.
        /// </summary>
        public CourseItem(DistanceSortSearchResult<GolfCourse> distanceSearchResult) : this(distanceSearchResult?.Data)
        {
            if (distanceSearchResult == null)
            {
                throw new ArgumentNullException(nameof(distanceSearchResult));
            }

            Distance = distanceSearchResult.Distance;
        }
    }

    /// <summary>
    /// Back and Front share the underlying values of EighteenHoles and NineHoles. They are equal to
    /// them in comparisons and as dictionary keys, so RoundTypesMap[RoundType.Back] returns the
    /// eighteen-holes title.
    /// </summary>
    public enum RoundType
    {
        NineHoles = 1,
        EighteenHoles = 2,
        // The names the stats pages give them: page 0 (the 18-hole button) and page 1 (the 9-hole button).
        Back = EighteenHoles,
        Front = NineHoles,
    }

    public static class RoundConfigFactory
    {
        /// <summary>
        /// Each call returns a new, mutable instance. The defaults are 18 holes, starting hole 1,
        /// golf format, handicap off, and no course or tees selected. Every setting is editable,
        /// and only round type and game format are hidden.
        /// </summary>
        public static RoundConfiguration Create() => new RoundConfiguration()
        {
            SelectedCourseId = null,
            SelectedCourseEditable = true,
            SelectedCourseHidden = false,
            RoundType = RoundType.EighteenHoles,
            RoundTypeEditable = true,
            RoundTypeHidden = true,
            StartingHole = 1,
            StartingHoleEditable = true,
            StartingHoleHidden = false,
            SelectedMaleTees = null,
            SelectedFemaleTees = null,
            SelectedTeesEditable = true,
            SelectedTeesHidden = false,
            GameFormat = CyleRa.Services.Graph.Abstractions.V2.Models.Competition.GameFormat.golf,
            GameFormatEditable = true,
            GameFormatHidden = true,
            HandicapOn = false,
            HandicapOnEditable = true,
            HandicapOnHidden = false,
            GolfersEditable = true,
            GolfersHidden = false,
        };

        public static RoundConfiguration CreateForCompetition(Compete.Services.Competitions.Models.CompetitionMetadata competitionDetails)
        {
            // Throws ArgumentException, with the parameter name as its message, when the metadata
            // or its competition is missing.
            if (competitionDetails?.Competition == null)
            {
                throw new ArgumentException(nameof(competitionDetails));
            }

            var competition = competitionDetails.Competition;
            var golfCourse = competitionDetails?.GolfCourse;
            var selectedCourseId = golfCourse?.CourseId;
            // The course is locked only when the competition supplies one.
            var isCourseEditable = selectedCourseId == null;
            // A lifted comparison with null is false. So 18 holes gives EighteenHoles, while 9
            // holes, or no course or count, gives NineHoles.
            var roundType = golfCourse?.NumberOfHoles > 9 ? RoundType.EighteenHoles : RoundType.NineHoles;
            var gameFormat = competition.GameFormat;
            var isHandicapOn = competition.IsHandicapEnabled();
            var markers = competition.GetDefaultCourse()?.Markers;
            // Takes the first marker of each gender from the competition's default course. It then
            // finds the course tee whose name matches that marker, ignoring case. No match leaves
            // that selection null.
            var maleCourseMarker = markers?.GetMarkersByGender(Mobile.Models.Enumerations.Gender.Male)?.FirstOrDefault();
            var femaleCourseMarker = markers?.GetMarkersByGender(Mobile.Models.Enumerations.Gender.Female)?.FirstOrDefault();
            var maleTeesSelected = golfCourse?.TeeMarkers?.FirstOrDefault(x => string.Equals(x.Name, maleCourseMarker?.MarkerName, StringComparison.InvariantCultureIgnoreCase));
            var femaleTeesSelected = golfCourse?.TeeMarkers?.FirstOrDefault(x => string.Equals(x.Name, femaleCourseMarker?.MarkerName, StringComparison.InvariantCultureIgnoreCase));
            // Tees stay editable when the course is free, or when neither gender matched a tee.
            // For example, a fixed course with only a male match becomes read-only, and the female
            // tees stay null.
            var isSelectedTeesEditable = isCourseEditable || (maleTeesSelected == null && femaleTeesSelected == null);

            // Starting from Create means fields not set below keep their defaults, such as
            // starting hole 1, which stays editable and visible.
            var result = Create();
            result.SelectedCourseId = selectedCourseId;
            result.SelectedCourseEditable = isCourseEditable;
            result.RoundType = roundType;
            result.RoundTypeEditable = false;
            result.SelectedMaleTees = maleTeesSelected;
            result.SelectedFemaleTees = femaleTeesSelected;
            result.SelectedTeesEditable = isSelectedTeesEditable;
            result.GameFormat = gameFormat;
            result.GameFormatEditable = false;
            result.HandicapOn = isHandicapOn;
            result.HandicapOnEditable = false;
            result.GolfersEditable = false;
            result.GolfersHidden = true;

            return result;
        }

        /// <summary>
        /// Starts from the defaults and then fixes the course, starting hole, handicap and golfers,
        /// hiding the starting hole and golfers. Handicap stays off and the course unselected
        /// unless the caller sets them.
        /// </summary>
        public static RoundConfiguration CreateForGroupScoring()
        {
            var config = Create();
            config.SelectedCourseEditable = false;
            config.StartingHoleEditable = false;
            config.StartingHoleHidden = true;
            config.HandicapOnEditable = false;
            config.GolfersEditable = false;
            config.GolfersHidden = true;

            return config;
        }
    }

    /// <summary>
    /// The internal constructor means code in other assemblies gets instances from
    /// RoundConfigFactory. Each setting has a value plus a pair of Editable and Hidden flags.
    /// </summary>
    public class RoundConfiguration : Interfaces.IRoundConfiguration
    {
        internal RoundConfiguration()
        {
        }

        public int? SelectedCourseId { get; set; }

        public bool SelectedCourseEditable { get; set; }

        public bool SelectedCourseHidden { get; set; }

        public RoundType? RoundType { get; set; }

        public bool RoundTypeEditable { get; set; }

        public bool RoundTypeHidden { get; set; }

        public int? StartingHole { get; set; }

        public bool StartingHoleEditable { get; set; }

        public bool StartingHoleHidden { get; set; }

        public TeeMarker SelectedMaleTees { get; set; }

        public TeeMarker SelectedFemaleTees { get; set; }

        public bool SelectedTeesEditable { get; set; }

        public bool SelectedTeesHidden { get; set; }

        public CyleRa.Services.Graph.Abstractions.V2.Models.Competition.GameFormat? GameFormat { get; set; }

        public bool GameFormatEditable { get; set; }

        public bool GameFormatHidden { get; set; }

        public bool? HandicapOn { get; set; }

        public bool HandicapOnEditable { get; set; }

        public bool HandicapOnHidden { get; set; }

        public bool GolfersEditable { get; set; }

        public bool GolfersHidden { get; set; }
    }

    public class SetupCourseItem : ViewItem<CourseItem>
    {
        /// <summary>
        /// Shows the select-course prompt when no course is chosen. AddressText is null in that
        /// case.
        /// </summary>
        public string NameText => Data?.Name ?? TextResource.SelectCourse;

        public string AddressText => Data?.CityStateZipText;
    }

    public class SetupRoundTypeItem : ViewItem<RoundType>
    {
        public System.Collections.Generic.IList<RoundType> RoundTypesList { get; set; }

        public System.Collections.Generic.IDictionary<RoundType, string> RoundTypesMap { get; }

        /// <summary>
        /// Gives the picker position: 0 is eighteen holes and 1 is nine holes. The result is -1
        /// when the list is null or does not contain Data.
        /// </summary>
        public int SelectedRoundTypeIndex => RoundTypesList?.IndexOf(Data) ?? -1;

        /// <summary>
        /// The list indexer throws for an index outside the list. The dictionary indexer throws
        /// KeyNotFoundException for a type missing from RoundTypesMap, which is set only in the
        /// constructor even if RoundTypesList is replaced.
        /// </summary>
        public RoundType GetRoundTypeAtIndex(int index) => RoundTypesList[index];

        public string GetRoundTypeTitle(RoundType roundType) => RoundTypesMap[roundType];

        public SetupRoundTypeItem()
        {
            RoundTypesList = new System.Collections.Generic.List<RoundType>
            {
                RoundType.EighteenHoles,
                RoundType.NineHoles,
            };

            RoundTypesMap = new System.Collections.Generic.Dictionary<RoundType, string>
            {
                { RoundType.EighteenHoles, TextResource.EighteenHoles },
                { RoundType.NineHoles, TextResource.NineHoles },
            };
        }
    }

    public class SetupStartingHoleItem : ViewItem<int>
    {
        public string NameText => TextResource.StartingHole;

        /// <summary>
        /// Data is the hole number, placed into the hole format string.
        /// </summary>
        public string ValueText => string.Format(TextResource.HoleTextFormat, Data);
    }

    public class SetupTeeMarkerItem : ViewItem<TeeMarker>
    {
        public Mobile.Models.Enumerations.Gender Gender { get; set; }

        public string NameText => TextResource.SelectedTee;

        /// <summary>
        /// Shows the select-tees prompt when no tee is chosen. Otherwise it shows the name and
        /// yardage, such as "Blue (6,512 yds)", where the "N0" separator follows the current
        /// culture.
        /// </summary>
        public string ValueText => Data == null ? TextResource.SelectTees : SelectionText;

        public string TeeNameText => Data?.Name ?? string.Empty;

        public string YardageValueText => (Data?.GetTotalDistanceYards() ?? 0).ToString("N0");

        public string YardageTotalText => YardageValueText + " yds";

        public string SelectionText => TeeNameText + " (" + YardageTotalText + ")";
    }

    public class SetupScoringTypeItem : ViewItem<CyleRa.Services.Graph.Abstractions.V2.Models.Competition.GameFormat>
    {
        public string TitleText => TextResource.GameFormat;

        /// <summary>
        /// The format's display name comes from its GetName extension.
        /// </summary>
        public string ValueText => Data.GetName();
    }

    public class SetupHandicapScoringItem : ViewItem<bool>
    {
        public string TitleText => TextResource.Handicap;
        public string DescriptionText => TextResource.HandicapCopy;
        /// <summary>
        /// The empty-string fallback keeps a missing On/Off resource from producing null.
        /// </summary>
        public string ValueText => (Data ? TextResource.On : TextResource.Off) ?? string.Empty;
    }

    public class HandicapConfirmationItem : ViewItem
    {
        /// <summary>
        /// HandicapText formats the value through StringUtil, while ValueHtmlText puts the raw
        /// float into the HTML copy with default formatting.
        /// </summary>
        public float HandicapValue { get; set; }

        public string HandicapText => StringUtil.HandicapText(HandicapValue);

        public string ValueHtmlText => string.Format(TextResource.HandicapHtmlCopy, HandicapValue);

        public string DescriptionText { get; set; }
    }

    public class SetupAutoScoringItem : ViewItem<bool>
    {
        public string TitleText => TextResource.AutoScoring;

        public string DescriptionText => TextResource.AutoScoringCopy;

        public string ValueText => (Data ? TextResource.On : TextResource.Off) ?? string.Empty;
    }

    public class SetupManageGolfersItem : ViewItem
    {
        /// <summary>
        /// Typed as base ViewItem, so the list can hold any kind of view item, such as
        /// SetupGolferItem rows.
        /// </summary>
        public System.Collections.Generic.IList<ViewItem> GolferItems { get; set; }
    }

    public class SetupGolferItem : CustomerProfileViewItem
    {
        public bool IsCaptain { get; set; }
    }
}
