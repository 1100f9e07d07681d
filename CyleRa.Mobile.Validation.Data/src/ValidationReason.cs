namespace CyleRa.Mobile.Validation.Data
{
    /// <summary>
    /// The outcome of a validator. The parts name the passing outcome differently (None, Valid,
    /// Ok, Success); they are one value.
    /// </summary>
    public enum ValidationReason
    {
        None,
        Invalid,
        PersonNameContainsCharacters,
        Valid = None,
        Ok = None,
        Success = None
    }
}
