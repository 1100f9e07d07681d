using Refit;
using System;

namespace CyleRa.CoursePlay.Service.Refit
{
	/// <summary>
	/// The marker name has to match the one the handler checks for, or requests are never signed.
	/// </summary>
	public class ScoringSignatureHeaderConst
	{
		public const string ScoringSignature = "CyleRaScoringSignature";

		public const string ScoringSignatureHeader = ScoringSignature + ":add";

		public const string AppKey = "AppKey";
		public const string Timestamp = "Timestamp";
		public const string Signature = "Sig";
	}

	/// <summary>
	/// Marks a Refit method or interface whose requests the scoring handler signs. Refit's
	/// HeadersAttribute is sealed, so the marker header the handler looks for goes in each API's
	/// Headers list (ScoringSignatureHeader).
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
	public class ScoringSignatureHeaderAttribute: Attribute
	{
	}
}
