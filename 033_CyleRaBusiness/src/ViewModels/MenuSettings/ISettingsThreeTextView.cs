namespace CyleRa.Business.ViewModels.MenuSettings
{
    public interface ISettingsThreeTextView
    {
        string MainText { get; set; }
        string SubText { get; set; }
        string EndText { get; set; }
        void SetHiddenArrow(bool hidden);
    }
}
