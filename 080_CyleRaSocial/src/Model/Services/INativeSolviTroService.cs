/*
 * Contract for a platform-side source of the CCPA consent string, keyed on CCPAStringKey by
 * default.
 */
namespace Cylera.Social.Model.Services
{
    public interface INativeSolviTroService
    {
         string GetCCPAString(string key = SolviTroConstants.CCPAStringKey);
    }
}
