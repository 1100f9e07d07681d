using System;

namespace CyleRa.CoursePlay.Service.EventArguments
{
    /// <summary>
    /// Carries the scoring friend an event is about.
    /// </summary>
    public class FriendEventArgs : EventArgs
    {
        public readonly Friend Friend;

        public FriendEventArgs(Friend friend)
        {
            Friend = friend;
        }
    }
}
