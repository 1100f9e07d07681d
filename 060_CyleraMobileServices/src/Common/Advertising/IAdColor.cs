namespace Cylera.Mobile.Services.Common.Advertising
{
	public interface IAdColor
	{
		int Red { get; set; }
		int Green { get; set; }
		int Blue { get; set; }
		int Alpha { get; set; }
	}
}
