/*
 * Reads the SmartPlay switch from app config on each access, giving false whenever the configs or
 * their SmartPlay section are null.
 */
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Services.SmartPlay
{
    public static class SmartPlayUtil
    {
        public static bool IsSmartPlayEnabled => AppConfigService.Configs?.SmartPlay?.IsSmartPlayEnabled ??false;
    }
}
