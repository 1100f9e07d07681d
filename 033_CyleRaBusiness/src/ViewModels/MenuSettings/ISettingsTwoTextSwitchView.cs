namespace CyleRa.Business.ViewModels.MenuSettings
{
    public interface ISettingsTwoTextSwitchView
    {
        string MainText { get; set; }
        string SubText { get; set; }
        bool IsSwitchOn { get; set; }
    }
}
