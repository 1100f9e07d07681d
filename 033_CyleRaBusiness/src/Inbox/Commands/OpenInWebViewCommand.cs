/*
 * Shows a URI in a web view by wrapping it in a menu URL feature item and handing that item to the
 * feature service. The argument type requires a non-null Uri and accepts an optional title. Both
 * can-execute and execution reject a null or badly formed URI; execution does this silently by
 * returning a completed task instead of throwing.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.Features;
using CyleRa.Business.Services.Features;

namespace CyleRa.Business.Inbox.Commands
{
    public class OpenInWebViewCommandArgs
    {
        public OpenInWebViewCommandArgs(Uri uri, string title = null)
        {
            Uri = uri ?? throw new ArgumentNullException(nameof(uri));
            Title = title;
        }

        public string Title { get; private set; }

        public Uri Uri { get; private set; }
    }

    public class OpenInWebViewCommand : AsyncCommand<OpenInWebViewCommandArgs>
    {
        private readonly IFeatureService _featureService;

        public OpenInWebViewCommand(IFeatureService featureService)
        {
            _featureService = featureService ?? throw new ArgumentNullException(nameof(featureService));
        }

        protected override bool OnCanExecute(OpenInWebViewCommandArgs arg)
        {
            if (arg?.Uri == null || !arg.Uri.IsWellFormedOriginalString())
                return false;

            return base.OnCanExecute(arg);
        }

        protected override Task OnExecuteAsync(OpenInWebViewCommandArgs arg)
        {
            if (arg?.Uri == null || !arg.Uri.IsWellFormedOriginalString())
                return Task.CompletedTask;

            // Wraps the optional title and the URI text in a UrlMoreItem feature for the menu
            // zone, which is then passed to ActivateFeature.
            var item = new GnFeatureUrlItem(0, GnFeatureType.UrlMoreItem, GnFeatureZone.MenuZone, null, arg.Title,
                arg.Uri.ToString(),
                false, null);
            _featureService.ActivateFeature(item);

            return Task.CompletedTask;
        }
    }
}
