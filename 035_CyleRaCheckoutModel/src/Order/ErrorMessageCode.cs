/*
 * Carries an order error's message, numeric code and key/value metadata, and derives from them an
 * SCA validation URL that is not itself serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class ErrorMessageCode
    {
        public const string SCAValidationKey = "SCAValidationUrl";

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int Code { get; set; }

        [DataMember]
        public IList<ErrorMetadata> ErrorMetadata { get; set; }

        [IgnoreDataMember]
        public virtual bool IsSCAError => !string.IsNullOrWhiteSpace(this.SCAUrl);

        [IgnoreDataMember]
        public virtual string SCAUrl
        {
            get
            {
                // Only code 225 with at least one metadata entry is searched. The first entry
                // keyed exactly SCAValidationUrl whose value is a non-blank absolute URI wins.
                if (Code == 225 &&
                    this.ErrorMetadata?.Count > 0)
                {
                    foreach (var metadata in this.ErrorMetadata)
                    {
                        if (metadata.Key == SCAValidationKey &&
                            !string.IsNullOrWhiteSpace(metadata.Value) &&
                            System.Uri.IsWellFormedUriString(metadata.Value, System.UriKind.Absolute))
                            return metadata.Value;
                    }
                }

                // Returns an empty string rather than null, so IsSCAError reads false.
                return string.Empty;
            }
        }
    }
}
