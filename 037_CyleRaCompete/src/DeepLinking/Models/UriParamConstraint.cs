/*
 * Character classes a URI parameter may be limited to; Default is 0.
 */
namespace CyleRa.Compete.DeepLinking.Models
{
    public enum UriParamConstraint
    {
        Default,
        Letters,
        Numeric,
        Alphanumeric
    }
}
