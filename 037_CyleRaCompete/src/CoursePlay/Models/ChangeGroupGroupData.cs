namespace CyleRa.Compete.CoursePlay.Models
{
    /// <summary>
    /// What a tee group row of the change-group screen shows.
    /// </summary>
    public class ChangeGroupGroupData
    {
        public string GroupName { get; set; }
        public string NumberOfPlayersText { get; set; }

        /// <summary>
        /// Whether the golfer being moved plays in this group.
        /// </summary>
        public bool CurrentGroup { get; set; }
    }
}
