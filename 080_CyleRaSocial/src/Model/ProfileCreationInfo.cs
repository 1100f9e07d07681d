/*
 * A profile contract for creation that adds nothing to the base profile fields.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfileCreationInfo : ProfileBase
    {

    }
}
