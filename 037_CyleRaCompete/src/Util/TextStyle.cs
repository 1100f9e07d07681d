namespace CyleRa.Compete.Util
{
    /// <summary>
    /// The text size and weight of a control, applied by each platform's theming.
    /// </summary>
    public enum TextStyle
    {
        Primary,
        Big,
        Body,
        BodyLightHighEmphasis,
        Bold,
        Button,
        ButtonDefault,
        ButtonPrimary,
        ButtonText,
        OpenSansBold,
        PrimaryButton,
        Secondary,
        Semibold,
        SubheadBold,
        TextButtonBrandWhite,
    }
}
