/*
 * RecyclerView adapter that lists the round-setup options for the selected scoring type and reads
 * each row from the ScoringSettings of RoundSetupManager. ItemCount and GetTypeIndex walk the same
 * fixed row order: scoring type, stat tracking, handicap, handicap percentage, pickups, skins,
 * carryover, then teams. Scoring type and handicap rows always appear, and each other row appears
 * only when its ScoringType flag is set, so the two methods must change together. Handicap,
 * pickups and carryover rows are switch holders that write straight into ScoringSettings. The
 * other rows are action holders whose taps are forwarded as action strings through
 * OnUserActionEvent to the owning fragment. RoundSetupManager must be set before the list is
 * counted or bound, since every row reads through it.
 */
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using System;
using Android.Views;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class GameDetailViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// A public delegate field rather than an event, so owners add and remove handlers
        /// directly; every invocation here passes a null sender.
        /// </summary>
        public EventHandler<StringEventArgs> OnUserActionEvent;

        /// <summary>
        /// When false, the handicap switch is drawn disabled, and a toggle raises the
        /// explain-handicap action instead of changing the setting.
        /// </summary>
        public bool IsHandicapScoringAllowed { get; set; }

        public RoundSetupManager RoundSetupManager { get; set; }

        protected ScoringSettings ScoringSettings => RoundSetupManager.ScoringSettings;

        protected ScoringType ScoringType => ScoringSettings.ScoringType;

        protected virtual void TriggerUserAction(string action)
        {
            OnUserActionEvent?.Invoke(null, new StringEventArgs(action));
        }

        /// <summary>
        /// These three view types get switch rows and all others get action rows;
        /// OnCreateViewHolder and OnBindViewHolder both call this, so the holder kind always
        /// matches the type.
        /// </summary>
        protected virtual bool IsSwitchType(int viewType) => viewType == HandicapType || viewType == PickupsType || viewType == CarryoverType;

        /// <summary>
        /// Forwards action-row taps unchanged except that the holder sender is replaced with null.
        /// </summary>
        protected virtual void OnUserAction(object sender, StringEventArgs args)
        {
            OnUserActionEvent?.Invoke(null, args);
        }

        protected virtual void OnSwitchChange(object sender, BoolEventArgs args)
        {
            // ActionKey was set in OnBindViewHolder, so it names the setting the row currently
            // shows, even on a recycled holder.
            TextSwitchViewHolder textSwitchViewHolder = sender as TextSwitchViewHolder;
            string action = textSwitchViewHolder.ActionKey;
            if (action == CoursePlayModuleAction.ToggleHandicapScoring)
            {
                // If handicaps are not all defined, the setting is left unchanged and the user is
                // asked to define them.
                if (IsHandicapScoringAllowed)
                {
                    ScoringSettings.IsHandicapScoring = args.Value;
                    return;
                }

                TriggerUserAction(CoursePlayModuleAction.ExplainDefineHandicap);
            }
            else if (action == CoursePlayModuleAction.TogglePickups)
            {
                ScoringSettings.IsPickups = args.Value;
            }
            else if (action == CoursePlayModuleAction.ToggleCarryover)
            {
                ScoringSettings.IsCarryover = args.Value;
            }
        }

        /// <summary>
        /// Must agree with GetTypeIndex. For example, with only stat tracking and skins allowed, it
        /// counts 1 + 1 + 1 + 1 = 4 rows: scoring type, stat tracking, handicap and skins.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                int count = 1;
                if (ScoringType.IsAllowStatTracking)
                {
                    count++;
                }

                count++;
                if (ScoringType.IsAllowHandicapPercentage)
                {
                    count++;
                }

                if (ScoringType.IsAllowPickups)
                {
                    count++;
                }

                if (ScoringType.IsSkinsEvent)
                {
                    count++;
                }

                if (ScoringType.IsAllowCarryover)
                {
                    count++;
                }

                if (ScoringType.IsTeamEvent)
                {
                    count++;
                }

                return count;
            }
        }

        /// <summary>
        /// The view type is the first item of the tuple from GetTypeIndex.
        /// </summary>
        public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

        /// <summary>
        /// View type ids; each is distinct, and IsSwitchType and OnBindViewHolder compare against
        /// them.
        /// </summary>
        protected static int ScoringTypeType = 0;
        protected static int StatTrackingType = 1;
        protected static int HandicapType = 2;
        protected static int HandicapPercentageType = 3;
        protected static int PickupsType = 4;
        protected static int SkinsType = 5;
        protected static int CarryoverType = 6;
        protected static int TeamType = 7;

        /// <summary>
        /// Steps past each row that is present, decrementing position until it reaches 0. With stat
        /// tracking and skins allowed, position 3 becomes 2 after scoring type, 1 after stat
        /// tracking and 0 after handicap; the handicap percentage and pickups rows are skipped as
        /// absent, so the skins row returns SkinsType. The second tuple item is 0 in every return.
        /// </summary>
        protected virtual Tuple<int, int> GetTypeIndex(int position)
        {
            if (position == 0) return new Tuple<int, int>(ScoringTypeType, 0);
            position--;
            if (ScoringType.IsAllowStatTracking)
            {
                if (position == 0) return new Tuple<int, int>(StatTrackingType, 0);
                position--;
            }
            if (position == 0) return new Tuple<int, int>(HandicapType, 0);
            position--;
            if (ScoringType.IsAllowHandicapPercentage)
            {
                if (position == 0) return new Tuple<int, int>(HandicapPercentageType, 0);
                position--;
            }
            if (ScoringType.IsAllowPickups)
            {
                if (position == 0) return new Tuple<int, int>(PickupsType, 0);
                position--;
            }
            if (ScoringType.IsSkinsEvent)
            {
                if (position == 0) return new Tuple<int, int>(SkinsType, 0);
                position--;
            }
            if (ScoringType.IsAllowCarryover)
            {
                if (position == 0) return new Tuple<int, int>(CarryoverType, 0);
                position--;
            }
            if (ScoringType.IsTeamEvent)
            {
                if (position == 0) return new Tuple<int, int>(TeamType, 0);
                position--;
            }
            // Reached only for a position at or past ItemCount, or a negative one, since position
            // then never hits 0.
            throw new Exception("Code changes here must be consistent with ItemCount");
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater layoutInflater = LayoutInflater.From(parent.Context);
            bool isSwitchType = IsSwitchType(viewType);
            if (isSwitchType)
            {
                View switchView = layoutInflater.Inflate(Resource.Layout.item_text_switch, parent, false);
                var switchHolder = new TextSwitchViewHolder(switchView);
                switchHolder.EndSwitch.SetPrimaryStyle();
                // Each holder is subscribed once when created; recycling rebinds only its
                // ActionKey and state, so no handler is added twice.
                switchHolder.OnSwitchChangeEvent += OnSwitchChange;
                return switchHolder;
            }

            // Team rows use their own layout but share the action holder class with the other
            // action rows.
            int resource = viewType == TeamType ? Resource.Layout.item_team_structure_course_play : 
                Resource.Layout.item_round_setup_action_course_play;
            View actionView = layoutInflater.Inflate(resource, parent, false);
            var viewHolder = new ViewHolders.RoundSetupActionViewHolder(actionView);
            viewHolder.OnActionEvent += OnUserAction;
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Tuple<int, int> typeTuple = GetTypeIndex(position);
            int type = typeTuple.Item1;
            bool isSwitchType = IsSwitchType(type);
            if (isSwitchType) 
            {
                var view = holder as TextSwitchViewHolder;
                var actionKey = "";
                var titleText = "";
                // Defaults for the switch state; pickups and carryover rows are always enabled,
                // and only handicap can be disabled.
                bool enable = true;
                bool isOn = false;
                if (type == HandicapType)
                {
                    actionKey = CoursePlayModuleAction.ToggleHandicapScoring;
                    titleText = RoundSetupResource.HandicapScoring;
                    isOn = ScoringSettings.IsHandicapScoring;
                    enable = IsHandicapScoringAllowed;
                }
                else if (type == PickupsType)
                {
                    actionKey = CoursePlayModuleAction.TogglePickups;
                    titleText = RoundSetupResource.AllowPickups;
                    isOn = ScoringSettings.IsPickups;
                }
                else if (type == CarryoverType)
                {
                    actionKey = CoursePlayModuleAction.ToggleCarryover;
                    titleText = RoundSetupResource.Carryovers;
                    isOn = ScoringSettings.IsCarryover;
                }

                view.ActionKey = actionKey;
                view.Text = titleText;
                view.IsOn = isOn;
                view.EndSwitch.Enabled = enable;
            }
            else
            {
                var viewHolder = holder as ViewHolders.RoundSetupActionViewHolder;
                var actionKey = "";
                var titleText = "";
                var valueText = "";
                if (type == ScoringTypeType)
                {
                    actionKey = CoursePlayModuleAction.SelectScoringType;
                    titleText = RoundSetupResource.ScoringType;
                    valueText = ScoringType.GetDisplayName();
                }
                else if (type == StatTrackingType)
                {
                    actionKey = CoursePlayModuleAction.SelectStatTracking;
                    titleText = RoundSetupResource.StatTracking;
                    valueText = RoundSetupResource.TrackingDimensions.Invoke(ScoringSettings);
                }
                else if (type == HandicapPercentageType)
                {
                    actionKey = CoursePlayModuleAction.SetHandicapPercentage;
                    titleText = RoundSetupResource.HandicapPercentage;
                    valueText = ScoringSettings.HandicapPercentage.ToString();
                }
                else if (type == SkinsType)
                {
                    actionKey = CoursePlayModuleAction.SetSkinValue;
                    titleText = RoundSetupResource.SkinValue;
                    valueText = ScoringSettings.SkinValue.ToString();
                }
                else if (type == TeamType)
                {
                    actionKey = CoursePlayModuleAction.SetTeams;
                    titleText = RoundSetupResource.Teams;
                    // Until team 1 has members, the row shows the plain Teams title with an empty
                    // value. A null list makes the comparison false, so it is handled the same as
                    // an empty one.
                    if (RoundSetupManager.Team1UserIds?.Count > 0)
                    {
                        Tuple<string, string> teamStructure = GetTeamStructureText();
                        titleText = teamStructure.Item1;
                        valueText = teamStructure.Item2;
                    }
                }

                viewHolder.ActionKey = actionKey;
                viewHolder.StartText = titleText;
                viewHolder.EndText = valueText;
            }
        }

        /// <summary>
        /// Builds the row's title and value from the resource formatter, using the players in the
        /// round and the team 1 ids.
        /// </summary>
        protected virtual Tuple<string, string> GetTeamStructureText() => RoundSetupResource.TeamStructure.Invoke(
            RoundSetupManager.CyleRaUser, RoundSetupManager.ScoringUser, RoundSetupManager.FriendsInPlay, RoundSetupManager.Team1UserIds);
    }
}
