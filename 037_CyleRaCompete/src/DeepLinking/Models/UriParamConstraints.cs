using System.Collections.Generic;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Compete.DeepLinking.Models
{
    /// <summary>
    /// Specifies the constraints (such as mandatory and default values) for a URI string
    /// </summary>
    public class UriParamConstraints : Dictionary<string, UriParamConstraint>
    {

    }
}
