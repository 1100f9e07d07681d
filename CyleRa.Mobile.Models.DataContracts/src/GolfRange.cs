namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The kind of range or product a facility sells tee times for.
    /// </summary>
    public enum GolfRange
    {
        Unknown,
        None,
        Golf,
        Ppf,
        IncludeRangeBall,
        Local,
        Pass,
        VirtualOnly,
        TopGolf,
        SingleTopGolfRange,
        TopGolfBucket,
        TopgolfFallsChurch,
        TopgolfMediaCity
    }
}
