using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    /// <summary>
    /// Has no zero member, so an unset value matches neither support type.
    /// </summary>
    [DataContract]
    public enum CharitySupportType
    {
        [EnumMember]
        FreeForm = 1,
        [EnumMember]
        NearestDollarRounding = 2,
        // The name the checkout screens use for the round-up type.
        RoundUp = NearestDollarRounding
    }
}
