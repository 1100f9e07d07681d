/*
 * Presentation styles for an alert; Default is the zero value and Sheet is the alternative.
 */
namespace CyleRa.Compete.Alerts.Models
{
	public enum AlertStyle
	{
		Default = default,
		Sheet
	}
}
