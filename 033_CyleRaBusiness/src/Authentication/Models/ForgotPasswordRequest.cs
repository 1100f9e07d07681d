/*
 * Request body for the forgot-password call, which sends the username under the JSON key
 * "username".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace CyleRa.Business.Authentication.Models
{
    [DataContract]
    public class ForgotPasswordRequest
    {
        [JsonProperty(PropertyName = "username")]
        public string Username { get; set; }
    }
}
