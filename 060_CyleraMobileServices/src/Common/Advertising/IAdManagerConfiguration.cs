namespace Cylera.Mobile.Services.Common.Advertising
{
	public interface IAdManagerConfiguration
	{
		bool EnableAdPage { get; set; }
		bool EnableAdInterval { get; set; }
		bool AllowAdVariablesOverride { get; set; }
		string CurrentAppVersion { get; set; }
		string MinAppSupportedVersion { get; set; }
		string AdUnitId { get; set; }
		string DefaultButtonText { get; set; }
		string DefaultButtonPrimaryColorHex { get; set; }
		string DefaultButtonLabelColorHex { get; set; }
		string DefaultProgressBarColorHex { get; set; }
		double AdDurationInSeconds { get; set; }
		int AdIntervalInHours { get; set; }
	}
}
