namespace CyleRa.Compete.CoursePlay.Util
{
	/// <summary>
	/// The end round state is used to determine how the round may be ended based on
	/// the state of the round (or competition) and the player's current score.
	/// </summary>
	public enum EndRoundState
	{
		/// <summary>
		/// No active round scoring -
		///
		/// End Round should do nothing and the button
		/// should be disabled
		/// </summary>
		NoActiveRound = default,

		/// <summary>
		/// Player has completed 9 holes -
		/// 
		/// End Round should bring the user to the round
		/// completion screen with a prompt asking to
		/// end the round after 9 holes or continue to
		/// the next 18.
		/// </summary>
		RoundFinished,

		/// <summary>
		/// Competition has concluded -
		/// 
		/// End Round should bring the user to the round
		/// completion screen with a message stating the 
		/// competition has concluded and the participant
		/// should end their round.
		/// </summary>
		CompetitionConcluded,

		/// <summary>
		/// Scoring is complete - 
		/// 
		/// End Round should bring the user to the round
		/// completion screen with a message stating the 
		/// participant has scored all holes available
		/// and should end their round.
		/// </summary>
		ScoringComplete,

		/// <summary>
		/// Scoring is incomplete - 
		/// 
		/// End Round should bring the user to the round
		/// completion screen with a prompt giving the
		/// user an option to complete the round or
		/// enter the remaining scores manually.
		/// </summary>
		ScoringIncomplete,

		/// <summary>
		/// 9 Holes have been scored, up to player to end round or continue - 
		/// 
		/// End Round should bring the user to the round
		/// completion screen with a prompt giving the
		/// user an option to continue to the next 9.
		/// </summary>
		Scored9Holes,
	}
}
