/*
 * Byte-backed round setup errors; InvalidRoundSetup is 0, which is also the enum's default value.
 */
using Golf.Abstractions;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    public enum RoundSetupError : byte
    {
        InvalidRoundSetup,
        Unknown
    }
}
