/*
 * Loads an existing competition for editing and turns it into a list of row items for the edit
 * screen, then saves the user's changes back through two update requests. LoadAsync fetches the
 * competition, user profile, entries, supported formats and, for one-day events, the course. It
 * seeds updateCompetitionRequest and updateCompetitionDivisionRequest from that competition before
 * building Items. Row callbacks for dates, visibility and format write straight into those
 * requests and refresh single rows by index. SaveCompetitionAsync copies the text rows into the
 * requests, validates them, and sends the competition update followed by the division update. Load
 * must finish before any row callback or save runs, because Items and both requests stay null
 * until then.
 */
using System;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using CyleRa.Compete.Alerts.Models;
	using CyleRa.Compete.Alerts.Util;
	using CyleRa.Compete.Base.Models;
	using CyleRa.Compete.Base.ViewModels;
	using CyleRa.Compete.Competitions.Util;
	using CyleRa.Compete.Features.Competitions.Models;
	using CyleRa.Compete.Services.Competitions.Interfaces;
	using CyleRa.Compete.Services.Competitions.Models;
	using CyleRa.Compete.Services.Competitions.Util;
	using CyleRa.Compete.Services.CoursePlay.Util;
	using CyleRa.Compete.Services.GraphApi.Interfaces;
	using CyleRa.Compete.Services.GraphApi.Util;
	using Golf.Abstractions.Paging;
	using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
	using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
	using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
	using Cylera.Mobile.Services.Authentication.Models;
	using Cylera.Mobile.Services.AuthenticationService;
	using Cylera.Social.Model;
	using CyleRa.Social.Services;

	/// <summary>
	/// Shared state between the load, row callbacks and save is held in the protected fields below.
	/// Work runs on background tasks, and every view call is marshalled through RunOnUiThread.
	/// </summary>
	public class EditCompetitionViewModel : BaseViewModel, ISelectCompetitionFormat
	{
		protected IEditCompetitionViewManager    ViewManager                      { get; }
		protected ICompetitionsService           CompetitionsService              { get; }
		protected ICompetitionSetupService       CompetitionSetupService          { get; }
		protected ICompetitionEntriesService     CompetitionEntriesService        { get; }
		protected IGolfCoursesService            GolfCoursesService               { get; }
		protected IObscenityFilterService        ObscenityFilterService           { get; }
		protected IAuthenticationService         AuthenticationService            { get; }
		
		/// <summary>
		/// Division-level edits (capacity, fee, name) are kept here and sent second on save, using
		/// the default division's id.
		/// </summary>
		protected UpdateCompetitionDivisionRequest updateCompetitionDivisionRequest;
		/// <summary>
		/// Competition-level edits are kept here. Date pickers, visibility and format selection
		/// write into it as they happen, not only at save time.
		/// </summary>
		protected UpdateCompetitionRequest         updateCompetitionRequest;
		/// <summary>
		/// Holds the loaded competition, and is replaced by the server's response after a
		/// successful competition update.
		/// </summary>
		protected CompetitionDetail                competition;
		/// <summary>
		/// Fetched only for one-day competitions that have courses. BuildItems reads it for the
		/// course row of every non-multi-day competition.
		/// </summary>
		protected GolfCourse                       golfCourse;

		public List<SelectableItem<GameFormat>>                                         RoundTypeList { get; protected set; }
		public List<SelectableItem<CompetitionVisibility>>                              VisibilityTypeList { get; protected set; }
		/// <summary>
		/// Holds all entries of the default division. BuildItems uses them to decide whether
		/// registrations are still empty and to set the minimum golfer count.
		/// </summary>
		protected List<CompetitionDivisionEntry>                                        competitionEntries;
		protected DateTime compStartTime;
		/// <summary>
		/// Original end time in local time. When the competition is locked (optionOne false), it is
		/// the earliest end the picker allows.
		/// </summary>
		protected DateTime compEndTime;
		/// <summary>
		/// Lower bound for the golfer count when saving. It is the first division's capacity,
		/// raised to 2 if smaller, so a saved capacity of 1 becomes 2.
		/// </summary>
		protected int capacity;
		/// <summary>
		/// Holds the format picked in the selection view. It is not written to the request until
		/// the parameterless UpdateRoundType commits it.
		/// </summary>
		protected GameFormat competitionFormatSelected;
		/// <summary>
		/// True when the start is still in the future and nobody except the creator has registered.
		/// It unlocks editing of the start date, visibility and format, and allows the end to be
		/// moved earlier.
		/// </summary>
		protected bool optionOne;
		protected UserProfile UserProfile;

		/// <summary>
		/// Built once per load. Rows are looked up by type (or by title text), and their index is
		/// what UpdateRowData receives, so row order must match what the view was given.
		/// </summary>
		protected List<ViewItem> Items { get; set; }


		/// <summary>
		/// Throws ArgumentNullException for any null dependency, so the members never have to check
		/// the services for null.
		/// </summary>
		public EditCompetitionViewModel(IEditCompetitionViewManager viewManager, ICompetitionsService competitionsService, ICompetitionSetupService competitionSetupService, ICompetitionEntriesService competitionEntriesService, IObscenityFilterService obscenityFilterService, IAuthenticationService authenticationService, IGolfCoursesService golfCoursesService)
				: base(viewManager)
		{
			ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
			CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
			CompetitionSetupService = competitionSetupService ?? throw new ArgumentNullException(nameof(competitionSetupService));
			CompetitionEntriesService = competitionEntriesService ?? throw new ArgumentNullException(nameof(competitionEntriesService));
			ObscenityFilterService = obscenityFilterService ?? throw new ArgumentNullException(nameof(obscenityFilterService));
			AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
			GolfCoursesService = golfCoursesService ?? throw new ArgumentNullException(nameof(golfCoursesService));
		}

		#region Public Methods - Action

		/// <summary>
		/// Fire-and-forget. SaveCompetitionAsync catches its own exceptions, so none reach this
		/// caller.
		/// </summary>
		public void SaveCompetition()
		{
			Task.Run(SaveCompetitionAsync);
		}

		/// <summary>
		/// Wraps the whole save in a busy indicator. The final reset runs after either catch, so
		/// the indicator is cleared even when the save fails.
		/// </summary>
		protected async Task SaveCompetitionAsync()
		{
			RunOnUiThread(() => { ViewManager.IsBusy(true); });

			try
			{
				// Copies the free-text rows into the requests. If a row is missing, the seeded
				// value from load is kept. The title is trimmed, and a null title becomes empty so
				// that validation rejects it.
				if (Items.FirstOrDefault(x => x is CompetitionTitleItem) is CompetitionTitleItem item)
				{
					updateCompetitionRequest.Title = item.Title?.Trim() ?? string.Empty;
				}

				if (Items.FirstOrDefault(x => x is CompetitionGolfersCountItem) is CompetitionGolfersCountItem countItem)
				{
					updateCompetitionDivisionRequest.Capacity = (short)countItem.GolfersCount;
				}

				if (Items.FirstOrDefault(x => x is CompetitionNotesItem) is CompetitionNotesItem notesItem)
				{
					updateCompetitionRequest.CompetitionNotes[CompetitionNoteType.Rules] = notesItem?.Notes?.Trim() ?? string.Empty;
				}

				// Collects every failure so they can all be shown together in one alert, one
				// bullet per line.
				var errors = new List<string>();

				//validate title
				if (string.IsNullOrWhiteSpace(updateCompetitionRequest.Title))
				{
					errors.Add("• Please enter a valid competition title.");
				}
				else
				{
					// The obscenity check runs only on a non-blank title.
					var obscenityResult = await ObscenityFilterService.EvaluateText(updateCompetitionRequest.Title);
					if (!obscenityResult.Passed)
					{
						errors.Add("• Competition title contains wording that is not allowed by our system.");
					}
				}

				//validate capacity
				if (updateCompetitionDivisionRequest.Capacity < capacity ||
						updateCompetitionDivisionRequest.Capacity > CompetitionDefaults.MaximumGolferCapacity)
				{
					// With a loaded capacity of 12, a count of 10 is rejected. The entered count
					// can never drop below the capacity loaded with the competition.
					errors.Add($"• The number of golfers must be between {capacity} and {CompetitionDefaults.MaximumGolferCapacity}.");
				}

				//validate startDate and endDate
				if (updateCompetitionRequest.StartDateTimeUtc >= updateCompetitionRequest.EndDateTimeUtc)
				{
					// Compared in UTC. An end equal to the start is also rejected.
					errors.Add("• The competition finish date must occur after the start date.");
				}

				// Reads the rules back from the notes dictionary, so notes loaded with the
				// competition are still validated when there is no notes row. A missing key leaves
				// null, which fails the blank check.
				updateCompetitionRequest.CompetitionNotes.TryGetValue(CompetitionNoteType.Rules, out string rulesValue);

				//validate rules
				if (string.IsNullOrWhiteSpace(rulesValue))
				{
					errors.Add("• Please enter the competition rules and information.");
				}
				else
				{
					var obscenityResult = await ObscenityFilterService.EvaluateText(rulesValue);
					if (!obscenityResult.Passed)
					{
						errors.Add("• Rules and information contains wording that is not allowed by our system.");
					}
				}

				// On any error, only the alert is shown and nothing is sent, so the view stays
				// open for correction.
				if (errors.Count > 0)
				{
					var message = string.Join("\n", errors);

					var alert = new Alert.Builder().SetTitle("Unable to Setup Competition")
							.SetMessage(message)
							.Build();

					RunOnUiThread(() => { AlertUtil.PresentAlert(alert); });
				}
				else
				{
					try
					{
						// The competition is updated first, and its response replaces competition.
						// If this call throws, the division update is never attempted.
						competition = await CompetitionsService.UpdateCompetitionAsync(competition.CompetitionId, updateCompetitionRequest);

						// The division id comes from the refreshed competition's default division.
						var competitionDivision = await CompetitionsService.UpdateCompetitionDivisionAsync(competition.CompetitionId, competition.GetDefaultDivision().DivisionId, updateCompetitionDivisionRequest);

						// The view closes only after both updates succeed.
						RunOnUiThread(ViewManager.CloseEditCompetitionView);

					}
					catch (Exception exception)
					{
						HandleError(exception);
					}
				}
			}
			catch (Exception exception)
			{
				HandleError(exception);
			}

			RunOnUiThread(() => { ViewManager.IsBusy(false); });
		}

		#endregion

		#region Public Methods

		public void Initialize()
		{
		}

		/// <summary>
		/// Fire-and-forget. LoadAsync reports its own failures through HandleError.
		/// </summary>
		public void Load()
		{
			Task.Run(LoadAsync);
		}

		protected async Task LoadAsync()
		{
			RunOnUiThread(() => { ViewManager.IsBusy(true); });

			try
			{
				// Without a competition id nothing is loaded; only the busy indicator is toggled.
				if (ViewManager.CompetitionId != null)
				{
					// The profile and the competition are requested concurrently. If either
					// faults, WhenAll throws and the outer catch handles it.
					var taskUserProfileResponse = AuthenticationService.GetUserProfileAsync(false);
					var taskCompetitionResponse = CompetitionsService.GetCompetitionDetailAsync((int)ViewManager.CompetitionId);

					await Task.WhenAll(taskCompetitionResponse, taskUserProfileResponse);

					if (taskCompetitionResponse.Result != null)
					{
						competition = taskCompetitionResponse.Result;
						// Page 1 with a page size of int.MaxValue fetches every entry in one page.
						// A null Items becomes an empty list.
						PagingResult<CompetitionDivisionEntry> entryPage = await CompetitionEntriesService.GetAllCompetitionEntriesAsync(competition.CompetitionId, competition.GetDefaultDivision().DivisionId, 1, int.MaxValue);
						competitionEntries = entryPage.Items ?? new List<CompetitionDivisionEntry>();
                        compStartTime = competition.StartTimeUtc.ToLocalTime();
						compEndTime = competition.EndTimeUtc.ToLocalTime();

                        capacity = Math.Max(2, competition.Divisions[0].Capacity.Value);

				        var competitionFormats = await CompetitionSetupService.GetSupportedGameFormats();

                        // The course is fetched only for a one-day competition that has at least
                        // one course. The null-conditional check treats missing Courses as none.
                        if (competition.CompetitionType == CompetitionType.OneDay && competition.Courses?.Count > 0)
                        {
                            golfCourse = await GolfCoursesService.GetGolfCourseAsync(competition.GetDefaultCourse().CourseId);
                        }

                        // Each supported format becomes a selectable row. Clicking it calls
                        // UpdateRoundType(x), which only records the choice. A null format list
                        // yields an empty list.
                        RoundTypeList = competitionFormats?.Select(
                            x => CreateSelectableItem((int)x, x.GetName(), x, () => { UpdateRoundType(x); })
                        ).ToList() ?? new List<SelectableItem<GameFormat>>();

						// Only Open and Private are offered here, although UpdateVisibilityType
						// also handles UnlistedPrivate.
						VisibilityTypeList = new List<SelectableItem<CompetitionVisibility>>
						{
							CreateSelectableItem((int)CompetitionVisibility.Open, CompetitionVisibility.Open.GetShortName(), CompetitionVisibility.Open,
									() => { UpdateVisibilityType(CompetitionVisibility.Open); }),
							CreateSelectableItem((int)CompetitionVisibility.Private, CompetitionVisibility.Private.GetShortName(), CompetitionVisibility.Private, 
									() => { UpdateVisibilityType(CompetitionVisibility.Private); })
						};

						if (taskUserProfileResponse.Result != null)
						{
							UserProfile = taskUserProfileResponse.Result;
						}
						// The requests are built before Items, and Items must exist before the
						// view receives the list. The view then keeps this list instance, which
						// later row updates change in place.
						BuildUpdateCompetitionDivisionRequest();
						BuildUpdateCompetitionRequest();
						Items = BuildItems();

						RunOnUiThread(() => { ViewManager.CompetitionItemsResponse(Items); });
					}
					else
					{
						HandleError(taskCompetitionResponse.Exception);
					}
				}
			}
			catch (Exception exception)
			{
				HandleError(exception);
			}

			RunOnUiThread(() => { ViewManager.IsBusy(false); });
		}

		/// <summary>
		/// Copies the editable competition fields as they are. Dates stay in UTC, matching what
		/// UpdateDateTime and the save validation compare.
		/// </summary>
		protected virtual void BuildUpdateCompetitionRequest()
		{
			updateCompetitionRequest = new UpdateCompetitionRequest
			{
				AllowNonAdminInvites = competition.AllowNonAdminInvites,
				JoinCode = competition.JoinCode,
				Title = competition.Title,
				CompetitionNotes = competition.CompetitionNotes,
				CompetitionType = competition.CompetitionType,
				EndDateTimeUtc = competition.EndTimeUtc,
				StartDateTimeUtc = competition.StartTimeUtc,
				GameFormat = competition.GameFormat,
				HandicapPercentage = competition.HandicapPercentage,
				HandicapSetting = competition.HandicapSetting
			};
		}

		/// <summary>
		/// Null-conditional access means a competition with no default division gives capacity 0,
		/// fee 0 and an empty name.
		/// </summary>
		protected virtual void BuildUpdateCompetitionDivisionRequest()
		{
			updateCompetitionDivisionRequest = new UpdateCompetitionDivisionRequest
			{
				Capacity = (short)(competition.GetDefaultDivision()?.Capacity ?? 0),
				EntryFee = competition.GetDefaultDivision()?.EntryFee ?? 0,
				Name = competition.GetDefaultDivision()?.Name ?? string.Empty
			};
		}

		/// <summary>
		/// Finds the visibility row by its title text (case-insensitive), relabels it and refreshes
		/// that row. It then sets the join code: Open clears it, while Private and UnlistedPrivate
		/// generate a new one on every call. Any other value leaves the code unchanged.
		/// </summary>
		private void UpdateVisibilityType(CompetitionVisibility visibility)
		{
			var item = Items.FirstOrDefault(x => x is CompetitionDetailItem itemCast && itemCast.TitleText.Equals("Competition Type", StringComparison.OrdinalIgnoreCase)) as CompetitionDetailItem;
			item.DetailText = visibility.GetShortName();

			var pos = Items.IndexOf(item);
			RunOnUiThread(() => { ViewManager.UpdateRowData(pos); });

			switch (visibility)
			{
				case CompetitionVisibility.Open:
					updateCompetitionRequest.JoinCode = string.Empty;
					break;
				case CompetitionVisibility.Private:
				case CompetitionVisibility.UnlistedPrivate:
					updateCompetitionRequest.JoinCode = new JoinCodeGenerator().GenerateJoinCode();
					break;
			}
		}

		/// <summary>
		/// Records the pick and sends the view the full format list plus a description of the
		/// picked format. The request itself changes only in the parameterless UpdateRoundType.
		/// </summary>
		public void UpdateRoundType(GameFormat value)
		{
			competitionFormatSelected = value;
			var list = new List<ViewItem>();
			list.AddRange(RoundTypeList);
			list.Add(GetSelectedRoundTypeDescription(value));
			RunOnUiThread(() =>
			{
				ViewManager.UpdateCompFormatListAction?.Invoke(value, list);
			});
		}

		/// <summary>
		/// Builds an HTML description for the non-clickable row under the format list. Formats
		/// other than Stroke and Stableford get a body with no text.
		/// </summary>
		protected ViewItem<string> GetSelectedRoundTypeDescription(GameFormat type)
		{
			var viewItem = new ViewItem<string>();
			viewItem.Clickable = false;
			var htmlString = "<body style='font-size: 17px;'>";

			if (type == GameFormat.Stroke)
			{
				htmlString += "<b>Stroke</b><br/><br/>";
				htmlString += "<p>Stroke play is the most classic form of competition golf. Every player counts the total number of strokes in their round and the golfer with the lowest total net score (gross score minus handicap) wins.</p>";
			}
			else if (type == GameFormat.Stableford)
			{
				htmlString += "<b>Stableford</b><br/><br/>";
				htmlString += "<p>Stableford competition is based on points instead of strokes.  Points can be earned every time a golfer shoots bogey or better.</p>";
				htmlString += "<b>Points are awarded as follows:</b>";
				htmlString += "<ul>";
				htmlString += "<li>Albatross: 5 points</li>";
				htmlString += "<li>Eagle: 4 points</li>";
				htmlString += "<li>Birdie: 3 points</li>";
				htmlString += "<li>Par: 2 points</li>";
				htmlString += "<li>Bogey: 1 points</li>";
				htmlString += "<li>Double Bogey or worse: 0 points</li>";
				htmlString += "</ul>";
			}
			htmlString += "</body>";
			viewItem.Data = htmlString;
			return viewItem;
		}

		/// <summary>
		/// Builds the rows in display order. Rows that may be edited get a Click handler and Detail
		/// decoration only when optionOne allows it.
		/// </summary>
		protected List<ViewItem> BuildItems()
		{
			bool isMultiDay = competition.CompetitionType == CompetitionType.MultiDay;

			var itemList = new List<ViewItem>();

			// An entry list holding only the creator's own entry still counts as empty, so a
			// creator-only competition stays fully editable.
			bool isEmptyRegistrations = competitionEntries == null || competitionEntries?.Count == 0 || (competitionEntries.Count == 1 && competitionEntries[0].CustomerProfile.CustomerId.Equals(competition.CreatedByCustomerId));

			// Compared in local time against the device clock, so editing locks once the start
			// time has passed.
			optionOne = competition.StartTimeUtc.ToLocalTime() > DateTime.Now && isEmptyRegistrations;

			itemList.Add(ViewItemFactory.Create<Competitions.Models.SpaceItem>());

			itemList.Add(new CompetitionTitleItem
			{
				Enabled = true,
				TitleLabel = "Title of Competition",
				Title = competition.Title
			});

			// Only competitions that are not multi-day show the course row.
			if (!isMultiDay)
			{
				itemList.Add(new CompetitionDetailItem
				{
					Clickable = false,
					Enabled = true,
					TitleText = golfCourse.DisplayName,
					DescriptionText = golfCourse.GetFormattedAddress()
				});
			}

			// Clickability and decoration require both optionOne and a non-multi-day competition.
			var visibilityItem = new CompetitionDetailItem
			{
				Clickable = optionOne && !isMultiDay,
				Enabled = true,
				TitleText = "Competition Type",
				DetailText = competition.CompetitionVisibility.GetShortName(),
				Decoration = optionOne && !isMultiDay ? ViewItem.DecorationStyle.Detail : ViewItem.DecorationStyle.None
			};
			if (optionOne)
			{
				visibilityItem.Click = () => { ViewManager.ShowVisibilitySelectView(competition.CompetitionVisibility); };
			}
			itemList.Add(visibilityItem);

			var startDateItem = new CompetitionDateItem
			{
				Clickable = optionOne,
				Enabled = true,
				Decoration = optionOne ? ViewItem.DecorationStyle.Detail : ViewItem.DecorationStyle.None,
				Date = competition.StartTimeUtc.ToLocalTime(),
				Start = true,
				MinDate = DateTime.Now,
				TitleLabel = "Starts"
			};
			if (optionOne)
			{
				startDateItem.Click = () => { SelectDateTimeAction(true); };
				startDateItem.SelectDateAction = () => { ShowSelectDate(true); };
				startDateItem.SelectTimeAction = () => { ShowSelectTime(true); };
			}
			itemList.Add(startDateItem);

			var startTimeTmp = competition.StartTimeUtc.ToLocalTime();
			// When unlocked, the end may be set as early as start plus CompetitionShortSpanHours.
			// When locked, the minimum is the current end, so the end can only move later.
			var minTmp = startTimeTmp.AddHours(CompetitionDefaults.CompetitionShortSpanHours);
			// The end row is always editable, unlike the start row.
			itemList.Add(new CompetitionDateItem
			{
				Clickable = true,
				Enabled = true,
				Click = () => { SelectDateTimeAction(false); },
				SelectDateAction = () => { ShowSelectDate(false); },
				SelectTimeAction = () => { ShowSelectTime(false); },
				Date = competition.EndTimeUtc.ToLocalTime(),
				Decoration = ViewItem.DecorationStyle.Detail,
				Start = false,
				TitleLabel = "Ends",
				MinDate = optionOne ? minTmp : competition.EndTimeUtc.ToLocalTime()
			});

			itemList.Add(ViewItemFactory.Create<Competitions.Models.SpaceItem>());

			// The minimum never goes below 2 or below the number of existing entries; with 5
			// entries it is 5.
			itemList.Add(new CompetitionGolfersCountItem
			{
				Clickable = false,
				Enabled = true,
				TitleLabel = "How Many Golfers Competing",
				GolfersCount = competition.Divisions[0].Capacity.Value,
				MinGolfersCount = Math.Max(2, competitionEntries?.Count ?? 0)
			});

			itemList.Add(ViewItemFactory.Create<Competitions.Models.SpaceItem>());

			if (!isMultiDay)
			{
				// Later markers overwrite earlier ones, and an All marker sets both genders. For
				// example, All "White" followed by Female "Red" gives men White and women Red. A
				// gender with no marker shows "None".
				var markers = competition.GetDefaultCourse()?.Markers ?? new List<CompetitionDivisionCourseMarker>();
				string mensTeeName = "None";
				string womensTeeName = "None";
				foreach (CompetitionDivisionCourseMarker marker in markers)
				{
					switch (marker.GenderMask)
					{
						case GenderMask.All:
							mensTeeName = marker.MarkerName;
							womensTeeName = marker.MarkerName;
							break;
						case GenderMask.Male:
							mensTeeName = marker.MarkerName;
							break;
						case GenderMask.Female:
							womensTeeName = marker.MarkerName;
							break;
					}
				}
				itemList.Add(new CompetitionDetailItem
				{
					Clickable = false,
					Enabled = true,
					TitleText = "Men's Tees",
					DetailText = mensTeeName
				});

				itemList.Add(new CompetitionDetailItem
				{
					Clickable = false,
					Enabled = true,
					TitleText = "Women's Tees",
					DetailText = womensTeeName
				});
				itemList.Add(ViewItemFactory.Create<Competitions.Models.SpaceItem>());
			}

			// The format can be changed only when optionOne is true. Otherwise it is shown as
			// plain text.
			if (optionOne)
			{
				itemList.Add(new CompetitionRoundTypeItem
				{
					Clickable = true,
					Enabled = true,
					Click = () =>
					{
						SelectRoundType();
					},
					Decoration = ViewItem.DecorationStyle.Detail,
					TitleLabel = "Competition Format",
					RoundTypeId = (long)competition.GameFormat,
					SelectedRoundType = competition.GameFormat.GetName(),
					HandicapValue = competition.HandicapPercentage
				});
			}
			else
			{
				itemList.Add(new CompetitionDetailItem
				{
					Clickable = false,
					Enabled = true,
					TitleText = "Competition Format",
					DetailText = competition.GameFormat.GetName()
				});
			}

			// "F" formats with two decimals, and a trailing "00" is dropped: 25.00 shows as "$25",
			// while 12.50 stays "$12.50". A zero fee shows "Free Entry".
			var entryFee = competition.GetDefaultDivision().EntryFee;
			string feeStr = entryFee.ToString("F");
			if (feeStr.Substring(feeStr.Length - 2, 2).Equals("00"))
			{
				feeStr = ((int)entryFee).ToString();
			}

			itemList.Add(new CompetitionDetailItem
			{
				Clickable = false,
				Enabled = true,
				TitleText = "Entry Fee",
				DetailText = entryFee > 0 ? ($"${feeStr} Registration") : "Free Entry"
			});

			itemList.Add(new CompetitionNotesItem
			{
				Clickable = false,
				Enabled = true,
				TitleLabel = "Rules & Information",
				Notes = competition.GetNotesValue(CompetitionNoteType.Rules)
			});

			return itemList;
		}

		/// <summary>
		/// Builds a picker item for the start or end row, seeded with that row's current date. The
		/// start minimum is now. The end minimum follows the same rule as in BuildItems, except
		/// that when locked it uses compEndTime captured at load. Picker changes are routed to
		/// UpdateDateTime.
		/// </summary>
		private CompetitionSelectDateTimeItem CompetitionSelectDateTimeItem(bool startTime)
		{
			var dateItem = Items.FirstOrDefault(x => x is CompetitionDateItem && ((CompetitionDateItem)x).Start == startTime) as CompetitionDateItem;
			DateTime? min = null;
			if (startTime)
			{
				min = DateTime.Now;
			}
			else
			{
				if (optionOne)
				{
					min = competition.StartTimeUtc.ToLocalTime().AddHours(CompetitionDefaults.CompetitionShortSpanHours);
				}
				else
				{
					min = compEndTime;
				}
			}
			var dateTimeItem = new CompetitionSelectDateTimeItem
			{
				Clickable = false,
				Start = startTime,
				DateTime = dateItem.Date,
				Min = min,
				DateTimeChangedAction = new System.Action<DateTime>(x => { UpdateDateTime(startTime, x); }),
				RemoveCell = () => { ViewManager.RemoveSelectDateTimeItem(startTime); }
			};
			return dateTimeItem;
		}
		
		/// <summary>
		/// Each of these three helpers builds a fresh picker item before asking the view to show
		/// it.
		/// </summary>
		private void ShowSelectTime(bool startTime)
		{
			var dateTimeItem = CompetitionSelectDateTimeItem(startTime);
			RunOnUiThread(() => { ViewManager.ShowSelectTime(dateTimeItem); });
		}

		private void ShowSelectDate(bool startTime)
		{
			var dateTimeItem = CompetitionSelectDateTimeItem(startTime);
			RunOnUiThread(() => { ViewManager.ShowSelectDate(dateTimeItem); });
		}

		private void SelectDateTimeAction(bool startTime)
		{
			var dateTimeItem = CompetitionSelectDateTimeItem(startTime);
			RunOnUiThread(() => { ViewManager.DateTimeItemSelected(dateTimeItem); });
		}

		/// <summary>
		/// Reads GameFormat.Value, so the request must carry a format from load.
		/// </summary>
		private void SelectRoundType()
		{
			RunOnUiThread(() => { ViewManager.ShowRoundTypeSelectView(updateCompetitionRequest.GameFormat.Value); });
		}
		
		/// <summary>
		/// Applies a picked date in three steps. When locked, the end is first clamped so it is not
		/// earlier than the original end. The value is then stored in UTC and its row refreshed.
		/// Finally the minimum span is enforced on the end row.
		/// </summary>
		protected virtual void UpdateDateTime(bool startTime, DateTime dateTime)
		{
			if (!optionOne && !startTime)
			{
				if (dateTime < competition.EndTimeUtc.ToLocalTime())
				{
					dateTime = competition.EndTimeUtc.ToLocalTime();
				}
			}

			if (startTime)
			{
				updateCompetitionRequest.StartDateTimeUtc = dateTime.ToUniversalTime();
			}
			else
			{
				updateCompetitionRequest.EndDateTimeUtc = dateTime.ToUniversalTime();
			}

			var item = Items.FirstOrDefault(x => x is CompetitionDateItem && ((CompetitionDateItem)x).Start == startTime);
			var itemPos = Items.IndexOf(item);
			if (item != null)
			{
				((CompetitionDateItem)item).Date = dateTime;
				RunOnUiThread(() => { ViewManager.UpdateRowData(itemPos); });
			}

			// If the end is not at least CompetitionShortSpanHours after the start, the end is
			// pushed to start plus that span. For example, with a 2-hour span, a start of 10:00
			// and an end of 11:00 moves the end to 12:00. Moving the start later can therefore
			// also move the end.
			if (updateCompetitionRequest.StartDateTimeUtc >= updateCompetitionRequest.EndDateTimeUtc ||
			    updateCompetitionRequest.EndDateTimeUtc - updateCompetitionRequest.StartDateTimeUtc <
			    new TimeSpan(CompetitionDefaults.CompetitionShortSpanHours, 0, 0))
			{
				item = Items.FirstOrDefault(x => x is CompetitionDateItem && ((CompetitionDateItem)x).Start == false);
				itemPos = Items.IndexOf(item);
				if (item != null)
				{
					updateCompetitionRequest.EndDateTimeUtc =
							updateCompetitionRequest.StartDateTimeUtc.Value.AddHours(CompetitionDefaults
									.CompetitionShortSpanHours);
					((CompetitionDateItem)item).Date = updateCompetitionRequest.EndDateTimeUtc.Value.ToLocalTime();
					RunOnUiThread(() => { ViewManager.UpdateRowData(itemPos); });
				}
			}
		}

		/// <summary>
		/// Commits the format last passed to UpdateRoundType(GameFormat) into both the format row
		/// and the request, then refreshes that row.
		/// </summary>
		public void UpdateRoundType()
		{
			var item = Items.FirstOrDefault(x => x is CompetitionRoundTypeItem);
			var itemPos = Items.IndexOf(item);
			(item as CompetitionRoundTypeItem).SelectedRoundType = competitionFormatSelected.GetName();
			updateCompetitionRequest.GameFormat = competitionFormatSelected;
			RunOnUiThread(() => { ViewManager.UpdateRowData(itemPos); });
		}

		/// <summary>
		/// Returns the same format list that UpdateRoundType sends, but describes the format
		/// currently in the request. It needs a completed load.
		/// </summary>
		public List<ViewItem> GetGameFormatItems()
		{
			var itemList = new List<ViewItem>();
			itemList.AddRange(RoundTypeList);
			itemList.Add(GetSelectedRoundTypeDescription(updateCompetitionRequest.GameFormat.Value));
			return itemList;
		}
		#endregion

		/// <summary>
		/// Every item built here is clickable, and clicking it runs the supplied handler.
		/// </summary>
		internal static SelectableItem<T> CreateSelectableItem<T>(int id, string label, T data, System.Action clickHandler)
		{
			return new SelectableItem<T>
			{
				Id = id,
				Label = label,
				Data = data,
				Clickable = true,
				Click = clickHandler
			};
		}
	}
}
