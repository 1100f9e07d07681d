namespace Cylera.Mobile.Services.Common.Advertising.ViewModels
{
	public interface IAdEvent
	{
		string Image { get; set; }
		string ButtonPrimaryColorHex { get; set; }
		string ButtonLabelColorHex { get; set; }
		string ProgressBarColorHex { get; set; }
		string ButtonText { get; set; }
	}
}
