/*
 * Builds a Xamarin.Forms Grid laid out as a golf scorecard through chained calls. InitializeGrid
 * must run first to create the grid and its fixed-width columns; each row method then fills one
 * row, and Build hands back the grid. All three row methods walk the columns through
 * IterateColumns, which tags each index as the player column, the gross/net icon column, an Out,
 * In or Total summary column, or a numbered hole. Each row method picks the cell to add from those
 * tags. HoleCount chooses between the 18-hole and 9-hole column maps, and the colors, sizes and
 * widths sit in public static fields shared by every builder.
 */
using System;
using Xamarin.Forms;
using CyleRa.CoursePlay.XForm.Utils;

namespace CyleRa.CoursePlay.XForm
{
    public class ScorecardBuilder
    {
        /// <summary>
        /// Null until InitializeGrid runs. Every row method adds its cells to this grid, and Build
        /// returns it as is.
        /// </summary>
        protected Grid _grid;
        /// <summary>
        /// Only the value 9 selects the nine-hole map of 12 columns. Any other value uses the
        /// 18-hole map of 23 columns: player, icon, nine holes, Out, nine holes, In, Total.
        /// </summary>
        public int HoleCount = 18;

        protected bool IsNineHole => HoleCount == 9;

        /// <summary>
        /// Creates a new grid each time, so cells added before a second call stay on the old grid,
        /// which the builder no longer holds. The caller passes the column count that matches
        /// HoleCount. Rows size to their content and columns get fixed widths.
        /// </summary>
        public virtual ScorecardBuilder InitializeGrid(int rows, int columns)
        {
            _grid = new Grid()
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.GhostWhite,
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            // Lets Xamarin.Forms fold the grid into its parent instead of creating a separate
            // native container for it.
            CompressedLayout.SetIsHeadless(_grid, true);

            for (var row = 0; row < rows; row++)
            {
                _grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            for (var column = 0; column < columns; column++)
            {
                // Column 0 holds the player, column 1 the gross/net icons, and every later column
                // a hole or summary score. With the default widths, an 18-hole grid of 23 columns
                // is 80 + 20 + 21 × 40 = 940 units wide.
                var width = column == 0
                    ? PlayerColumnWidth
                    : column == 1
                        ? GrossNetTextColumnWidth
                        : HoleScoreColumnWidth;

                _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Absolute) });
            }
            return this;
        }

        /// <summary>
        /// Zero before InitializeGrid, so IterateColumns then calls nothing instead of touching the
        /// null grid.
        /// </summary>
        private int ColumnCount => _grid?.ColumnDefinitions?.Count ?? 0;

        /// <summary>
        /// These are static, so a change affects every grid built afterwards by any builder.
        /// InitializeGrid reads them only when it creates the columns.
        /// </summary>
        public static int PlayerColumnWidth = 80;
        public static int GrossNetTextColumnWidth = 20;
        public static int HoleScoreColumnWidth = 40;

        /// <summary>
        /// Calls the action once per grid column, starting at 0. It passes the index, five flags of
        /// which at most one is true, and the hole number, which stays 0 for the player, icon and
        /// summary columns. It returns this, so row methods can return its result for chaining.
        /// </summary>
        protected virtual ScorecardBuilder IterateColumns(Action<int, bool, bool, bool, bool, bool, int> onColumnAction)
        {
            for (int i = 0; i < ColumnCount; i++)
            {
                /*
                 * |   |   |   |   |   |   |   |   |   |   | O |   |   |   |   |   |   |   | I | T 
                 * P | G |-------------------------------| N |---------------------------------------
                 *   |   |   |   |   |   |   |   |   |   |   | U |   |   |   |   |   |   |   | N | O
                 * -------------------------------------------------------------------------------------
                 * |   |   |   |   |   |   |   |   |   |   | T |   |   |   |   |   |   |   |   | A
                 * H |   |-------------------------------| N |---------------------------------------
                 * |   |   |   |   |   |   |   |   |   |   | E |   |   |   |   |   |   |   |   | L
                 * -------------------------------------------------------------------------------------
                 *   |   |   |   |   |   |   |   |   |   | O |   |   |   |   |   |   |   | I | X 
                 * S | G |-------------------------------| N |---------------------------------------
                 *   |   |   |   |   |   |   |   |   |   | E |   |   |   |   |   |   |   | N | E
                 * -------------------------------------------------------------------------------------
                 * |   |   |   |   |   |   |   |   |   |   | T |   |   |   |   |   |   |   |   | O
                 * E |   |-------------------------------| N |---------------------------------------
                 * |   |   |   |   |   |   |   |   |   |   | E |   |   |   |   |   |   |   |   | T
                 * -------------------------------------------------------------------------------------
                 *   |   |   |   |   |   |   |   |   |   | O |   |   |   |   |   |   |   | I | S 
                 * C | G |-------------------------------| N |---------------------------------------
                 *   |   |   |   |   |   |   |   |   |   | E |   |   |   |   |   |   |   | N | E
                 * 
                */

                bool isFirstColumn = false;
                bool isGrossNetTextColumn = false;
                bool isOutColumn = false;
                bool isInColumn = false;
                bool isTotalColumn = false;
                int holeNumber = 0;

                // The order of tests matters. In the nine-hole map, index 11 fails the Out test,
                // which needs eighteen holes, and so lands on Total. Holes before Out are offset
                // by one (index 2 is hole 1) and holes after it by two (index 12 is hole 10, index
                // 20 is hole 18).
                if (i == 0)
                    isFirstColumn = true;
                else if (i == 1)
                    isGrossNetTextColumn = true;
                else if (!IsNineHole && i == 11)
                    isOutColumn = true;
                else if (!IsNineHole && i == 21)
                    isInColumn = true;
                else if (IsNineHole && i == 11 || !IsNineHole && i == 22)
                    isTotalColumn = true;
                else
                    holeNumber = i <= 10 ? i - 1 : i - 2;

                onColumnAction(i, isFirstColumn, isGrossNetTextColumn, isOutColumn, isInColumn, isTotalColumn, holeNumber);
            }
            return this;
        }

        /// <summary>
        /// Gives the icon column of the header rows a plain block of background color with no
        /// content.
        /// </summary>
        protected virtual ContentView GetEmptyCell(Color backgroundColor)
        {
            return new ContentView()
            {
                BackgroundColor = backgroundColor,
            };
        }

        /// <summary>
        /// Produces the bold text, centered both ways, that every cell of the two header-style rows
        /// uses.
        /// </summary>
        protected virtual Label GetLabel(string text, int fontSize, Color textColor, TextAlignment horizontalAlignment)
        {
            return new Label
            {
                Text = text,
                FontSize = fontSize,
                TextColor = textColor,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
        }

        /// <summary>
        /// These are shared by all builders and read each time a cell is created, so a change
        /// applies to rows added afterwards.
        /// </summary>
        public static Color RoundHoleBackgroundColor = XFormColors.Primary;
        public static Color RoundParHcpBackgroundColor = XFormColors.Grey800;
        public static Color NetRowBackgroundColor = Color.WhiteSmoke;
        public static Color TotalBackgroundColor = XFormColors.Accent;
        public static Color RoundHoleTextColor = Color.White;
        public static Color TotalCellTextColor = Color.Black;
        public static Color RoundParHcpTextColor = Color.White;

        /// <summary>
        /// Fills one header row. The first cell says XFormText.Holes, the icon column stays an
        /// empty cell in the header color, hole cells show their numbers, and summary cells carry
        /// the Out, In or Total captions. The default row is 0, the top of the grid.
        /// </summary>
        public virtual ScorecardBuilder AddRoundHolesRow(int row = 0)
        {
            return IterateColumns((column, isFirstColumn, isGrossNetTextColumn, isOutColumn, isInColumn, isTotalColumn, holeNumber) =>
            {
                if (isGrossNetTextColumn)
                {
                    _grid.Children.Add(GetEmptyCell(RoundHoleBackgroundColor), column, row);
                }
                else
                {
                    var holeTextSize = 14;
                    var textColor = RoundHoleTextColor;
                    var bkgColor = RoundHoleBackgroundColor;
                    var text = "";
                    var textAlignment = TextAlignment.Center;

                    // Summary captions drop from font size 14 to 10 on the darker PrimaryDark
                    // background. Only Total switches to dark text on the accent color.
                    if (isOutColumn || isInColumn || isTotalColumn)
                    {
                        holeTextSize = 10;
                        textColor = isTotalColumn ? TotalCellTextColor : RoundHoleTextColor;
                        bkgColor = isTotalColumn ? TotalBackgroundColor : XFormColors.PrimaryDark;

                        if (isOutColumn)
                            text = XFormText.Out;
                        else if (isInColumn)
                            text = XFormText.In;
                        else if (isTotalColumn)
                            text = XFormText.Total;
                    }
                    else
                    {
                        // A hole cell shows the number computed by IterateColumns. For example, in
                        // the 18-hole map the column right after Out shows 10.
                        text = isFirstColumn ? XFormText.Holes : holeNumber.ToString();
                        if (isFirstColumn)
                            textAlignment = TextAlignment.End;
                    }

                    var label = GetLabel(text, holeTextSize, textColor, textAlignment);
                    // Wrapping the label lets its background fill the whole cell. The player
                    // column gets 10 units of padding on the left and none on the right, other
                    // cells get 5 on each side, and 8 above and below sets the header row's
                    // height.
                    var contentView = new ContentView
                    {
                        Content = label,
                        BackgroundColor = bkgColor,
                        Padding = new Thickness(isFirstColumn ? 10 : 5, 8, isFirstColumn ? 0 : 5, 8)
                    };
                    _grid.Children.Add(contentView, column, row);
                }
            });
        }
        /// <summary>
        /// Fills one row of per-hole text. rowHeader goes into the first column, and getText is
        /// called with each hole number, 1 to 18 or 1 to 9. The Out, In and Total cells show the
        /// given strings, which default to empty.
        /// </summary>
        public virtual ScorecardBuilder AddRoundParHcpRow(int row, string rowHeader, Func<int,string> getText, string outText = "", string inText = "", string totalText = "")
        {
            return IterateColumns((column, isFirstColumn, isGrossNetTextColumn, isOutColumn, isInColumn, isTotalColumn, holeNumber) =>
            {
                if (isGrossNetTextColumn)
                {
                    _grid.Children.Add(GetEmptyCell(RoundParHcpBackgroundColor), column, row);
                }
                else
                {
                    var fontSize = 12;
                    var textColor = RoundParHcpTextColor;
                    var bkgColor = RoundParHcpBackgroundColor;
                    var text = "";
                    var textAlignment = TextAlignment.Center;

                    if (isOutColumn || isInColumn || isTotalColumn)
                    {
                        textColor = isTotalColumn ? TotalCellTextColor : RoundHoleTextColor;
                        bkgColor = isTotalColumn ? TotalBackgroundColor : XFormColors.PrimaryDark;

                        // Out and In cells are lightened by 0.05, while Total is darkened by the
                        // same amount. This keeps these summary cells slightly different from the
                        // header row's PrimaryDark and accent cells.
                        var luminosity = (float)0.05;

                        if (isOutColumn)
                            text = outText;
                        else if (isInColumn)
                            text = inText;
                        else if (isTotalColumn)
                        {
                            text = totalText;
                            luminosity = (float)-0.05;
                        }
                            
                        bkgColor = bkgColor.AddLuminosity(luminosity);
                    }
                    else
                    {
                        text = isFirstColumn ? rowHeader : getText(holeNumber);

                        if (isFirstColumn)
                            textAlignment = TextAlignment.End;
                    }

                    var label = GetLabel(text, fontSize, textColor, textAlignment);
                    // Padding of 1 above and 3 below keeps these rows shorter than the header row.
                    // The column == 0 test picks the same cell as isFirstColumn.
                    var contentView = new ContentView
                    {
                        Content = label,
                        BackgroundColor = bkgColor,
                        Padding = new Thickness(isFirstColumn ? 10 : 5, 1, column == 0 ? 0 : 5, 3)
                    };
                    _grid.Children.Add(contentView, column, row);
                }
            });
        }

        /// <summary>
        /// Plain, non-bold label for the player's name and handicap. It sits at the top of its
        /// space and is centered horizontally.
        /// </summary>
        protected Label GetLabel(string text, Color textColor, int fontSize)
        {
            return new Label
            {
                Text = text,
                TextColor = textColor,
                FontSize = fontSize,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Shared style for the score labels and for the 1-unit border lines of player rows.
        /// </summary>
        public static Color PlayerScoreTextPlayer = XFormColors.Grey900;
        public static Color PlayerBorderColor = XFormColors.Grey300;
        public static int PlayerScoreTextSize = 12;

        /// <summary>
        /// Both the gross and the net label of a score cell start from this style. Summary columns
        /// then make them bold and black.
        /// </summary>
        protected Label GetPlayerScoreLabel()
        {
            return new Label
            {
                FontSize = PlayerScoreTextSize,
                TextColor = PlayerScoreTextPlayer,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// Fills one player row. With showHandicap each score cell is split into a gross half on
        /// top and a net half below; without it the gross content fills the cell and no net content
        /// is added. Each callback takes a hole number: grossText and netText give the scores,
        /// scoreImage the icon behind the gross score, strokeDifference the text above it, and
        /// differenceString the placeholder used when that text is blank.
        /// </summary>
        public virtual ScorecardBuilder AddPlayerRow(int row, Image playerImage, string name, bool showHandicap, string playerHandicap,
            string outGrossText, string inGrossText, string totalGrossText, string outNetText, string inNetText, string totalNetText,
            Func<int,string> grossText, Func<int, string> netText, Func<int, XFormImages> scoreImage, Func<int,string> strokeDifference, Func<int, string> differenceString)
        {
            bool isAndroid = Device.RuntimePlatform == Device.Android;

            return IterateColumns((column, isFirstColumn, isGrossNetTextColumn, isOutColumn, isInColumn, isTotalColumn, holeNumber) =>
            {
                // Each branch below assigns the cell's content to this layout. Afterwards the
                // content is wrapped together with the two border lines.
                Layout layout = null;
                // Despite its name, this box is positioned further down as a 1-unit vertical line
                // on the cell's right edge.
                BoxView backGroundOverLayTop = new BoxView
                    {
                        BackgroundColor = PlayerBorderColor
                    };
                // Positioned further down as a 1-unit line along the cell's bottom edge.
                BoxView backGroundOverLayBottom = new BoxView
                    {
                        BackgroundColor = PlayerBorderColor
                    };

                if (isFirstColumn)
                {
                    var stackLayout = new StackLayout
                        {
                            Spacing = 0,
                            Padding = new Thickness(5, 5, 5, 5),
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.Center
                        };
                    stackLayout.Children.Add(playerImage);

                    var playerNameLabel = GetLabel(name, XFormColors.Grey900, 12);
                    stackLayout.Children.Add(playerNameLabel);

                    // The handicap line appears only when the net half is shown too, so the first
                    // column and the score cells agree on layout.
                    if (showHandicap)
                    {
                        var playerHandicapLabel = GetLabel(playerHandicap, XFormColors.Grey700, 10);
                        stackLayout.Children.Add(playerHandicapLabel);
                    }

                    // The outer stack receives the full-cell bounds further down, while the inner
                    // stack keeps its centered placement inside it.
                    var stackLayoutParent = new StackLayout();
                    stackLayoutParent.Children.Add(stackLayout);
                    layout = stackLayoutParent;
                }
                else if (isGrossNetTextColumn)
                {
                    var absoluteLayout = new AbsoluteLayout();
                    layout = absoluteLayout;

                    // top box
                    var grossImage = new VectorImage(XFormImages.IcGross)
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                        };
                    var grossImageView = new ContentView
                        {
                            Content = grossImage,
                        };
                    // With all-proportional flags, the gross icon spans the full width and either
                    // the top half, or the whole height when there is no handicap.
                    AbsoluteLayout.SetLayoutBounds(grossImageView, new Rectangle(0, 0, 1, showHandicap ? .5 : 1));
                    AbsoluteLayout.SetLayoutFlags(grossImageView, Xamarin.Forms.AbsoluteLayoutFlags.All);
                    absoluteLayout.Children.Add(grossImageView);

                    if (showHandicap)
                    {
                        // bottom box
                        var netImage = new VectorImage(XFormImages.IcNet)
                            {
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Center
                            };
                        var netImageView = new ContentView
                            {
                                BackgroundColor = NetRowBackgroundColor,
                                Content = netImage
                            };
                        // Position (.5, 1) with size (1, .5) in proportional units puts a
                        // full-width, half-height box at the bottom. LowerChild then moves it
                        // first in drawing order, behind the gross icon.
                        AbsoluteLayout.SetLayoutBounds(netImageView, new Rectangle(.5, 1, 1, .5));
                        AbsoluteLayout.SetLayoutFlags(netImageView, Xamarin.Forms.AbsoluteLayoutFlags.All);
                        absoluteLayout.Children.Add(netImageView);
                        absoluteLayout.LowerChild(netImageView);
                    }
                }
                else
                {
                    var absoluteLayout = new AbsoluteLayout();
                    layout = absoluteLayout;

                    var grossScoreLabel = GetPlayerScoreLabel();
                    var netScoreLabel = GetPlayerScoreLabel();

                    // This box is the net half. It is added to the cell only when showHandicap is
                    // true, so without a handicap its settings have no effect.
                    var firstBoxView = new ContentView { 
                        Content = netScoreLabel, 
                        BackgroundColor = NetRowBackgroundColor 
                    };

                    if(isOutColumn || isInColumn || isTotalColumn)
                    {
                        grossScoreLabel.FontAttributes = FontAttributes.Bold;
                        grossScoreLabel.TextColor = Color.Black;

                        if (isInColumn) grossScoreLabel.Text = inGrossText;
                        else if (isOutColumn) grossScoreLabel.Text = outGrossText;
                        else if (isTotalColumn) grossScoreLabel.Text = totalGrossText;

                        if(isInColumn || isOutColumn)
                        {
                            backGroundOverLayBottom.BackgroundColor = backGroundOverLayBottom.BackgroundColor.AddLuminosity(-.08);
                        }

                        if(showHandicap)
                        {
                            if (isInColumn) netScoreLabel.Text = inNetText;
                            else if (isOutColumn) netScoreLabel.Text = outNetText;
                            else if (isTotalColumn) netScoreLabel.Text = totalNetText;

                            // The net text copies the bold black style just given to the gross
                            // label, so both halves of a summary cell match.
                            netScoreLabel.TextColor = grossScoreLabel.TextColor;
                            netScoreLabel.FontAttributes = grossScoreLabel.FontAttributes;
                        }

                        // Hides the right-edge line in summary cells.
                        backGroundOverLayTop.BackgroundColor = Color.Transparent;

                        var secondBoxView = new ContentView { 
                            Content = grossScoreLabel,
                            BackgroundColor = isTotalColumn ? TotalBackgroundColor : XFormColors.Grey300
                        };
                        absoluteLayout.Children.Add(secondBoxView, new Rectangle(0, 0, 1, showHandicap ? .5 : 1), Xamarin.Forms.AbsoluteLayoutFlags.All);
                        // The net half takes the gross half's background, either accent for Total
                        // or Grey300, in place of NetRowBackgroundColor.
                        firstBoxView.BackgroundColor = secondBoxView.BackgroundColor;
                    }
                    else
                    {
                        var stackLayout = new StackLayout();
                        if (showHandicap)
                        {
                            var differenceText = strokeDifference(holeNumber);
                            var differenceColor = Color.Black;
                            if (string.IsNullOrWhiteSpace(differenceText))
                            {
                                // Always set a value
                                differenceText = differenceString(1);
                                // Transparent text still takes up the label's height. Hole cells
                                // with and without a stroke difference therefore keep their scores
                                // at the same height.
                                differenceColor = Color.Transparent;
                            }
                            var diffStrokeLabel = new Label { Text = differenceText, TextColor = differenceColor, FontSize = 12, HorizontalOptions = LayoutOptions.Center };
                            stackLayout.Children.Add(diffStrokeLabel);
                        }
                        grossScoreLabel.Text = grossText(holeNumber);
                        netScoreLabel.Text = netText(holeNumber);
                        var scoreIcon = scoreImage(holeNumber);
                        // XFormImages.None falls back to the blank score icon, so every hole cell
                        // draws an icon behind its gross score.
                        var scoreImageView = scoreIcon == XFormImages.None ? new VectorImage(XFormImages.IcScoreBlank) : new VectorImage(scoreIcon);
                        var scoreImageLayout = new AbsoluteLayout();
                        // The icon and the gross label share the same centered, full-size bounds.
                        // The label is added second, so it is drawn over the icon.
                        scoreImageLayout.Children.Add(scoreImageView, new Rectangle(.5,.5,1,1), Xamarin.Forms.AbsoluteLayoutFlags.All);
                        scoreImageLayout.Children.Add(grossScoreLabel, new Rectangle(.5, .5, 1, 1), Xamarin.Forms.AbsoluteLayoutFlags.All);
                        stackLayout.Children.Add(scoreImageLayout);

                        var grossScoreLayoutBounds = showHandicap ? new Rectangle(0.5, 0.0, 1, 0.5) : new Rectangle(0.5,0.5,1,1);
                        // A single child means no difference label was added, which happens only
                        // without a handicap, so the stack is centered vertically. Both branches
                        // use the same bounds.
                        if (stackLayout.Children.Count == 1)
                        {
                            stackLayout.Orientation = StackOrientation.Vertical;
                            stackLayout.VerticalOptions = new LayoutOptions { Alignment = LayoutAlignment.Center };
                            absoluteLayout.Children.Add(stackLayout, grossScoreLayoutBounds, Xamarin.Forms.AbsoluteLayoutFlags.All);
                        }
                        else
                        {
                            absoluteLayout.Children.Add(stackLayout, grossScoreLayoutBounds, Xamarin.Forms.AbsoluteLayoutFlags.All);
                        }
                    }

                    if (showHandicap)
                    {
                        // bottom box
                        AbsoluteLayout.SetLayoutBounds(firstBoxView, new Rectangle(.5, 1, 1, .5));
                        AbsoluteLayout.SetLayoutFlags(firstBoxView, Xamarin.Forms.AbsoluteLayoutFlags.All);
                        absoluteLayout.Children.Add(firstBoxView);
                        // Moves the net box first in drawing order, behind the gross content added
                        // earlier.
                        absoluteLayout.LowerChild(firstBoxView);
                    }
                }

                // The content fills the wrapper. The two lines that follow use proportional
                // positions but a fixed thickness of 1 unit.
                AbsoluteLayout.SetLayoutBounds(layout, new Rectangle(0.5, 0.5, 1, 1));
                AbsoluteLayout.SetLayoutFlags(layout, Xamarin.Forms.AbsoluteLayoutFlags.All);

                var boxViewHeight = isAndroid ? 1 : 1;
                // A proportional y of 1 pins the line to the bottom edge, and a proportional width
                // of 1 spans the cell, while the height stays 1 unit.
                AbsoluteLayout.SetLayoutBounds(backGroundOverLayBottom, new Rectangle(0, 1, 1, boxViewHeight));
                AbsoluteLayout.SetLayoutFlags(backGroundOverLayBottom, Xamarin.Forms.AbsoluteLayoutFlags.WidthProportional | Xamarin.Forms.AbsoluteLayoutFlags.YProportional);

                // A proportional x of 1 pins the line to the right edge, and a proportional height
                // of 1 spans the cell, while the width stays 1 unit.
                AbsoluteLayout.SetLayoutBounds(backGroundOverLayTop, new Rectangle(1, 0, boxViewHeight, 1));
                AbsoluteLayout.SetLayoutFlags(backGroundOverLayTop, Xamarin.Forms.AbsoluteLayoutFlags.HeightProportional | Xamarin.Forms.AbsoluteLayoutFlags.XProportional);

                var _internalTotalLayout = new AbsoluteLayout();
                _internalTotalLayout.Children.Add(layout);
                _internalTotalLayout.Children.Add(backGroundOverLayBottom);
                _internalTotalLayout.Children.Add(backGroundOverLayTop);
                var totalLayout = _internalTotalLayout;
                // Sends the content behind both lines, so the borders are drawn over it.
                totalLayout.LowerChild(layout);

                // We want to do this so that it doesn't run unnecessary layout passes since the bounds are set.
                CompressedLayout.SetIsHeadless(layout, true);

                // White shows wherever the content leaves part of the cell uncovered.
                totalLayout.BackgroundColor = Color.White;
                _grid.Children.Add(totalLayout, column, row);
            });
        }

        /// <summary>
        /// Returns the same grid object that the row methods fill, or null if InitializeGrid never
        /// ran. Row calls made after Build still change the returned grid.
        /// </summary>
        public virtual Grid Build()
        {
            return _grid;
        }
    }
}
