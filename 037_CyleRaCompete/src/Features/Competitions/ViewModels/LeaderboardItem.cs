/*
 * Defines the row types a leaderboard list is built from. Every row derives from one empty base on
 * top of ViewItem, so a single list can hold section titles, column headers, player rows and a
 * load-more marker, and a row's type tells which kind it is.
 */
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class BaseLeaderboardItem : ViewItem
    {
    }

    public class LeaderboardTitleItem : BaseLeaderboardItem
    {
        public string Title { get; set; }
    }

    public class LeaderboardHeaderItem : BaseLeaderboardItem
    {
        /// <summary>
        /// Called with the sort direction the user asks for. In LiveLeaderboardViewModel it points
        /// to the ordering method for this header's own section.
        /// </summary>
        public Action<bool> OderingListAction { get; set; }

        /// <summary>
        /// True means ascending. The view model copies its stored direction for the section into
        /// this value.
        /// </summary>
        public bool OrderAsc { get; set; }

        public string PosHeaderValue { get; set; }

        public string PlayerHeaderValue { get; set; }

        public string ToParHeaderValue { get; set; }

        public string ThruHeaderValue { get; set; }
    }

    public class LeaderboardItem : BaseLeaderboardItem
    {
        public CyleRa.Services.Graph.Abstractions.V2.Models.Competition.GameFormat GameFormat;

        public bool Favorite { get; set; }

        public int Position { get; set; }

        public string PositionLabel { get; set; }

        public string ImageUrl { get; set; }

        public string Initials { get; set; }

        public string ShortName { get; set; }

        public string Hcp { get; set; }

        public string Score { get; set; }

        public string Thru { get; set; }

        public Action FavoriteAction { get; set; }

        /// <summary>
        /// Set only inside this assembly. Ordering places disqualified rows after all other rows.
        /// </summary>
        public bool Disqualified { get; internal set; }

        /// <summary>
        /// True when no hole has been scored. Ordering places these rows after scored players and
        /// before disqualified ones.
        /// </summary>
        public bool Unscored { get; internal set; }
    }

    public class LeaderboardLoadMore : BaseLeaderboardItem
    {
    }
}
