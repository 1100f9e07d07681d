/*
 * Shows an alert and completes asynchronously with the action the user picked.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;

namespace CyleRa.Compete.Alerts.Interfaces
{
	public interface IAlertPresenter
	{
		Task<AlertAction> PresentAlertAsync(Alert alert);
	}
}
