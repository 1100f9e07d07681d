/*
 * Drives the quick-links screen. LoadData fetches sections and sponsors on a background task,
 * picks a sponsor, and rebuilds Data, which is the quick-link sections with a sponsors section in
 * front holding only the current sponsor. CycleSponsorIfNeeded moves to the next sponsor once the
 * minimum impression time has passed and rebuilds only on a change. The isLoadingData flag stops
 * overlapping loads and skips cycling while a load is running. GetImage loads bitmaps through
 * Akavache's local machine cache.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Providers;
using CyleRa.Mobile.QuickLinks.ViewManagers;

namespace CyleRa.Mobile.QuickLinks.ViewModels
{
    public class QuickLinksViewModel
	{
        /// <summary>
        /// Cached images expire this many minutes after the GetImage call.
        /// </summary>
        public int ImageCacheExpiration { get; set; } = 10; // minutes

        /// <summary>
        /// Seconds a sponsor must stay current before TrySetCurrentSponsor advances to the next
        /// one.
        /// </summary>
        public int MinimumSponsorImpressionDuration { get; set; } = 15; // seconds

        /// <summary>
        /// Used only when BuildSections has to create the sponsors section itself.
        /// </summary>
        public float SponsorsRowHeight = 36;
        public string SponsorsTextColor = "#5A5E60";

        protected readonly IQuickLinksViewManager viewManager;
        protected readonly IQuickLinksDataProvider quickLinksProvider;
        protected readonly ISponsorsDataProvider sponsorsProvider;

        protected bool isLoadingData;
        /// <summary>
        /// Index into Sponsors. Null means no sponsor is picked yet, and GetSponsors resets it to
        /// null on every refetch.
        /// </summary>
        private int?   sponsorIndex;
        private DateTime sponsorChangeDate = DateTime.MinValue;

        private Random rand = new Random();

        public IList<QuickLinkSection> Data { get; private set; }

        public SponsorItem CurrentSponsor => (sponsorIndex.HasValue ? Sponsors?[sponsorIndex.Value] : null);

        protected IList<QuickLinkSection> QuickLinks { get; set; }

        protected IList<SponsorItem> Sponsors { get; set; }

        public QuickLinksViewModel(IQuickLinksViewManager viewManager,
                                   IQuickLinksDataProvider quickLinksProvider,
                                   ISponsorsDataProvider sponsorsProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.quickLinksProvider = quickLinksProvider ?? throw new ArgumentNullException(nameof(quickLinksProvider));
            this.sponsorsProvider = sponsorsProvider ?? throw new ArgumentNullException(nameof(sponsorsProvider));
        }


		public void GetImage(string url, float? width, float? height, Action<Splat.IBitmap> OnImageReceived, Action<Exception> OnError = null)
		{
			try
			{
				// Errors from the returned observable and exceptions thrown while starting the
				// load both reach OnError, if one is given.
				var image = BitmapImageMixin.LoadImageFromUrl(BlobCache.LocalMachine, url, false, width, height,  DateTimeOffset.Now.AddMinutes(ImageCacheExpiration));
                image.Subscribe(OnImageReceived, e => OnError?.Invoke(e) );
			}
			catch (Exception e)
			{
				OnError?.Invoke(e);
			}
		}

        public virtual void LoadData(bool forceDataFetch = false)
        {
            // The flag is checked and set on the caller's thread before the background task
            // starts, so a second call returns at once.
            if (isLoadingData)
                return;

            isLoadingData = true;

            Task.Run(async () =>
            {

                viewManager.IsBusy(true);

                try
                {
                    var fetchTasks = new List<Task>();
                    // Only missing data is fetched unless forceDataFetch is true, and the needed
                    // fetches run concurrently.
                    if (this.QuickLinks == null || forceDataFetch)
                        fetchTasks.Add(GetQuickLinks());

                    if (Sponsors == null || forceDataFetch)
                        fetchTasks.Add(GetSponsors());

                    await Task.WhenAll(fetchTasks);


                    // The sponsor is picked before the rebuild so that BuildSections sees the
                    // current sponsor.
                    TrySetCurrentSponsor();
                    UpdateData();
                }
                catch (Exception e)
                {
                    viewManager.OnError(e);
                }

                // This step runs after success and after a caught error alike, which clears busy
                // state and lets later loads start.
                viewManager.IsBusy(false);

                isLoadingData = false;
            });
        }
        

        public void CycleSponsorIfNeeded()
        {
            if (isLoadingData)
                return;

            // Returns without rebuilding while the same sponsor stays current.
            if (TrySetCurrentSponsor())
                UpdateData();
        }


        protected virtual async Task GetQuickLinks()
        {
            IList<QuickLinkSection> quickLinks = await quickLinksProvider.GetQuickLinks();
            this.QuickLinks = quickLinks;
            viewManager.OnQuickLinksDataReceived(this.QuickLinks);
        }

        protected virtual async Task GetSponsors()
        {
            IList<SponsorItem> sponsors = await sponsorsProvider.GetSponsors();
            Sponsors             = sponsors;
            // The reset makes the next pick random within the new list instead of reusing an old
            // position.
            sponsorIndex         = default(int?);
            viewManager.OnSponsorsDataReceived(Sponsors);
        }

        protected virtual void UpdateData()
        {
            IList<QuickLinkSection> sections = BuildSections();
            SetQuickLinkItemsClickAction(sections);

            Data = sections;

            viewManager.OnDataUpdated(Data);
        }

        protected virtual IList<QuickLinkSection> BuildSections()
        {
            // Inserts and removals act on the QuickLinks list itself, so an inserted sponsors
            // section is found again by GetSponsorSection on later rebuilds. When QuickLinks is
            // null, a new list is built each time.
            var sections    = this.QuickLinks ?? new List<QuickLinkSection>();
            var sponsors    = GetSponsorSection(sections);

            if (sponsors == null)
            {
                sponsors            = new SponsorsSection();
                sponsors.RowHeight  = SponsorsRowHeight;
                sponsors.ItemTextColor = SponsorsTextColor;

                sections.Insert(0, sponsors);
            }


            // With a current sponsor, the section shows that one item only. Without one, the
            // section is taken out of the list.
            if (CurrentSponsor != null)
                sponsors.Items = new List<QuickLinkItem> { CurrentSponsor };
            else
                sections.Remove(sponsors);
             

            return sections;
        }

        protected virtual void SetQuickLinkItemsClickAction(IList<QuickLinkSection> sections)
        {
            if (sections == null)
                return;

            foreach (var section in sections)
            {
                if (section.Items == null)
                    continue;

                foreach (var item in section.Items)
                {
                    // Each closure captures its own item. Handlers are reassigned on every
                    // rebuild.
                    item.OnClick = () => viewManager.OnQuickLinkItemSelected(item);
                }
            }
        }

        protected virtual SponsorsSection GetSponsorSection(IList<QuickLinkSection> sections)
        {
            foreach (var section in sections)
            {
                if (section is SponsorsSection s)
                    return s;
            }

            return null;
        }
        
        /// <summary>
        /// Returns true only when the sponsor index changed, and it notifies the view in that case.
        /// An empty or null sponsor list returns false without touching the index.
        /// </summary>
        protected virtual bool TrySetCurrentSponsor()
        {
            int count = Sponsors?.Count ?? 0;

            if (count == 0)
                return false;

            bool updateSponsor = false; // We only update if the sponsor index changed

            if (!sponsorIndex.HasValue)
            {
                // sponsorChangeDate is set on the first pick too, so the first sponsor also gets
                // the minimum impression duration.
                sponsorIndex = rand.Next(count);
                sponsorChangeDate = DateTime.Now;
                updateSponsor = true;
            }
            else
            {
                // The impression expires strictly after the change time plus the duration. A
                // sponsor set at time t with 15 seconds moves on at the first check after t + 15
                // s.
                bool sponsorHasImpressionExpired = sponsorChangeDate.AddSeconds(MinimumSponsorImpressionDuration) < DateTime.Now;

                if (sponsorHasImpressionExpired)
                {
                    // Wraps around: with 3 sponsors, index 2 advances to (2 + 1) % 3 = 0.
                    sponsorIndex = (sponsorIndex.Value + 1) % count;
                    sponsorChangeDate = DateTime.Now;
                    updateSponsor = true;
                }
            }
            
            if (updateSponsor)
                viewManager.OnSponsorChanged(CurrentSponsor);

            return updateSponsor;
        }
    }
}
