/*
 * Declares a read-only teetime result item that an implementer reports as selected.
 */
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public interface IMultirateActionsProvider
    {
        ItemTeetimeResult SelectedItemResult { get;  }
    }
}
