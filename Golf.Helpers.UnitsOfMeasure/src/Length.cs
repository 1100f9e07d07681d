using System.Runtime.Serialization;

namespace Golf.Helpers.UnitsOfMeasure
{
    /// <summary>
    /// A measured length, as a search result's distance from the search point.
    /// </summary>
    [DataContract]
    public class Length
    {
    }
}
