namespace Cylera.Mobile.Services.Common.Advertising
{
	public class AdManagerConfiguration : IAdManagerConfiguration
	{
		public bool EnableAdPage { get; set; }
		public bool EnableAdInterval { get; set; }
		public bool AllowAdVariablesOverride { get; set; }
		public string CurrentAppVersion { get; set; }
		public string MinAppSupportedVersion { get; set; }
		public string AdUnitId { get; set; }
		public string DefaultButtonText { get; set; }
		public string DefaultButtonPrimaryColorHex { get; set; }
		public string DefaultButtonLabelColorHex { get; set; }
		public string DefaultProgressBarColorHex { get; set; }
		public double AdDurationInSeconds { get; set; }
		public int AdIntervalInHours { get; set; }
	}
}
