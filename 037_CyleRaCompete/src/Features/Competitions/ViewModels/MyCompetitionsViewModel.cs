/*
 * Builds the list behind a "my competitions" screen and hands it to a view manager: a spacer, an
 * optional active section of current or future competitions, a past-competitions title, then past
 * rows or an empty-list message. A full load resets both page counters and fetches the user
 * profile and the first page of each scope in parallel. Each load-more call advances one counter
 * and fetches only that scope's next page. The profile from the full load is kept in a field and
 * reused by load-more calls, so ownership and round checks there depend on a load having run
 * first. Every item carries callbacks that route taps to detail, leaderboard, close or round
 * screens through the view manager on the UI thread.
 */
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;

using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Features.Competitions.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class MyCompetitionsViewModel : BaseViewModel
    {
        protected IMyCompetitionsViewManager ViewManager { get; set; }
        private ICompetitionLookupService CompetitionLookupService { get; set; }
        private IAuthenticationService AuthenticationService { get; set; }

        /// <summary>
        /// Page counters are 1-based and shared between the full load, which resets them, and the
        /// load-more methods, which advance them.
        /// </summary>
        private int myCompetitionCurrentPage = 1;
        private int pastCompetitionsCurrentPage = 1;
        /// <summary>
        /// Page size for both scopes and also the full-page threshold: a page returning exactly
        /// this many items (20) gets a load-more row.
        /// </summary>
        private int itemsXPage = 20;
        
        /// <summary>
        /// Cached profile set only by LoadAsync and read by both item builders, including during
        /// load-more.
        /// </summary>
        Cylera.Mobile.Services.Authentication.Models.UserProfile user;
        /// <summary>
        /// Image shown when a course has no medium facility image.
        /// </summary>
        protected readonly string defaulCourseImage = CompetitionUtil.DefaulCourseImage;

        public MyCompetitionsViewModel(IMyCompetitionsViewManager viewManager,
            ICompetitionLookupService competitionLookupService,
            IAuthenticationService authenticationService) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
            CompetitionLookupService = competitionLookupService ?? throw new ArgumentNullException(nameof(competitionLookupService));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public void Initialize()
        {

        }
        public void Load()
        {
            // Fire-and-forget: Load returns before any data arrives, and results reach the view
            // only through RunOnUiThread inside LoadAsync.
            Task.Run(LoadAsync);
        }

        protected virtual async Task LoadAsync()
        {
            // Busy is set before the try so that every path, including the early return and the
            // catch, clears it afterwards.
            IsBusy(true);
            try
            {
                // Resetting both counters makes a later load-more request page 2 again after a
                // reload.
                myCompetitionCurrentPage = 1;
                pastCompetitionsCurrentPage = 1;
                List<BaseCompetitionHomeItem> result = new List<BaseCompetitionHomeItem>();
                // The same spacer instance is added here and again after the active section.
                CompetitionHomeSpaceItem space = new CompetitionHomeSpaceItem();
                result.Add(space);

                var userTask = AuthenticationService.GetUserProfileAsync(false);
                var competitionsTask = CompetitionLookupService.GetMyCompetitionsAsync(new CompetitionLookupQuery()
                {
                    Page = myCompetitionCurrentPage,
                    RecordsPerPage = itemsXPage,
                    Scope = CompetitionScope.CurrentOrFuture,
                    EntriesToFetch = 5
                });
                // Unlike the active query, this one leaves EntriesToFetch unset.
                var pastCompetitionsTask = CompetitionLookupService.GetMyCompetitionsAsync(new CompetitionLookupQuery()
                {
                    Page = pastCompetitionsCurrentPage,
                    RecordsPerPage = itemsXPage,
                    Scope = CompetitionScope.PastOrCompleted,
                });

                // Awaiting WhenAll rethrows a fault from any of the three calls, which lands in
                // the catch, so the view gets no list at all if one lookup fails.
                await Task.WhenAll(userTask, competitionsTask, pastCompetitionsTask);

                // The field is only overwritten on success; otherwise it keeps whatever profile an
                // earlier load stored.
                if (TaskUtil.Success(userTask))
                {
                    user = userTask.Result;
                }
                // Without a profile nothing is sent to the view, and busy must be cleared here
                // because the return skips the final IsBusy(false).
                if (user == null)
                {
                    HandleError(userTask.Exception);
                    IsBusy(false);
                    return;
                }

                // When the active page is null or empty the whole section, including its trailing
                // spacer, is left out; the past title below is always added.
                if (competitionsTask.Result != null && competitionsTask.Result.Items?.Count > 0)
                {
                    var ownCompetitionItems = BuildOwnCompetitionsItems(competitionsTask.Result.Items, user);
                    // One item is built per competition, so a count of 20 means the page came back
                    // full; the load-more row goes inside this section's own competition list.
                    if (ownCompetitionItems.Count == itemsXPage)
                    {
                        ownCompetitionItems.Add(new BaseCompetitionLoadMoreItem());
                    }
                    var item = new CompetitionHomeItem()
                    {
                        Title = "Active Competitions",
                        Competitions = ownCompetitionItems
                    };
                    result.Add(item);
                    result.Add(space);
                }

                // The past title is added whether or not any past competitions follow it.
                var c = new CompetitionTitleItem() { Title = "Past Competitions" };
                result.Add(c);

                if (pastCompetitionsTask.Result != null && pastCompetitionsTask.Result.Items?.Count > 0)
                {
                    var pastCompetitionItems = BuildPastCompetitions(pastCompetitionsTask.Result.Items, user);
                    result.AddRange(pastCompetitionItems);
                    if (pastCompetitionItems.Count == itemsXPage)
                    {
                        // Here the load-more row sits in the top-level list, directly after the
                        // past rows, not nested in a section.
                        result.Add(new CompetitionLoadMoreItem());
                    }
                }
                else
                {
                    CompetitionEmptyListItem empty = new CompetitionEmptyListItem()
                    {
                        Message = "You don't have any past competitions yet."
                    };
                    result.Add(empty);
                }

                // LoadAsync runs on a pool thread, so the view call is marshalled to the UI
                // thread.
                RunOnUiThread(() => {
                    ViewManager.CompetitionsResponse(result);
                });
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            IsBusy(false);
        }

        /// <summary>
        /// Maps each past competition to one row in input order, deriving a rank label and a
        /// "municipality, state" address.
        /// </summary>
        protected virtual List<PastCompetitionItem> BuildPastCompetitions(List<CompetitionMetadata> competitionDetails, Cylera.Mobile.Services.Authentication.Models.UserProfile user)
        {
            var records = new List<PastCompetitionItem>();

            foreach (var c in competitionDetails)
            {
                // Rank starts as "Disqualified" and is cleared in two cases, so only a
                // disqualified entry, or no entry for someone other than the creator, keeps the
                // label; for example a creator who never entered gets an empty rank.
                var rank = "Disqualified";
                CompetitionDetail competition = c.Competition;
                GolfCourseDetail golfCourse = c.GolfCourse;
                CompetitionDivisionSummary division = c.Division;
                CompetitionDivisionEntry divisionEntry = c.CurrentUserEntry;

                if (competition.IsCreatedBy(user?.Guid) && !c.HasDivisionEntry())
                {
                    rank = string.Empty;
                }
                else if (divisionEntry != null && !divisionEntry.IsDisqualified)
                {
                    rank = string.Empty;
                }

                var address = string.Empty;
                // string.Join treats null elements as empty, so a course with Municipality
                // "Springfield" and StateProvince "OR" gives "Springfield, OR".
                if (golfCourse?.Address != null)
                {
                    address = string.Join(", ", golfCourse?.Address?.Municipality, golfCourse?.Address?.StateProvince);
                }

                PastCompetitionItem item = new PastCompetitionItem()
                {
                    CompetitionName = competition.Title,
                    CourseName = golfCourse?.CourseName ?? string.Empty,
                    Address = address,
                    Status = competition.CompetitionStatus.GetName(),
                    Rank = rank,
                    ImageUrl = golfCourse?.GolfFacilityImageMedium ?? defaulCourseImage,
                    ShowCompetitionAction = () =>
                    {
                        ShowCompetitionDetail(competition.CompetitionId);
                    }
                };
                records.Add(item);
            }
            return records;
        }

        /// <summary>
        /// Maps each current or future competition to a card whose single button is chosen by the
        /// user's role, checked in order: host, registered entrant, then watcher. Within a role the
        /// first matching condition wins, so the order of the if/else chain decides which button
        /// appears when several conditions hold.
        /// </summary>
        protected virtual List<BaseCompetitionItem> BuildOwnCompetitionsItems(List<CompetitionMetadata> competitionDetails, Cylera.Mobile.Services.Authentication.Models.UserProfile user)
        {
            var result = new List<BaseCompetitionItem>();

            foreach (var competitionDetail in competitionDetails)
            {
                CompetitionDetail competition = competitionDetail.Competition;
                GolfCourseDetail golfCourse = competitionDetail.GolfCourse;
                CompetitionDivisionSummary division = competitionDetail.Division;
                CompetitionDivisionEntry divisionEntry = competitionDetail.CurrentUserEntry;

                bool owned = competition.IsCreatedBy(user?.Guid);
                bool ended = competition.HasEnded();
                bool notStarted = !competition.HasStarted();
                DateTime start = competition.GetStartTime();
                // Formats with the current culture's short day and month names, e.g. a start on
                // Saturday 7 March gives "Sat Mar 07".
                var dates = string.Format("{0:ddd MMM dd}", start);

                OwnCompetitionItem item = new OwnCompetitionItem()
                {
                    CourseImageUrl = golfCourse?.GolfFacilityImageMedium ?? defaulCourseImage,
                    CompetitionName = competition.Title,
                    Hosting = owned,
                    Dates = dates,
                    Action = () =>
                    {
                        ShowCompetitionDetail(competition.CompetitionId);
                    }
                };

                if (owned)
                {
                    // For a host, closing takes precedence over every other button.
                    if (competitionDetail.IsCloseableBy(user?.Guid))
                    {
                        item.ButtonActionText = "Review & Close";
                        item.ButtonAction = () =>
                        {
                            ShowCloseCompetition(competition.CompetitionId);
                        };
                        item.PrimaryButtonAction = true;
                    }
                    else if (competitionDetail.CurrentUserPlayerRound?.PlayerRoundFinalized == true)
                    {
                        item.ButtonActionText = "View Leaderboard";
                        item.ButtonAction = () =>
                        {
                            ShowLeaderboard(competition.CompetitionId);
                        };
                        item.PrimaryButtonAction = true;
                    }
                    else if (competitionDetail.CanResumeRound(user?.Guid))
                    {
                        item.ButtonActionText = "Resume Round";
                        item.ButtonAction = () =>
                        {
                            StartOrResumeRound(competitionDetail);
                        };
                        // The round buttons set PrimaryButtonAction to false; the close,
                        // leaderboard and detail buttons set it to true.
                        item.PrimaryButtonAction = false;
                    }
                    else if (competitionDetail.CanStartRound(user?.Guid))
                    {
                        item.ButtonActionText = "Start Round";
                        item.ButtonAction = () =>
                        {
                            StartOrResumeRound(competitionDetail);
                        };
                        item.PrimaryButtonAction = false;
                    }
                    else
                    {
                        item.ButtonActionText = "View Detail";
                        item.ButtonAction = () =>
                        {
                            ShowCompetitionDetail(competition.CompetitionId);
                        };
                        item.PrimaryButtonAction = true;
                    }
                }
                else if (competitionDetail.HasDivisionEntry()) // registered
                {
                    if (competitionDetail.CurrentUserPlayerRound?.ScorecardStatus == CompetitionDivisionEntryPlayerRoundStatus.Submitted)
                    {
                        item.ButtonActionText = "View Leaderboard";
                        item.ButtonAction = () =>
                        {
                            ShowLeaderboard(competition.CompetitionId);
                        };
                        item.PrimaryButtonAction = true;
                    }
                    else if (competitionDetail.CanResumeRound(user?.Guid))
                    {
                        item.ButtonActionText = "Resume Round";
                        item.ButtonAction = () =>
                        {
                            StartOrResumeRound(competitionDetail);
                        };
                        item.PrimaryButtonAction = false;
                    }
                    else if (competitionDetail.CanStartRound(user?.Guid))
                    {
                        item.ButtonActionText = "Start Round";
                        item.ButtonAction = () =>
                        {
                            StartOrResumeRound(competitionDetail);
                        };
                        item.PrimaryButtonAction = false;
                    }
                    else
                    {
                        item.ButtonActionText = "View Detail";
                        item.ButtonAction = () =>
                        {
                            ShowCompetitionDetail(competition.CompetitionId);
                        };
                        item.PrimaryButtonAction = true;
                    }
                }
                else // watching
                {
                    item.ButtonActionText = "View Detail";
                    item.ButtonAction = () =>
                    {
                        ShowCompetitionDetail(competition.CompetitionId);
                    };
                    item.PrimaryButtonAction = true;
                }

                result.Add(item);
            }
            return result;
        }

        public void LoadMoreMyCompetition()
        {
            myCompetitionCurrentPage += 1;
            // The counter advances before the request runs, and the async method reads it when it
            // builds the query.
            Task.Run(LoadMoreMyCompetitionAsync);
        }

        /// <summary>
        /// Fetches the next active page using the cached user, whose Guid is passed as null if no
        /// full load has stored one.
        /// </summary>
        protected virtual async Task LoadMoreMyCompetitionAsync()
        {
            IsBusy(true);
            try
            {
                var myCompetitions = await CompetitionLookupService.GetMyCompetitionsAsync(new CompetitionLookupQuery()
                {
                    Page = myCompetitionCurrentPage,
                    RecordsPerPage = itemsXPage,
                    Scope = CompetitionScope.CurrentOrFuture,
                    EntriesToFetch = 5
                });
                if (myCompetitions?.Items?.Count > 0)
                {
                    List<BaseCompetitionItem> result = new List<BaseCompetitionItem>();
                    var records = BuildOwnCompetitionsItems(myCompetitions.Items, user);
                    result.AddRange(records);
                    // The threshold uses the raw item count; it matches the built count because
                    // one card is built per item.
                    if (myCompetitions.Items.Count == itemsXPage)
                    {
                        result.Add(new BaseCompetitionLoadMoreItem());
                    }
                    RunOnUiThread(() =>
                    {
                        ViewManager.LoadMoreMyCompetitionResponse(result);
                    });
                }
                else
                {
                    // An empty or null page appends nothing and tells the view to drop the active
                    // section's load-more row.
                    RunOnUiThread(ViewManager.RemoveLoadMoreMyCompetition);
                }
            }
            catch(Exception ex)
            {
                HandleError(ex);
            }
            IsBusy(false);
        }

        public void LoadMorePastCompetition()
        {
            pastCompetitionsCurrentPage += 1;
            Task.Run(LoadMorePastCompetitionAsync);
        }

        protected virtual async Task LoadMorePastCompetitionAsync()
        {
            IsBusy(true);
            try
            {
                var pastCompetitions = await CompetitionLookupService.GetMyCompetitionsAsync(new CompetitionLookupQuery()
                {
                    Page = pastCompetitionsCurrentPage,
                    RecordsPerPage = itemsXPage,
                    Scope = CompetitionScope.PastOrCompleted
                });
                // An empty or null page appends nothing, so the view only removes the past list's
                // load-more row.
                if (pastCompetitions?.Items?.Count > 0)
                {
                    // Typed as home items because past rows and their load-more row live in the
                    // top-level list, not inside a section.
                    List<BaseCompetitionHomeItem> result = new List<BaseCompetitionHomeItem>();
                    var records = BuildPastCompetitions(pastCompetitions.Items, user);
                    result.AddRange(records);
                    if (pastCompetitions.Items.Count == itemsXPage)
                    {
                        result.Add(new CompetitionLoadMoreItem());
                    }
                    RunOnUiThread(() =>
                    {
                        ViewManager.LoadMorePastCompetitionResponse(result);
                    });
                }
                else
                {
                    RunOnUiThread(() => ViewManager.LoadMorePastCompetitionResponse(new List<BaseCompetitionHomeItem>()));
                }
            }
            catch(Exception ex)
            {
                HandleError(ex);
            }
            IsBusy(false);
        }

        /// <summary>
        /// Marshals the close screen to the UI thread, since item callbacks may be invoked from
        /// anywhere.
        /// </summary>
        protected virtual void ShowCloseCompetition(long competitionId)
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowCloseCompetition(competitionId);
            });
            
        }

        /// <summary>
        /// Not marshalled here; the view manager and competition metadata are passed straight to
        /// RoundStartUtil.TryStartRound.
        /// </summary>
        protected void StartOrResumeRound(CompetitionMetadata competitionDetails)
        {
            RoundStartUtil.TryStartRound(ViewManager, competitionDetails);
        }

        /// <summary>
        /// Used by both card taps and "View Detail" buttons; posts the navigation to the UI thread.
        /// </summary>
        protected virtual void ShowCompetitionDetail(int competitionId)
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowCompetitionDetail(competitionId);
            });
        }

        /// <summary>
        /// Shared by the host and registered leaderboard buttons; posts the navigation to the UI
        /// thread.
        /// </summary>
        protected virtual void ShowLeaderboard(int competitionId)
        {
            RunOnUiThread(() =>
            {
                ViewManager.ShowLeaderboard(competitionId);
            });
        }
    }
}
