namespace Cylera.Mobile.Services.Common.Advertising
{
	public interface IAdManager
	{
		IAdManagerConfiguration Configuration { get; set; }
	}
}
