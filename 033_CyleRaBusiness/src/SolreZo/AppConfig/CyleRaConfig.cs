using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// The app's whole configuration, one section per feature. Remote copies are merged section by
    /// section over the static one, in priority order.
    /// </summary>
    [DataContract]
    public class CyleRaConfig
    {
        /// <summary>
        /// The order a fetched copy is merged in; not part of the configuration itself.
        /// </summary>
        [IgnoreDataMember]
        public int Priority { get; set; }

        [DataMember]
        public MetadataConfig Metadata { get; set; }

        [DataMember]
        public AccountCreditConfig AccountCredit { get; set; }

        [DataMember]
        public AdOverlayConfig AdOverlay { get; set; }

        [DataMember]
        public AlternateTeeTimesConfig AlternateTeeTimes { get; set; }

        [DataMember]
        public AlternateTeetimeConfig AlternateTeetimeConfig { get; set; }

        [DataMember]
        public AppInfoConfig AppInfo { get; set; }

        [DataMember]
        public CheckoutConfig Checkout { get; set; }

        [DataMember]
        public CheckoutExtraItemConfig CheckoutExtraItem { get; set; }

        [DataMember]
        public CoursePlayGPSSponsorConfig CoursePlaySponsorConfig { get; set; }

        [DataMember]
        public CustomAnalyticsConfig CustomAnalyticsConfig { get; set; }

        [DataMember]
        public DeepLinkConfig DeepLinkConfig { get; set; }

        [DataMember]
        public DeveloperModeConfig DeveloperMode { get; set; }

        [DataMember]
        public FeedbackConfig Feedback { get; set; }

        [DataMember]
        public FiltersSponsorConfig FiltersSponsorConfig { get; set; }

        [DataMember]
        public GeoFenceConfig GeoFence { get; set; }

        [DataMember]
        public GolfClubTradeInConfig GolfClubTradeIn { get; set; }

        [DataMember]
        public GolferProfileConfig GolferProfile { get; set; }

        [DataMember]
        public HotDealSponsorConfig HotDealSponsorConfig { get; set; }

        [DataMember]
        public JalvolioConfig Jalvolio { get; set; }

        [DataMember]
        public MasterpassConfig Masterpass { get; set; }

        [DataMember]
        public MenuAdConfig MenuAdConfig { get; set; }

        [DataMember]
        public MiscConfig Misc { get; set; }

        [DataMember]
        public PrivateCourseConfig PrivateCourseConfig { get; set; }

        [DataMember]
        public QuasaVexOverlayConfig QuasaVexOverlay { get; set; }

        [DataMember]
        public QuickLinksConfig QuickLinks { get; set; }

        [DataMember]
        public QuickLinksWebConfig QuicklinksConfig { get; set; }

        [DataMember]
        public RateAppConfig RateApp { get; set; }

        [DataMember]
        public ReviewsConfig Reviews { get; set; }

        [DataMember]
        public RewardsConfig Rewards { get; set; }

        [DataMember]
        public SamsungConfig Samsung { get; set; }

        [DataMember]
        public ScoringSummaryItemsConfig ScoringSummary { get; set; }

        [DataMember]
        public SearchConfig Search { get; set; }

        [DataMember]
        public SettingsConfig Settings { get; set; }

        [DataMember]
        public SharingConfig Sharing { get; set; }

        [DataMember]
        public SmartPlayConfig SmartPlay { get; set; }

        [DataMember]
        public SponsorsConfig Sponsors { get; set; }

        [DataMember]
        public TeetimeSummaryConfig TeetimeSummaryConfig { get; set; }

        [DataMember]
        public UniversalOptInConfig UniversalOptIn { get; set; }

        [DataMember]
        public VipConfig Vip { get; set; }

        [DataMember]
        public VipIdsConfig VipIds { get; set; }

        [DataMember]
        public VipSideCartConfig VipSideCart { get; set; }

        [DataMember]
        public VipUrlsConfig VipUrls { get; set; }

        /// <summary>
        /// The built-in configuration: every section with its defaults.
        /// </summary>
        public static CyleRaConfig MakeStaticConfigs()
        {
            return new CyleRaConfig
            {
                Metadata = new MetadataConfig(),
                AccountCredit = new AccountCreditConfig(),
                AdOverlay = new AdOverlayConfig(),
                AlternateTeeTimes = new AlternateTeeTimesConfig(),
                AlternateTeetimeConfig = new AlternateTeetimeConfig(),
                AppInfo = new AppInfoConfig(),
                Checkout = new CheckoutConfig(),
                CheckoutExtraItem = new CheckoutExtraItemConfig(),
                CoursePlaySponsorConfig = new CoursePlayGPSSponsorConfig(),
                CustomAnalyticsConfig = new CustomAnalyticsConfig(),
                DeepLinkConfig = new DeepLinkConfig(),
                DeveloperMode = new DeveloperModeConfig(),
                Feedback = new FeedbackConfig(),
                FiltersSponsorConfig = new FiltersSponsorConfig(),
                GeoFence = new GeoFenceConfig(),
                GolfClubTradeIn = new GolfClubTradeInConfig(),
                GolferProfile = new GolferProfileConfig(),
                HotDealSponsorConfig = new HotDealSponsorConfig(),
                Jalvolio = new JalvolioConfig(),
                Masterpass = new MasterpassConfig(),
                MenuAdConfig = new MenuAdConfig(),
                Misc = new MiscConfig(),
                PrivateCourseConfig = new PrivateCourseConfig(),
                QuasaVexOverlay = new QuasaVexOverlayConfig(),
                QuickLinks = new QuickLinksConfig(),
                QuicklinksConfig = new QuickLinksWebConfig(),
                RateApp = new RateAppConfig(),
                Reviews = new ReviewsConfig(),
                Rewards = new RewardsConfig(),
                Samsung = new SamsungConfig(),
                ScoringSummary = new ScoringSummaryItemsConfig(),
                Search = new SearchConfig(),
                Settings = new SettingsConfig(),
                Sharing = new SharingConfig(),
                SmartPlay = new SmartPlayConfig(),
                Sponsors = new SponsorsConfig(),
                TeetimeSummaryConfig = new TeetimeSummaryConfig(),
                UniversalOptIn = new UniversalOptInConfig(),
                Vip = new VipConfig(),
                VipIds = new VipIdsConfig(),
                VipSideCart = new VipSideCartConfig(),
                VipUrls = new VipUrlsConfig()
            };
        }
    }
}
