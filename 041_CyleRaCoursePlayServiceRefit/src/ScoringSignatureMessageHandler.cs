/*
 * An HTTP pipeline handler that signs requests before passing them on. It replaces a marker header
 * with app key, timestamp and signature headers taken from the provider in SignatureGenerator. A
 * request without the marker is left unchanged. So is every request while no provider is set.
 */
using CyleRa.CoursePlay.Service.Account.Providers;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.CoursePlay.Service.Refit
{
	public class ScoringSignatureMessageHandler: DelegatingHandler
	{
		public IGpsConfigurationProvider SignatureGenerator;

		public ScoringSignatureMessageHandler()
		{
			
		}

		public ScoringSignatureMessageHandler(HttpMessageHandler messageHandler)
			: base(messageHandler)
		{
			
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			AddScoringHeaders(request);

			return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
		}

		private void AddScoringHeaders(HttpRequestMessage request)
		{
			if (SignatureGenerator == null)
			{
				return;
			}

			var headerCollection = request.Headers;

			if (!headerCollection.Contains(ScoringSignatureHeaderConst.ScoringSignature))
			{
				return;
			}

			// Removing the marker keeps it from being sent onward.
			headerCollection.Remove(ScoringSignatureHeaderConst.ScoringSignature);

			headerCollection.TryAddWithoutValidation(ScoringSignatureHeaderConst.AppKey, SignatureGenerator.AppKey);

			// The timestamp comes from the same call that makes the signature, so the two headers
			// describe one signing.
			var signature = SignatureGenerator.GenerateSignature(out string timeStamp);

			headerCollection.TryAddWithoutValidation(ScoringSignatureHeaderConst.Timestamp, timeStamp);
			headerCollection.TryAddWithoutValidation(ScoringSignatureHeaderConst.Signature, signature);
		}
	}
}
