/*
 * Extends the invite base with the sent date, invitee contact, invitee profile, status and a
 * detail id. The sent date travels as a string and is converted to and from a DateTime by
 * serialization callbacks, using the date extensions from the model namespace.
 */
using System.Runtime.Serialization;
using System;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ReservationInviteDetail : ReservationInviteDetailBase
    {
        #region auto-generated properties, fields
        
        /// <summary>
        /// The string that is actually serialized for the sent date; the DateTime property below is
        /// excluded and filled from it.
        /// </summary>
        [DataMember(Name = "InvitationSentDate")]
        public string InvitationSentDateProp { get; set; }
        
        [IgnoreDataMember]
        public DateTime InvitationSentDate { get; set; }
        
        [DataMember]
        public string InviteeEmailAddress { get; set; }
        
        [DataMember]
        public ProfileDetails InviteeProfile { get; set; }
        
        [DataMember(Name = "ReservationInviteStatus")]
        public ReservationInviteStatus Status { get; set; }
        
        [DataMember]
        public int InviteDetailId { get; set; }
        #endregion

        #region utility methods
        /// <summary>
        /// Before writing, the DateTime is converted into the string, but only when it is set; a
        /// default date leaves any earlier string in place.
        /// </summary>
        [OnSerializing]
        internal void OnSerializingMethod(StreamingContext context)
        {
            if(InvitationSentDate != default(DateTime)) InvitationSentDateProp = InvitationSentDate.ToWCFJsonDate();
        }
        
        /// <summary>
        /// After reading, a non-empty date string is parsed into InvitationSentDate; an empty or
        /// missing one leaves the default DateTime.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if(!string.IsNullOrEmpty(InvitationSentDateProp))  InvitationSentDate = InvitationSentDateProp.FromWCFJsonDate();
        }
        
        /// <summary>
        /// An invite counts as by email when there is no invitee profile or its id is negative.
        /// </summary>
        [IgnoreDataMember]
        public bool IsByEmail => InviteeProfile == null || InviteeProfile.ProfileId < 0;       
        #endregion        
    }
}
