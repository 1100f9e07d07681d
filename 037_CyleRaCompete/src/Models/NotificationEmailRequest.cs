using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Models
{
    /// <summary>
    /// Email format for service request.
    /// </summary>
    [DataContract]
    public class NotificationEmailRequest
    {
        /// <summary>
        /// Email content with substitution fields
        /// </summary>
        [JsonProperty("content")]
        public Content Content { get; set; }

        /// <summary>
        /// Recipients of the email (Single Only, as of v2.0.0).
        /// </summary>
        [JsonProperty("recipients")]
        public Recipient[] Recipients { get; set; }
    }

    /// <summary>
    /// Email content with substitution fields
    /// </summary>
    [DataContract]
    public class Content
    {
        /// <summary>
        /// Reply email Details
        /// </summary>
        [JsonProperty("reply_to")]
        public From ReplyTo { get; set; }

        /// <summary>
        /// email origin details
        /// </summary>
        [JsonProperty("from")]
        public From From { get; set; }

        /// <summary>
        /// Email Subject
        /// </summary>
        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// Email template id
        /// </summary>
        [JsonProperty("template_id")]
        public string TemplateId { get; set; }

        /// <summary>
        /// email substitution data object
        /// </summary>
        [JsonProperty("substitution_data")]
        public object SubstitutionData { get; set; }

    }

    /// <summary>
    /// Email from/reply details
    /// </summary>
    [DataContract]
    public class From
    {
        /// <summary>
        /// Name part of email from address
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// email part of from address
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }
    }

    /// <summary>
    /// Email recipent details. 
    /// </summary>
    [DataContract]
    public class Recipient
    {
        /// <summary>
        /// Recipent Email address details;
        /// </summary>
        [JsonProperty("address")]
        public Address Address { get; set; }
    }

    /// <summary>
    /// Recipent email address details object
    /// </summary>
    [DataContract]
    public class Address
    {
        /// <summary>
        /// Recipent email address
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
