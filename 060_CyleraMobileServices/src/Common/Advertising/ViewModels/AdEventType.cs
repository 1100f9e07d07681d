namespace Cylera.Mobile.Services.Common.Advertising.ViewModels
{
	public enum AdEventType
	{
		Unknown,
		AdEvent
	}
}
