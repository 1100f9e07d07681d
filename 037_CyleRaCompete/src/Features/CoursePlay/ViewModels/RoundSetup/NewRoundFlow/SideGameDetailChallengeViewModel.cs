using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using Golf.Abstractions.Models.Money;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow
{
    /// <summary>
    /// Detail of the side game kept in the data container, with an amount played on each of the
    /// selected variant's stages. Adding selects the variant and, for an amount above zero, keeps a
    /// round challenge for it in the round setup whose total is split back over the stages when the
    /// round starts.
    /// </summary>
    public class SideGameDetailChallengeViewModel : BaseViewModel
    {
        protected ISideGameDetailChallengeViewManager ViewManager { get; }
        protected IRoundSetupService RoundSetupService { get; }

        /// <summary>
        /// Set when an existing round's game is changed rather than a new one added.
        /// </summary>
        public bool EditMode { get; set; }

        public SideGameTemplateItem SideGameItem { get; }
        public SideGameTemplateVariantItem SelectedVariant { get; protected set; }
        public IList<SelectSideGameVariantItem> VariantSelectionItems { get; protected set; }
        public string NameText => SelectedVariant?.DisplayName ?? SideGameItem?.Name;
        public string DescriptionText => SelectedVariant?.ShortDescription ?? SideGameItem?.ShortDescription;
        public string DetailsText => SelectedVariant?.StageDetails;

        /// <summary>
        /// The amount played on each stage; zero plays the game without a challenge.
        /// </summary>
        public int ChallengeAmountValue { get; protected set; }

        /// <summary>
        /// A variant without named stages counts as one stage.
        /// </summary>
        public int StageCount => Math.Max(1, SelectedVariant?.Data?.StageNames?.Count ?? 0);

        public int TotalChallengeAmountValue => ChallengeAmountValue * StageCount;

        public string TotalAmountDescriptionText => StageCount > 1
            ? $"Total for {StageCount} stages at {ChallengeAmountValue} each"
            : "Total";

        public string PrimaryActionText => EditMode
            ? "Update Game"
            : TotalChallengeAmountValue > 0 ? "Add Game and Challenge" : "Add Game";

        public SideGameDetailChallengeViewModel(ISideGameDetailChallengeViewManager viewManager, IDataContainer dataContainer) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            RoundSetupService = Locator.Get<IRoundSetupService>();
            SideGameItem = dataContainer.Get<SideGameTemplateItem>();
        }

        public void Initialize()
        {
            // Keeps a variant chosen earlier; otherwise the first one, or none when the game has
            // no variants.
            if (SelectedVariant == null)
            {
                SelectedVariant = SideGameItem?.Variants?.FirstOrDefault();
                ChallengeAmountValue = GetSavedAmount(SelectedVariant);
            }

            UpdateVariantOptions();

            RunOnUiThread(ViewManager.UpdateSideGameUi);
        }

        /// <summary>
        /// A negative amount counts as none.
        /// </summary>
        public void UpdateChallengeAmount(int amount)
        {
            ChallengeAmountValue = Math.Max(0, amount);

            RunOnUiThread(ViewManager.UpdateTotalAmountView);
        }

        /// <summary>
        /// With no variant selected, this only closes the view. A challenge kept earlier for the
        /// variant is replaced, and dropped when the amount is now zero.
        /// </summary>
        public void AddSideGameAndChallenge()
        {
            if (SelectedVariant != null)
            {
                // confirm game is selected
                SelectedVariant.TriggerOnClick(false);

                var challenges = RoundSetupService.SideGameChallenges ?? new List<ChallengeConfigurationBase>();
                challenges = challenges.Where(x => x.SideGameTemplateVariantId != SelectedVariant.TemplateVariantId).ToList();

                if (TotalChallengeAmountValue > 0)
                {
                    challenges.Add(new RoundChallengeConfiguration
                    {
                        SideGameTemplateVariantId = SelectedVariant.TemplateVariantId,
                        ChallengeTitle = NameText,
                        ChallengeSubTitle = SelectedVariant.Name,
                        CurrencyCode = CurrencyCode.Unknown,
                        ChallengeAmount = TotalChallengeAmountValue
                    });
                }

                RoundSetupService.SideGameChallenges = challenges;
            }

            // close the view
            RunOnUiThread(ViewManager.CloseView);
        }

        protected int GetSavedAmount(SideGameTemplateVariantItem variant)
        {
            var saved = RoundSetupService.SideGameChallenges?
                .OfType<RoundChallengeConfiguration>()
                .FirstOrDefault(x => x.SideGameTemplateVariantId == variant?.TemplateVariantId);

            return saved == null ? 0 : (int)(saved.ChallengeAmount / StageCountOf(variant));
        }

        protected static int StageCountOf(SideGameTemplateVariantItem variant) => Math.Max(1, variant?.Data?.StageNames?.Count ?? 0);

        protected void UpdateVariantOptions()
        {
            // Rebuilt after every selection so only the current variant is shown checked.
            VariantSelectionItems = SideGameItem?.Variants?.Select(GetSelectionItem).ToList() ?? new List<SelectSideGameVariantItem>();
        }

        protected SelectSideGameVariantItem GetSelectionItem(SideGameTemplateVariantItem sideGameVariantItem)
        {
            var item = new SelectSideGameVariantItem
            {
                Data = sideGameVariantItem,
                Clickable = true,
                Click = () => OnSideGameVariantSelected(sideGameVariantItem)
            };
            item.SetCheckedDecoration(SelectedVariant == sideGameVariantItem);
            return item;
        }

        protected void OnSideGameVariantSelected(SideGameTemplateVariantItem sideGameVariantItem)
        {
            SelectedVariant = sideGameVariantItem;
            UpdateVariantOptions();
            RunOnUiThread(ViewManager.UpdateSideGameUi);
        }
    }
}
