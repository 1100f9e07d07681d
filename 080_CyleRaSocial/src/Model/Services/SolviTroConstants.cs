/*
 * Holds the string keys for consent data and the default display texts that go with some of them.
 */
namespace Cylera.Social.Model.Services
{
    public class SolviTroConstants
    {
        public const string CCPAStringKey = "IABUSPrivacy_String";
        public const string CCPAPrimaryCategoryKey = "SPD_BG";
        public const string CCPASecondaryCategoryKey = "dummy";
        /// <summary>
        /// Each key with a matching DefaultValue forms a (key, defaultVal) pair for
        /// ISolviTroService.GetStringTextFromData; DescriptionTextKey and AlwaysActiveKey have no
        /// default here.
        /// </summary>
        public const string TitleDataKey = "titleText";
        public const string TitleDefaultValue = "Do Not Sell my Personal Information";
        public const string ConfirmDataKey = "savePreferencesButtonText";
        public const string ConfirmDefaultValue = "Confirm My Choices";
        public const string DescriptionTextKey = "descriptionText";
        public const string GroupSectionTitleTextKey = "groupSectionTitle";
        public const string GroupSectionTitleDefaultValue = "Manage Preferences";
        public const string AlwaysActiveKey = "purposeListItemAlwaysActiveLabelText";
    }
}
