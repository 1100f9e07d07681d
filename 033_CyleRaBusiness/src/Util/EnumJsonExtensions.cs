using System;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace CyleRa.Business.Util
{
    public static class EnumJsonExtensions
    {
        /// <summary>
        /// The name a member is written under in JSON: its JsonProperty or EnumMember name, else
        /// the member name.
        /// </summary>
        public static string GetJsonPropertyName(this Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            return field?.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName
                ?? field?.GetCustomAttribute<EnumMemberAttribute>()?.Value
                ?? name;
        }
    }
}
