/*
 * Opens a notification's link through the deep-link service. The can-execute check and execution
 * both first put the main facility id into any {facilityId} placeholder. They then drop everything
 * from the first '#' onward before testing that the rest is a well-formed URI. A relative link is
 * made absolute by the deep-link builder, and an absolute one is opened as it stands.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.DeepLinks.Interfaces;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Model;


namespace CyleRa.Business.Inbox.Commands
{
    public class NavigateInAppCommand : AsyncCommand<string>
    {
        private readonly IDeepLinkBuilder _deepLinkBuilder;
        private readonly IDeepLinkService _deepLinkService;

        public NavigateInAppCommand(IDeepLinkBuilder deepLinkBuilder, IDeepLinkService deepLinkService)
        {
            _deepLinkBuilder = deepLinkBuilder ?? throw new ArgumentNullException(nameof(deepLinkBuilder));
            _deepLinkService = deepLinkService ?? throw new ArgumentNullException(nameof(deepLinkService));
        }

        protected override bool OnCanExecute(string arg)
        {
            if (string.IsNullOrWhiteSpace(arg))
                return false;

            var updatedUrl = ReplaceLinkPlaceholdersIfNeeded(arg);
            // Only the part before the first '#' is checked. For example, "/shop/{facilityId}#top"
            // with main facility 12 is checked as "/shop/12".
            var uriOnly = updatedUrl.Contains("#") ? updatedUrl.Substring(0, updatedUrl.IndexOf('#')) : updatedUrl;
            var isUri = Uri.IsWellFormedUriString(uriOnly, UriKind.RelativeOrAbsolute);
            return base.OnCanExecute(arg) && isUri;
        }

        protected override Task OnExecuteAsync(string arg)
        {
            if (string.IsNullOrWhiteSpace(arg))
                throw new ArgumentNullException(nameof(arg));

            var processedLink = ReplaceLinkPlaceholdersIfNeeded(arg);

            var uriOnly = processedLink.Contains("#") ? processedLink.Substring(0, processedLink.IndexOf('#')) : processedLink;
            // The relative test chooses the branch. A relative link goes to BuildAbsoluteLink with
            // its fragment still attached, while an absolute link is used unchanged.
            var deeplinkUri = Uri.IsWellFormedUriString(uriOnly, UriKind.Relative)
                ? _deepLinkBuilder.BuildAbsoluteLink(processedLink)
                : processedLink;

            _deepLinkService.TryOpenDeepLink(deeplinkUri);

            return Task.CompletedTask;
        }

        /// <summary>
        /// With no main facility configured, the link comes back untouched, so any {facilityId}
        /// placeholder stays in the text that is validated and opened.
        /// </summary>
        private static string ReplaceLinkPlaceholdersIfNeeded(string relativeLink)
        {
            if (!CyleraConfigConstant.MainFacilityId.HasValue)
            {
                return relativeLink;
            }

            var mainFacilityId = CyleraConfigConstant.MainFacilityId.Value;

            relativeLink = relativeLink.Replace("{facilityId}", mainFacilityId.ToString(CultureInfo.InvariantCulture));
            return relativeLink;
        }
    }
}
