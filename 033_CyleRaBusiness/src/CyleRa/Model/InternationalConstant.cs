using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Model
{
    /// <summary>
    /// Country settings from the app's configuration file.
    /// </summary>
    public static class InternationalConstant
    {
        /// <summary>
        /// The country codes listed first in country pickers, in file order; empty when absent.
        /// </summary>
        public static IEnumerable<string> FirstCountries { get; private set; } =
            CyleRaAppConfig.GetSection("firstCountries")?.GetChildren().Select(c => c.Value).ToList() ?? new List<string>();
    }
}
