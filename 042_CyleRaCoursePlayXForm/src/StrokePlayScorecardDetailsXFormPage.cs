/*
 * Builds a stroke-play scorecard page. The constructor shows only a centered scorecard icon.
 * Initialize then picks a random sponsor image, builds the real layout through SetContent and
 * swaps it in on the main thread. SetContent chooses a layout with a sponsor header and a sponsor
 * image, or a plain one, from a flag read once in the constructor. GetScorecardLayout feeds a
 * ScorecardBuilder a hole row, a par row, a handicap row and one row per player, with per-hole
 * lambdas keyed by hole number. The helper methods turn scoring data into display strings and show
 * "-" where a value is zero or below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using CyleRa.CoursePlay.XForm.Utils;
using CyleRa.Mobile.ImageService;
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace CyleRa.CoursePlay.XForm
{
    /// <summary>
    /// Scorecard data comes from the base page's Scorecard, built from the PlayerScorecard passed
    /// to the constructor.
    /// </summary>
    public class StrokePlayScorecardDetailsXFormPage : BaseScorecardDetailsPage<PlayerScorecard>
    {
        /// <summary>
        /// Receives the chosen sponsor image's name from ImagesNameDict each time Initialize runs;
        /// it may be left null because it is invoked with ?.
        /// </summary>
        public Action<string> SponsorImageSet { get; set; }
        /// <summary>
        /// Held as a factory and invoked only when GetPlayerImage builds the first player's image;
        /// a null factory or null service falls back to the placeholder.
        /// </summary>
        public Func<IGolferImageService> GolferImageService { get; set; }
        public ICoursePlaySponsorConfigService sponsorConfigService;
        public Action OnClosePressed { get; set; }
        /// <summary>
        /// Assigned in Initialize; SetContent's sponsor branch places it between two white spacers,
        /// so Initialize must assign it before that branch runs.
        /// </summary>
        private Image SponsorImage;
        private bool sponsorEnabled;
        private bool carouselSponsorEnabled;
        /// <summary>
        /// GetScoreTypeImage indexes this map directly, so a StrokeType with no entry would throw
        /// KeyNotFoundException rather than fall back to None.
        /// </summary>
        private Dictionary<StrokeType, XFormImages> scoreTypesImageMap;

        public StrokePlayScorecardDetailsXFormPage(PlayerScorecard scorecard,
            Func<IGolferImageService> golferImageServiceFunc,
            ICoursePlaySponsorConfigService sponsorConfigService,
            Action gnClosePressedAction
        )
        : base(scorecard)
        {
            // Circles mark Par and the under-par types, squares mark Bogey and the over-par types,
            // and UnknownScore, Eagle and EvenPar get no decoration.
            this.scoreTypesImageMap = new Dictionary<StrokeType, XFormImages>
            {
                {StrokeType.UnknownScore, XFormImages.None},
                {StrokeType.Eagle, XFormImages.None},
                {StrokeType.Birdie, XFormImages.IcScoreDoubleCircle},
                {StrokeType.ReverseBirdie, XFormImages.IcScoreDoubleCircle},
                {StrokeType.MinusTwo, XFormImages.IcScoreDoubleCircle},
                {StrokeType.MinusThree, XFormImages.IcScoreDoubleCircle},
                {StrokeType.Par, XFormImages.IcScoreSimpleCircle},
                {StrokeType.EvenPar, XFormImages.None},
                {StrokeType.Bogey, XFormImages.IcScoreSimpleSquare},
                {StrokeType.ReverseBogey, XFormImages.IcScoreDoubleSquare},
                {StrokeType.PlusTwo, XFormImages.IcScoreDoubleSquare},
                {StrokeType.PlusThree, XFormImages.IcScoreDoubleSquare}
            };


            GolferImageService = golferImageServiceFunc;
            OnClosePressed = gnClosePressedAction;

            // The null check runs before the flags are read; both flags are copied as bools here,
            // so later changes in the service do not reach SetContent.
            this.sponsorConfigService = sponsorConfigService ?? throw new ArgumentNullException(nameof(sponsorConfigService));
            sponsorEnabled = sponsorConfigService.IsHeaderSponsorEnabled;
            carouselSponsorEnabled = sponsorConfigService.IsCarouselSponsorEnabled;

            // With the navigation bar hidden, Android gets its own close button, added in
            // Initialize.
            NavigationPage.SetHasNavigationBar(this, false);

            // Placeholder until Initialize replaces Content; PositionProportional makes (0.5, 0.5)
            // centre the icon while its 100x100 size stays in absolute units.
            var scorecardImage = new VectorImage(XFormImages.IcScorecard);
            AbsoluteLayout.SetLayoutBounds(scorecardImage, new Rectangle(0.5, 0.5, 100, 100));
            AbsoluteLayout.SetLayoutFlags(scorecardImage, AbsoluteLayoutFlags.PositionProportional);

            Content = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Children =
                {
                    scorecardImage
                }
            };
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so the result is 1, 2 or 3; Initialize uses it as
        /// the string keys "1", "2" and "3" into the sponsor dictionaries.
        /// </summary>
        public static int GenerateRandomIndex()
        {
            Random random = new Random();
            int index = random.Next(1, 4);

            return index;
        }

        private IList<Action> images;
        /// <summary>
        /// Creates the list on first use, then appends each action in call order.
        /// </summary>
        private void SaveImageRef(Action action)
        {
            images = images ?? new List<Action>();
            images.Add(action);
        }

        /// <summary>
        /// Each call builds a new grid through GetScorecardLayout. With the header sponsor on, the
        /// header reads "Presented by" plus a 40-high logo, the scorecard scrolls top-aligned, and
        /// below come a 20-high white spacer, the sponsor image and a white filler that takes the
        /// remaining height. Otherwise the header row is empty and the white scroll view expands to
        /// fill the page.
        /// </summary>
        public StackLayout SetContent()
        {
            if (sponsorEnabled)
            {
                var stack = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    BackgroundColor = XFormColors.Primary,
                    Children =
                    {
                        new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            Spacing = 0,
                            BackgroundColor = XFormColors.Primary,
                            Children =
                            {
                                new Label
                                {
                                    BackgroundColor = XFormColors.Primary,
                                    Text = "Presented by ",
                                    TextColor = Color.White,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HeightRequest = 40
                                },
                                new Image
                                {
                                    Source = ImageSource.FromUri(new Uri(sponsorConfigService.HeaderSponsorUrlWhite)),
                                    HorizontalOptions = LayoutOptions.Start,
                                    Aspect = Aspect.AspectFit,
                                    HeightRequest = 40
                                }
                            }
                        },
                        new ScrollView
                        {
                            Orientation = ScrollOrientation.Both,
                            VerticalOptions = LayoutOptions.Start,
                            Content = GetScorecardLayout()
                        },
                        new BoxView
                        {
                            BackgroundColor = Color.White,
                            HorizontalOptions = LayoutOptions.Fill,
                            HeightRequest = 20,
                        },
                        SponsorImage,
                        new BoxView
                        {
                            BackgroundColor = Color.White,
                            HorizontalOptions = LayoutOptions.Fill,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                        }
                    }
                };

                return stack;
            }
            else
            {
                var stack = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    BackgroundColor = XFormColors.Primary,
                    Children =
                    {
                        new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            Spacing = 0,
                            BackgroundColor = XFormColors.Primary,
                        },
                        new ScrollView
                        {
                            Orientation = ScrollOrientation.Both,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.White,
                            Content = GetScorecardLayout()
                        }
                    }
                };

                return stack;
            }
        }

        /// <summary>
        /// One random index selects the image URL, the name reported to SponsorImageSet and the tap
        /// destination, so all three refer to the same entry. A missing key throws
        /// KeyNotFoundException, and a malformed URL makes the Uri constructor throw.
        /// </summary>
        public override void Initialize()
        {
            int index = GenerateRandomIndex();
            Dictionary<string, string> ImagesUrl = sponsorConfigService.ImagesUrl;
            var singleImageUrl = ImagesUrl[index.ToString()];
            SponsorImage = new Image
            {
                Source = ImageSource.FromUri(new Uri(singleImageUrl)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.White,
                HeightRequest = 200
            };

            SponsorImageSet?.Invoke(sponsorConfigService.ImagesNameDict[index.ToString()]);

            var sponsorTap = new TapGestureRecognizer();
            // The destination map is read when the image is tapped, not when Initialize runs,
            // using the captured index.
            sponsorTap.Tapped += (sender, e) =>
            {
                Dictionary<string, string> ImagesDestinationUrl = sponsorConfigService.ImagesDestinationUrl;
                Uri uri = new Uri(ImagesDestinationUrl[index.ToString()]);
                Device.OpenUri(uri);

            };
            SponsorImage.GestureRecognizers.Add(sponsorTap);

            // Called only after SponsorImage is assigned, because the sponsor branch adds that
            // instance to the stack.
            var content = SetContent();

            // On Android only, a close button in a grey band is appended as the last child of the
            // stack and forwards clicks to OnClosePressed.
            if (Device.RuntimePlatform == Device.Android)
            {
                var closeBtn = new Button
                {
                    Text = XFormText.CloseLabel,
                    BackgroundColor = XFormColors.Primary,
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.End,
                    Margin = new Thickness(5, 5, 10, 5),
                };

                closeBtn.Clicked += (e, i) =>
                {
                    OnClosePressed?.Invoke();
                };

                content.Children.Add(new ContentView { BackgroundColor = XFormColors.Grey200, Content = closeBtn });
            }
            // The assignment is posted to the main thread, so the placeholder icon stays visible
            // until the queued action runs.
            Device.BeginInvokeOnMainThread(() =>
            {
                Content = content;
            });
        }

        /// <summary>
        /// Grid size comes from the data. Rows are three header rows plus one per player. Columns
        /// are 2 + holes + summary columns, with 1 summary column for 9 holes and 3 otherwise. With
        /// 18 holes and 2 players that gives 5 rows and 2 + 18 + 3 = 23 columns; with 9 holes it is
        /// 2 + 9 + 1 = 12. The par row gets out, in and total values, and the handicap row gets
        /// three empty strings in their place.
        /// </summary>
        public Grid GetScorecardLayout()
        {
            var row = 3;
            var playerCount = Scorecard.GameScoring.Count;
            var rowCount = row + playerCount;
            var holeCount = Scorecard.Holes.Count;

            var striperCount = holeCount == 9 ? 1 : 3;
            var columnCount = 2 + holeCount + striperCount;

            var builder = new ScorecardBuilder
            {
                HoleCount = holeCount
            }
                .InitializeGrid(rowCount, columnCount)
                .AddRoundHolesRow(0)
                .AddRoundParHcpRow(1, XFormText.Par,
                    n => GetHolePar(n),
                    GetHolesOutValue(), GetHolesInValue(), GetHolesTotalValue())
                 .AddRoundParHcpRow(2, XFormText.Hcp,
                     n => GetHoleHcp(n),
                     "", "", "");

            for (int i = 0; i < playerCount; i++)
            {
                var hcp = GetPlayerHandicap(i);
                // The handicap must be above double.Epsilon, so 0 counts as no handicap; when
                // unavailable, the handicap label and all three net totals are passed as empty
                // strings.
                bool handicapAvailable = Scorecard.UseHandicapScoring && hcp > double.Epsilon;

                var currentRow = row + i;

                builder
                .AddPlayerRow(currentRow,
                    GetPlayerImage(i),
                    GetPlayerName(i),
                    handicapAvailable,
                    handicapAvailable ? GetPlayerHcpString(i) : "",
                    GetPlayerOutGrossScore(i),
                    GetPlayerInGrossScore(i),
                    GetPlayerTotalGrossScore(i),
                    handicapAvailable ? GetPlayerOutNetScore(i) : "",
                    handicapAvailable ? GetPlayerInNetScore(i) : "",
                    handicapAvailable ? GetPlayerTotalNetScore(i) : "",
                    n => GetGrossScore(n, i),
                    n => GetNetScore(n, i),
                    n => GetScoreTypeImage(n, i),
                    n => GetStrokesDiff(n, i),
                    count => GetDiffString(count)
                );
            }

            return builder.Build();
        }

        /// <summary>
        /// The six total helpers below share one rule: a total of zero or less shows "-", so
        /// TotalNet 0 gives "-" and 72 gives "72".
        /// </summary>
        string GetPlayerTotalNetScore(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.TotalNet <= 0 ? "-" : scoring.TotalNet.ToString();
        }
        string GetPlayerTotalGrossScore(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.TotalGross <= 0 ? "-" : scoring.TotalGross.ToString();
        }
        string GetPlayerOutNetScore(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.TotalNetOut <= 0 ? "-" : scoring.TotalNetOut.ToString();
        }
        string GetPlayerOutGrossScore(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.TotalGrossOut <= 0 ? "-" : scoring.TotalGrossOut.ToString();
        }
        string GetPlayerInNetScore(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.TotalNetIn <= 0 ? "-" : scoring.TotalNetIn.ToString();
        }
        string GetPlayerInGrossScore(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.TotalGrossIn <= 0 ? "-" : scoring.TotalGrossIn.ToString();
        }

        /// <summary>
        /// Hole numbers are 1-based, so hole 1 reads HolesScoring[0]; a number outside 1..count
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        HoleScoring GetScore(int holeNumber, int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];
            return scoring.HolesScoring[holeNumber - 1];
        }

        /// <summary>
        /// The net score is shown only once a positive GrossScore exists, so an unplayed hole shows
        /// "-" rather than its net value.
        /// </summary>
        string GetNetScore(int holeNumber, int playerIndex)
        {
            var score = GetScore(holeNumber, playerIndex);

            return score.GrossScore > 0 ? score.NetScore.ToString() : "-";
        }

        /// <summary>
        /// The gross cell reads StrokeScore and shows "-" for zero or less.
        /// </summary>
        string GetGrossScore(int holeNumber, int playerIndex)
        {
            var score = GetScore(holeNumber, playerIndex);

            return score.StrokeScore > 0 ? score.StrokeScore.ToString() : "-";
        }

        double GetPlayerHandicap(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];

            return scoring.Player.Handicap;
        }

        /// <summary>
        /// F1 keeps one decimal, so a handicap of 12 shows as "HCP: 12.0"; the decimal separator
        /// follows the current culture.
        /// </summary>
        string GetPlayerHcpString(int playerIndex)
        {
            var hcp = GetPlayerHandicap(playerIndex);

            return $"HCP: {hcp.ToString("F1")}";
        }

        string GetPlayerName(int playerIndex)
        {
            var scoring = Scorecard.GameScoring[playerIndex];

            return scoring.Player.Name;
        }

        /// <summary>
        /// The par totals feed the par row's summary columns.
        /// </summary>
        string GetHolesTotalValue()
        {
            return Scorecard.GetTotalPars().ToString();
        }

        string GetHolesInValue()
        {
            return Scorecard.GetTotalParsIn().ToString();
        }

        string GetHolesOutValue()
        {
            return Scorecard.GetTotalParsOut().ToString();
        }

        /// <summary>
        /// Zero or negative stroke-index values show as "-".
        /// </summary>
        string GetHoleHcp(int holeNumber)
        {
            var hcp = Scorecard.Holes[holeNumber - 1].HoleHandicap;

            return hcp > 0 ? hcp.ToString() : "-";
        }

        /// <summary>
        /// Zero or negative pars show as "-".
        /// </summary>
        string GetHolePar(int holeNumber)
        {
            var par = Scorecard.Holes[holeNumber - 1].HolePar;

            return par > 0 ? par.ToString() : "-";
        }

        /// <summary>
        /// Turns the hole's StrokeDiff into a row of dots through GetDiffString.
        /// </summary>
        string GetStrokesDiff(int holenumber, int playerIndex)
        {
            var score = GetScore(holenumber, playerIndex);
            var diff = score.StrokeDiff;
            return GetDiffString(diff);
        }

        /// <summary>
        /// Negative counts are clamped to 0 because Enumerable.Repeat throws on a negative count; a
        /// diff of 2 gives "••", and 0 or -1 gives an empty string.
        /// </summary>
        string GetDiffString(int diff)
        {
            return string.Join(string.Empty, Enumerable.Repeat("•", diff > 0 ? diff : 0));
        }

        /// <summary>
        /// Only player index 0 asks the golfer image service for a URL. Every other player, and
        /// player 0 when the URL is empty or whitespace, gets a 35x35 placeholder vector. A
        /// non-empty URL becomes a circular image with a 2-wide white border, and a malformed URL
        /// makes the Uri constructor throw.
        /// </summary>
        Image GetPlayerImage(int playerIndex)
        {
            IPlayer player = Scorecard.GameScoring[playerIndex].Player;

            var app = Application.Current as ScorecardDetailApp;

            string imageUrl = (playerIndex == 0) ? GolferImageService?.Invoke()?.GetGolferImageUrl() : null;

            Image image = null;

            if (string.IsNullOrWhiteSpace(imageUrl))
            {
                image = new VectorImage(XFormImages.IcGpsPersonPlaceholder)
                {
                    HeightRequest = 35,
                    WidthRequest = 35,
                    HorizontalOptions = LayoutOptions.Center
                };
            }
            else
            {
                image = new CircleImage
                {
                    HeightRequest = 35,
                    WidthRequest = 35,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.Center,
                    Source = ImageSource.FromUri(new Uri(imageUrl)),
                    BorderColor = Color.White,
                    BorderThickness = 2
                };
            }

            return image;
        }

        /// <summary>
        /// Maps the hole's StrokeType through scoreTypesImageMap to the icon drawn around the
        /// score.
        /// </summary>
        XFormImages GetScoreTypeImage(int holeNumber, int playerIndex)
        {
            var score = GetScore(holeNumber, playerIndex);

            return scoreTypesImageMap[score.StrokeType];
        }
    }
}
