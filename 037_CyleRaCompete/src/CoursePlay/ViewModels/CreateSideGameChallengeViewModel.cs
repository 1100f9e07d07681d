/*
 * Backs the dialog for creating one side-game challenge. The constructor takes a
 * CreateSideGameChallengeItem from the data container, and the user then picks an amount preset or
 * types a custom amount. On save, a RoundChallengeConfiguration is built and handed to the item's
 * SaveChallenge callback, then the view closes. The amount is held in one
 * IntegerCurrencyValueFormatter, which both the numeric and text properties read, and preset
 * changes rewrite it through OnSelectedAmountPresetChanged. Initialize must run after construction
 * so the default preset sets the amount; each public action then asks the view manager, on the UI
 * thread, to redraw what changed.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Library.ValueFormatters;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using Golf.Abstractions.Models.Money;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class CreateSideGameChallengeViewModel : BaseViewModel
    {
        #region Types

        /// <summary>
        /// Each preset maps to a fixed amount in OnSelectedAmountPresetChanged and to a label in
        /// GetAmountPresetCopy; only Preset3 makes the amount editable.
        /// </summary>
        public enum AmountPreset
        {
            Preset1,
            Preset2,
            Preset3,
            // The names the challenge dialog gives the presets: a penny (1), a nickel (5), custom.
            Penny = Preset1,
            Nickel = Preset2,
            Custom = Preset3
        }

        #endregion

        /// <summary>
        /// The cast gives null when the base view manager does not implement this interface, and
        /// the later calls through it would then throw.
        /// </summary>
        protected ICreateSideGameChallengeViewManager ViewManager => (BaseViewManager as ICreateSideGameChallengeViewManager);
        protected IntegerCurrencyValueFormatter AmountValueFormatter { get; }

        protected CreateSideGameChallengeItem CreateChallengeItem { get; }
        /// <summary>
        /// Null when the data container held no create item, so the display properties below return
        /// null instead of throwing.
        /// </summary>
        protected SideGameTemplateVariantItem SideGameVariantItem => CreateChallengeItem?.SideGameItem;

        /// <summary>
        /// Unlike its neighbours this has no null check, so it throws if the container held no
        /// create item.
        /// </summary>
        public SideGameChallengeType ChallengeType => CreateChallengeItem.ChallengeType;
        public string ChallengeTypeText => ChallengeType.GetName();
        public string GameIconUrl => SideGameVariantItem?.IconUrl;
        public string GameNameText => SideGameVariantItem?.DisplayName;
        public string GameVariantNameText => SideGameVariantItem?.Name;
        public IList<CustomerProfileViewItem> GolferItems => CreateChallengeItem?.GolferItems;
        public string AmountDescriptionText
        {
            get
            {
                // A missing variant, data or stage list counts as 0. Example: three stage names
                // give "split across three (3) games"; 0 or more than 8 falls to "the", as in "the
                // (0) games".
                var stageCount = SideGameVariantItem?.Data?.StageNames?.Count ?? 0;
                var stageCountText = stageCount switch
                {
                    1 => "one",
                    2 => "two",
                    3 => "three",
                    4 => "four",
                    5 => "five",
                    6 => "six",
                    7 => "seven",
                    8 => "eight",
                    _ => "the"
                };
                return $"The total challenge amount will be split across {stageCountText} ({stageCount}) games within {GameNameText}.";
            }
        }

        /// <summary>
        /// Starts at the enum default Preset1, before any amount has been set from a preset.
        /// </summary>
        AmountPreset _selectedAmountPreset;
        public AmountPreset SelectedAmountPreset
        {
            get => _selectedAmountPreset;
            protected set
            {
                // Choosing the already selected preset does nothing, so it does not reset a custom
                // amount the user typed.
                if (_selectedAmountPreset != value)
                {
                    _selectedAmountPreset = value;
                    OnSelectedAmountPresetChanged();
                }
            }
        }

        public decimal ChallengeAmountValue
        {
            // The formatter stores a float, so every get and set converts between float and
            // decimal.
            get => (decimal)AmountValueFormatter.FloatValue;
            set => AmountValueFormatter.FloatValue = (float)value;
        }
        public string ChallengeAmountText => AmountValueFormatter.StringValue;
        /// <summary>
        /// SetChallengeAmountValue ignores typed text unless this is true.
        /// </summary>
        public bool ChallengeAmountEditable => SelectedAmountPreset == AmountPreset.Preset3;

        /// <summary>
        /// The Custom preset resets the amount to 0, so the challenge stays invalid and the primary
        /// action disabled until a positive amount is typed.
        /// </summary>
        public bool IsChallengeValid => (ChallengeAmountValue > 0m);
        public bool PrimaryActionEnabled => IsChallengeValid;

        public CreateSideGameChallengeViewModel(ICreateSideGameChallengeViewManager viewManager, IDataContainer dataContainer) : base(viewManager)
        {
            CreateChallengeItem = dataContainer.Get<CreateSideGameChallengeItem>();
            // Whole amounts only (no fraction digits), with integer digits limited to three by the
            // formatter settings.
            AmountValueFormatter = new IntegerCurrencyValueFormatter(string.Empty)
            {
                MaximumIntegerDigits = 3,
                FractionDigits = 0
            };
        }

        public void Initialize()
        {
            // Preset2 differs from the Preset1 default, so the setter fires and puts 5 into the
            // amount before the view reads it.
            SelectedAmountPreset = AmountPreset.Preset2;

            RunOnUiThread(() =>
            {
                ViewManager.UpdateUi();
                ViewManager.UpdateAmountValue();
                ViewManager.UpdatePrimaryAction();
                ViewManager.RestoreAmountPreset();
            });
        }

        public void SaveChallenge()
        {
            // An invalid amount saves nothing and leaves the view open.
            if (IsChallengeValid)
            {
                // SideGameVariantItem is used without a null check here.
                var challengeConfiguration = new RoundChallengeConfiguration
                {
                    SideGameTemplateVariantId = SideGameVariantItem.TemplateVariantId,
                    ChallengeTitle = GameNameText,
                    ChallengeSubTitle = GameVariantNameText,
                    CurrencyCode = CurrencyCode.Unknown,
                    ChallengeAmount = ChallengeAmountValue
                };

                // The callback gets the create item itself plus the new configuration; if no
                // callback is set, the view still closes.
                CreateChallengeItem.SaveChallenge?.Invoke(CreateChallengeItem, challengeConfiguration);

                RunOnUiThread(ViewManager.CloseView);
            }
        }

        public void SetChallengeAmountPreset(AmountPreset amountPreset)
        {
            SelectedAmountPreset = amountPreset;

            // Only the amount and primary action are redrawn, since a preset change affects
            // nothing else.
            RunOnUiThread(() => 
            {
                ViewManager.UpdateAmountValue();
                ViewManager.UpdatePrimaryAction();
            });
        }

        public void SetChallengeAmountValue(string amountText)
        {
            // With a fixed preset selected, typed text is dropped so it cannot override the preset
            // amount.
            if (ChallengeAmountEditable)
            {
                // Parsing the text into a value is left to the formatter; the view then shows its
                // formatted result.
                AmountValueFormatter.StringValue = amountText;

                RunOnUiThread(() =>
                {
                    ViewManager.UpdateAmountValue();
                    ViewManager.UpdatePrimaryAction();
                });
            }
        }

        public string GetAmountPresetCopy(AmountPreset amountPreset)
        {
            // Labels shown on the preset buttons; a value outside the three presets gets null.
            return amountPreset switch
            {
                AmountPreset.Preset1 => "1",
                AmountPreset.Preset2 => "5",
                AmountPreset.Preset3 => "Other",
                _ => null
            };
        }

        protected void OnSelectedAmountPresetChanged()
        {
            // Values outside the three presets match no case and leave the amount as it was.
            switch (SelectedAmountPreset)
            {
                case AmountPreset.Preset1:
                    ChallengeAmountValue = 1m;
                    break;
                case AmountPreset.Preset2:
                    ChallengeAmountValue = 5m;
                    break;
                case AmountPreset.Preset3:
                    ChallengeAmountValue = 0m; // Reset value
                    break;
            }
        }
    }
}
