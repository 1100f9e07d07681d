/*
 * A base for player-round requests that carry success and error callbacks; IgnoreDataMember keeps
 * those delegates out of serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    [DataContract]
    public abstract class PlayerRoundOperation
    {
        [IgnoreDataMember]
        public Action OnSuccess { get; set; }

        [IgnoreDataMember]
        public Action<Exception> OnError { get; set; }
    }
}
