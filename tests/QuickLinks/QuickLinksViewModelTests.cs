using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Mobile.QuickLinks.JsonConverters;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Providers;
using CyleRa.Mobile.QuickLinks.Util;
using CyleRa.Mobile.QuickLinks.ViewManagers;
using CyleRa.Mobile.QuickLinks.ViewModels;
using Newtonsoft.Json;
using Xunit;

namespace Tests.QuickLinks
{
    public class QuickLinksViewModelTests
    {
        private const string SectionsJson = @"[
            {""RowHeight"":144,""Items"":[{""Id"":""vip"",""WidthSpan"":12,""DestinationUrl"":""https://example.test/vip""},{""Id"":""deals"",""WidthSpan"":12}]},
            {""$type"":""SponsorsSection"",""RowHeight"":30}]";

        private const string SponsorsJson = @"[{""$type"":""SponsorItem"",""Id"":""s1"",""Title"":""Sponsor""}]";

        [Fact]
        public async Task QuickLinksShowTheCurrentSponsorAndReportTaps()
        {
            var converters = new JsonConverter[] { new QuickLinkSectionConverter(), new QuickLinkItemConverter() };
            var data = new Data
            {
                Sections = JsonConvert.DeserializeObject<List<QuickLinkSection>>(SectionsJson, converters),
                Sponsors = JsonConvert.DeserializeObject<List<SponsorItem>>(SponsorsJson, converters)
            };
            var view = new View();

            var viewModel = new QuickLinksViewModel(view, data, data);
            viewModel.LoadData();
            var sections = await view.Updated.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal(2, sections.Count);
            var sponsors = Assert.IsType<SponsorsSection>(sections[1]);
            Assert.Equal("s1", Assert.Single(sponsors.Items).Id);
            Assert.Equal(new[] { 6, 6 }, sections[0].Items.Select(i => GridItemMetrics.GetItemSpan(i.WidthSpan)));

            sections[0].Items[0].OnClick();
            Assert.Equal("vip", view.Selected?.Id);
        }

        private sealed class Data : IQuickLinksDataProvider, ISponsorsDataProvider
        {
            public IList<QuickLinkSection> Sections { get; set; }
            public IList<SponsorItem> Sponsors { get; set; }
            public Task<IList<QuickLinkSection>> GetQuickLinks() => Task.FromResult(Sections);
            public Task<IList<SponsorItem>> GetSponsors() => Task.FromResult(Sponsors);
        }

        private sealed class View : IQuickLinksViewManager
        {
            public TaskCompletionSource<IList<QuickLinkSection>> Updated { get; } = new TaskCompletionSource<IList<QuickLinkSection>>();
            public QuickLinkItem Selected { get; private set; }
            public void OnDataUpdated(IList<QuickLinkSection> sections) => Updated.TrySetResult(sections);
            public void OnError(Exception ex) => Updated.TrySetException(ex);
            public void OnQuickLinkItemSelected(QuickLinkItem item) => Selected = item;
            public void OnQuickLinksDataReceived(IList<QuickLinkSection> quickLinks) { }
            public void OnSponsorsDataReceived(IList<SponsorItem> sponsors) { }
            public void OnSponsorChanged(SponsorItem sponsor) { }
            public void IsBusy(bool busy) { }
        }
    }
}
