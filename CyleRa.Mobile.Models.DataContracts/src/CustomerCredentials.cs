using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class CustomerCredentials
    {
        [DataMember]
        public string EMail { get; set; }

        [DataMember]
        public string Password { get; set; }
    }

    [DataContract]
    public class GuestCredentials
    {
        [DataMember]
        public string EMail { get; set; }
    }

    /// <summary>
    /// The app's pages that a password reset email links to.
    /// </summary>
    [DataContract]
    public class SendForgotPasswordEmailRequest
    {
        [DataMember]
        public string ForgotPasswordUrl { get; set; }

        [DataMember]
        public string ResetPasswordUrl { get; set; }

        [DataMember]
        public string LoginUrl { get; set; }
    }
}
