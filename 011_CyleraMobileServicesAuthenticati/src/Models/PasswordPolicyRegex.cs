namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// Object describing a password policy
	/// </summary>
	public class PasswordPolicyRegex
	{
		/// <summary>
		/// Description of the password policy.
		/// </summary>
		public string PolicyDescription { get; private set; }
		/// <summary>
		/// The regular expression defining the policy.
		/// </summary>
		public string PolicyRegularExpression { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PasswordPolicyRegex"/> class.
		/// </summary>
		/// <param name="policyDescription">Description of the policy.</param>
		/// <param name="policyRegularExpression">Regular expression defining
		/// the policy.</param>
		public PasswordPolicyRegex(string policyDescription, string policyRegularExpression)
		{
			// Both values are stored unchanged and never compiled or checked here, so an invalid
			// pattern only surfaces where it is used. The description is the text paired with that
			// pattern, and private setters keep the two from drifting apart.
			PolicyDescription = policyDescription;
			PolicyRegularExpression = policyRegularExpression;
		}
	}
}
