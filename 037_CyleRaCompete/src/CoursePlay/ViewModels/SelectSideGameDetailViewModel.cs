/*
 * Detail screen for one side game template, which is read from the data container. The first
 * variant is chosen by default. Selecting a variant rebuilds the variant items so only that one is
 * checked, then refreshes the UI. The name, description and details texts prefer the selected
 * variant over the template. AddSideGame triggers the chosen variant's click with false and closes
 * the view.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.DataContainer.Interfaces;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class SelectSideGameDetailViewModel : BaseViewModel
    {
        protected ISelectSideGameDetailViewManager ViewManager => BaseViewManager as ISelectSideGameDetailViewManager;

        public SideGameTemplateItem SideGameItem { get; }
        public SideGameTemplateVariantItem SelectedVariant { get; protected set; }
        public IList<SelectSideGameVariantItem> VariantSelectionItems { get; protected set; }
        public string IconUrl => SideGameItem?.IconUrl;
        public string NameText => SelectedVariant?.DisplayName ?? SideGameItem?.Name;
        public string DescriptionText => SelectedVariant?.ShortDescription ?? SideGameItem?.ShortDescription;
        public string DetailsText => SelectedVariant?.StageDetails;
        public bool AddSideGameEnabled => SelectedVariant != null;

        public SelectSideGameDetailViewModel(ISelectSideGameDetailViewManager viewManager, IDataContainer dataContainer) : base(viewManager)
        {
            // Read once at construction and never replaced.
            SideGameItem = dataContainer.Get<SideGameTemplateItem>();
        }

        public void Initialize()
        {
            // An existing selection is kept if Initialize runs again.
            if (SelectedVariant == null)
            {
                // With no variants the selection stays null, which disables adding and leaves
                // DetailsText null.
                var selected = SideGameItem?.Variants?.FirstOrDefault();
                SelectedVariant = selected;
            }

            UpdateVariantOptions();

            RunOnUiThread(ViewManager.UpdateUi);
        }

        /// <summary>
        /// With no selected variant, only the close step has an effect.
        /// </summary>
        public void AddSideGame()
        {
            // confirm game is selected
            SelectedVariant?.TriggerOnClick(false);

            // close the view
            RunOnUiThread(ViewManager.CloseView);
        }

        protected void UpdateVariantOptions()
        {
            // The whole list is rebuilt on each call. It is null when the template has no variant
            // list.
            VariantSelectionItems = SideGameItem.Variants?.Select(GetSelectionItem).ToList();
        }

        protected SelectSideGameVariantItem GetSelectionItem(SideGameTemplateVariantItem sideGameVariantItem)
        {
            // Example: with three variants and the second selected, only the second item is
            // checked.
            var isChecked = SelectedVariant == sideGameVariantItem;
            var item = new SelectSideGameVariantItem
            {
                Data = sideGameVariantItem,
                Clickable = true,
                Click = () => OnSideGameVariantSelected(sideGameVariantItem)
            };
            item.SetCheckedDecoration(isChecked);
            return item;
        }

        protected void OnSideGameVariantSelected(SideGameTemplateVariantItem sideGameVariantItem)
        {
            // Selecting the already-selected variant still rebuilds the list and refreshes the UI.
            SelectedVariant = sideGameVariantItem;
            UpdateVariantOptions();
            RunOnUiThread(ViewManager.UpdateUi);
        }
    }
}
