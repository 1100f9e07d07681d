/*
 * Source of the version configuration; the service calls it only on cache misses.
 */
using System.Threading.Tasks;
using Cylera.Mobile.Force.Upgrade.Business.Models;

namespace Cylera.Mobile.Force.Upgrade.Business.Services
{
public interface IAppVersionServiceProvider
{
    Task<AppVersion> GetAppVersionConfiguration();
}
}
