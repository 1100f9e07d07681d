/*
 * Modifier group kinds, Forced or AddOn, serialized as enum members with matching Description
 * text.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    [DataContract]
    public enum ModifierGroupType
    {
        [EnumMember] [Description("Forced")] Forced,
        [EnumMember] [Description("AddOn")] AddOn
    }
}
