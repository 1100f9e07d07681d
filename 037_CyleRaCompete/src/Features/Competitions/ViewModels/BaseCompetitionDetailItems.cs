/*
 * Defines the row models for a competition detail screen. Each row class derives from
 * BaseCompDetailItem, which is itself a ViewItem, and holds only display strings, flags and Action
 * callbacks. None of them has logic of its own except VisibilityText. Status bar entries are a
 * separate hierarchy: CompetitionDetailStatusBarItem holds a list of BaseCompDetailStatusBarItem,
 * and CompDetailStatusBarMoreItem nests further entries. Lists and callbacks are not initialized,
 * so consumers must null-check them before use.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// Shared base that lets different row types sit in one typed collection; it adds nothing to
    /// ViewItem.
    /// </summary>
    public class BaseCompDetailItem : ViewItem
    {
        public BaseCompDetailItem()
        {
            
        }
    }
    
    public class CompetitionDetailSpaceItem : BaseCompDetailItem
    {
        /// <summary>
        /// Defaults to 0 when a caller does not set it.
        /// </summary>
        public int Height { get; set; }
        
        public CompetitionDetailSpaceItem()
        {
            
        }
    }

    public class CompetitionDetailHeaderItem : BaseCompDetailItem
    {
        public string CourseImageUrl { get; set; }
        public string Dates { get; set; }
        public string Hours { get; set; }
        public string CompetitionName { get; set; }
        public string ActionText { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns it, so any invocation needs a null check.
        /// </summary>
        public Action EditAction { get; set; } = null;
        public CompetitionVisibility Visibility { get; set; }

        /// <summary>
        /// Recomputed on every read through the GetShortName extension, so it always follows the
        /// current Visibility and is never stored separately.
        /// </summary>
        public string VisibilityText => Visibility.GetShortName();
        public string CompetitionImageUrl { get; set; }

        public CompetitionDetailHeaderItem()
        {
        }
    }

    public class CompetitionDetailStatusBarItem : BaseCompDetailItem
    {
        /// <summary>
        /// Not initialized, so it is null until a caller assigns a list.
        /// </summary>
        public List<BaseCompDetailStatusBarItem> Items { get; set; }
        public Action EnableOptions { get; set; } = null;


        public CompetitionDetailStatusBarItem()
        {
        }
    }

    public class CompetitionDetailActionButtonItem : BaseCompDetailItem
    {
        public string ActionText { get; set; }
        public Action Action { get; set; }
        public bool Enable { get; set; }
        public bool Primary { get; set; }
        
        /// <summary>
        /// The internal setters mean only code in the same assembly can configure the secondary
        /// "more" action; other assemblies can only read these three members.
        /// </summary>
        public bool More { get; internal set; }
        public string MoreText { get; internal set; }
        public Action MoreAction { get; internal set; }

        public CompetitionDetailActionButtonItem()
        {
        }
    }

    public class CompetitionDetailItem : BaseCompDetailItem
    {
        public string TitleText { get; set; }
        public string DescriptionText { get; set; }
        public string DetailText { get; set; }

        public CompetitionDetailItem()
        {
        }
    }

    public class CompetitionDetailFormatItem : CompetitionDetailItem
    {
        /// <summary>
        /// Identical to CompetitionDetailItem apart from this extra callback, so it keeps the three
        /// inherited text properties.
        /// </summary>
        public Action ShowInfoAction { get; set; }

        public CompetitionDetailFormatItem()
        {
        }
    }

    public class CompetitionDetailInvitesItem : BaseCompDetailItem
    {
        public string TitleText { get; set; }    
        public string ActionText { get; set; }    
        public string EmptyMessage { get; set; }
        public Action Action { get; set; }    
        /// <summary>
        /// Null until assigned; the row does not create the list itself.
        /// </summary>
        public List<Invite> Invites { get; set; }
        /// <summary>
        /// Stored as a preformatted string and not computed from Invites, so the two can disagree
        /// unless the caller keeps them in step.
        /// </summary>
        public string Count { get; set; }

        public CompetitionDetailInvitesItem()
        {
        }
    }

    public class CompetitionDetailHostItem : BaseCompDetailItem
    {
        public string TitleText { get; set; }
        public string FullName { get; set; }
        public string Initials { get; set; }
        public string ImageUrl { get; set; }

        public CompetitionDetailHostItem()
        {
        }
    }
    
    public class CompetitionDetailTitleItem : BaseCompDetailItem
    {
        public string TitleText { get; set; }

        public CompetitionDetailTitleItem()
        {
        }

    }

    public class CompetitionDetailLeaderboardHeaderItem : BaseCompDetailItem
    {
        public string PosHeaderValue { get; set; }
        public string PlayerHeaderValue { get; set; }
        public string ToTHeaderValue { get; set; }

        public CompetitionDetailLeaderboardHeaderItem()
        {
        }
    }
    
    public class CompetitionDetailLeaderboardItem : BaseCompDetailItem
    {
        public string Position { get; set; }
        public string ImageUrl { get; set; }
        public string Initials { get; set; }
        public string FullName { get; set; }
        public string Total { get; set; }
        public bool Participating { get; set; }
        /// <summary>
        /// Both callbacks default to null, so a row can be built without either action.
        /// </summary>
        public Action ShowScorecardAction { get; set; } = null;
        public Action MoreAction { get; set; } = null;

        public CompetitionDetailLeaderboardItem()
        {
        }
    }

    /// <summary>
    /// Not a row type: it does not derive from BaseCompDetailItem and is used only as an element of
    /// CompetitionDetailInvitesItem.Invites.
    /// </summary>
    public class Invite
    {
        public string ImageUrl { set; get; }
        public string Initials { get; set; }
    }
    
    public class CompetitionDetailAboutItem : BaseCompDetailItem
    {
        public string TitleText { get; set; }
        public string DescriptionText { get; set; }

        public CompetitionDetailAboutItem()
        {
        }
    }

    public class CompetitionDetailWinnerItem : BaseCompDetailItem
    {
        public string CompetitionName { get; set; }
        public string CourseName { get; set; }
        public string PlayerImageUrl { get; set; }
        public string PlayerFullName { get; set; }
        public string PlayerInitials { get; set; }
        /// <summary>
        /// Score and handicap are held as strings, so any formatting happens before they are
        /// assigned.
        /// </summary>
        public string PlayerScore { get; set; }
        public string PlayerHCP { get; set; }
        public string ScoreLabel { get; set; }

        public CompetitionDetailWinnerItem()
        {
        }
    }
    
    public class CompetitionDetailShareItem : BaseCompDetailItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string ShareBtnText { get; set; }
        public string CompetitionId { get; set; }
        public string Password { get; set; }
        public Action ShareAction { get; set; }
        
        public CompetitionDetailShareItem()
        {
        }
    }

    /// <summary>
    /// Not a ViewItem, so these entries are not rows themselves; they appear only inside a status
    /// bar item's lists.
    /// </summary>
    public class BaseCompDetailStatusBarItem
    {
        public string ActionText { get; set; }
        public Action Action { get; set; }
        public CompDetailStatusBarIcon Icon { get; set; }
        public CompDetailStatusBarItemState State { get; set; }
        /// <summary>
        /// Starts as true, so an entry is active unless explicitly switched off; Icon and State
        /// start at their enum defaults.
        /// </summary>
        public bool Active { get; set; } = true;
    }

    public class CompDetailStatusBarMoreItem : BaseCompDetailStatusBarItem
    {
        /// <summary>
        /// Because the element type is the base class, a more-entry can contain further
        /// more-entries, allowing nested menus. The list is null until assigned.
        /// </summary>
        public List<BaseCompDetailStatusBarItem> MoreItems { get; set; }

        public CompDetailStatusBarMoreItem()
        {
        }
    }
}
