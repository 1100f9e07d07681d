namespace CyleRa.Compete.Util
{
    /// <summary>
    /// The look of a control (background and text colour), applied by each platform's theming.
    /// </summary>
    public enum ControlStyle
    {
        Default,
        Accent,
        BrandGold,
        ButtonPrimaryLight,
        ButtonSecondaryDark,
        Danger,
        DarkModal,
        DefaultButton,
        Disabled,
        Empty,
        Enabled,
        Explore,
        Gray,
        Highlighted,
        Important,
        Negative,
        NeutralDarkest,
        Orange,
        PodiumEarnings,
        Primary,
        PrimaryActionOutline,
        PrimaryButton,
        PrimaryButtonDisabled,
        PrimaryDark,
        PrimaryDisabled,
        RedText,
        Secondary,
        SecondaryButton,
        SecondaryDefault,
        SecondaryFill,
        SmallPrimary,
        Success,
        TealText,
        TealTextGhost,
        TextPrimary,
        TextSecondary,
    }
}
