using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring.Converter;
using CyleRa.CoursePlay.Scoring.Score.Game;
using Newtonsoft.Json;

namespace CyleRa.CoursePlay.Scoring.Score
{

    /// <summary>
    /// Round game with scores
    /// </summary>
    public abstract class RoundGame
    {

        [JsonIgnore()]
        public abstract int MinPlayerCount { get; }

        [JsonIgnore()]
        public abstract int MaxPlayerCount { get; }
        
        [JsonProperty()]
        public DateTime DateCreation { get; protected set; }

        /// <summary>
        /// Course holes and par details (like the layout)
        /// </summary>
        [JsonProperty()]
        public ICourseInfo CourseInformation { get; set; }

        [JsonIgnore()]
        protected virtual int HandicapPercentageDefault => 100;

        // percentage of handicap, the 100 becames default
        [JsonProperty()]
        public int HandicapPercentage { get; protected set; }

        /// <summary>
        /// The player id which the current scoring should be based on
        /// </summary>
        [JsonProperty()]
        public int MainPlayerId { get; protected set; }

        /// <summary>
        /// All player list for the current game
        /// </summary>
        [JsonProperty()]
        protected IDictionary<int, IPlayer> Players { get; set; }

        /// <summary>
        /// All hole list for the current game
        /// </summary>
        [JsonProperty()]
        protected IDictionary<int, IHoleInfo> Holes { get; set; }


        [JsonProperty()]
        public IDictionary<int, int> CourseHandicapsPerId { get; protected set; }

        /// <summary>
        /// The Value of Gross Score to be set for one hole by one player.
        /// The [int key] means hole number, [string key] player id, value means score
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(KeyPairDictionaryConverter))]
        protected KeyPairDictionary<int, int, int> StrokesPerHoleAndId { get; set; }
 

        /// <summary>
        /// The Value of Putts to be set for one hole by one player.
        /// The [int key] means hole number, [string key] player id, value means property value
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(KeyPairDictionaryConverter))]
        protected KeyPairDictionary<int, int, int> PuttsPerHoleAndId { get; set; }

        /// <summary>
        /// The Value of Fairways to be set for one hole by one player.
        /// The [int key] means hole number, [string key] player id, value means property value
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(KeyPairDictionaryConverter))]
        protected KeyPairDictionary<int, int, string> FairwayPerHoleAndId { get; set; }


        /// <summary>
        /// The Value of Bunkers to be set for one hole by one player.
        /// The [int key] means hole number, [string key] player id, value means property value
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(KeyPairDictionaryConverter))]
        protected KeyPairDictionary<int, int, int> BunkersPerHoleAndId { get; set; }

        /// <summary>
        /// The Value of Penalties to be set for one hole by one player.
        /// The [int key] means hole number, [string key] player id, value means property value
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(KeyPairDictionaryConverter))]
        protected KeyPairDictionary<int, int, int> PenaltiesPerHoleAndId { get; set; }
        

        /// <summary>
        /// Determines if course handicap should be used for scoring calculations
        /// </summary>
        [JsonProperty()]
        public bool UseHandicapScoring { get; set; }

        [JsonProperty()]
        public ISlopeInfo SlopeInfo { get; set; }


        private int _lastHoleNumberViewed;


        [JsonIgnore()]
        public int LastHoleNumberViewed
        {
            //If the game hasn’t been initiated, the last hole number is 1
            get
            {
                // Stored values of zero, below zero or beyond the hole count are replaced by hole
                // 1. This also covers a round that has not been initialized yet.
                int _lastHoleIndex = 1;
                if (_lastHoleNumberViewed > 0 && !(_lastHoleNumberViewed > HoleCount))
                    _lastHoleIndex = _lastHoleNumberViewed;
                return _lastHoleIndex;
            }
            set => _lastHoleNumberViewed = value;
        }

        [JsonProperty()]
        public StatTracking StatTracking { get; protected set; } = new StatTracking();

        protected RoundGame()
        {

        }

        protected RoundGame(RoundGame roundGame)
        {
            if (roundGame == null)
            {
                throw new System.ArgumentNullException(nameof(roundGame));
            }

            this.DateCreation = roundGame.DateCreation;
            this.SlopeInfo = roundGame.SlopeInfo ;
            this.StatTracking = roundGame.StatTracking;
            this.UseHandicapScoring = roundGame.UseHandicapScoring;
            this.CourseInformation = roundGame.CourseInformation;
            this.LastHoleNumberViewed = roundGame.LastHoleNumberViewed;
            this.StrokesPerHoleAndId = roundGame.StrokesPerHoleAndId;
            this.PuttsPerHoleAndId = roundGame.PuttsPerHoleAndId;
            this.FairwayPerHoleAndId = roundGame.FairwayPerHoleAndId;
            this.BunkersPerHoleAndId = roundGame.BunkersPerHoleAndId;
            this.PenaltiesPerHoleAndId = roundGame.PenaltiesPerHoleAndId;
            this.Holes = roundGame.Holes;
            this.Players = roundGame.Players;
            this.MainPlayerId = roundGame.MainPlayerId;
            this.HandicapPercentage = roundGame.HandicapPercentage;
            this.CourseHandicapsPerId = roundGame.CourseHandicapsPerId;
        }

        /// <summary>
        /// Initialize all the game properties. Call this method after game creation
        /// </summary>
        /// <param name="holeList"></param>
        /// <param name="playerList"></param>
        /// <param name="slopeInfo"></param>
        /// <param name="statTracking"></param>
        /// <param name="useHandicapScoring"></param>
        /// <param name="handicapPercentage"></param>
        public void Initialize(IList<IHoleInfo> holeList, IList<IPlayer> playerList, ISlopeInfo slopeInfo, StatTracking statTracking, bool useHandicapScoring, int? handicapPercentage)
        {
            DateCreation = DateTime.Now;

            SlopeInfo = slopeInfo ?? throw new System.ArgumentException("The slope info should not be null");
            StatTracking = statTracking;
            UseHandicapScoring = useHandicapScoring;

            StrokesPerHoleAndId = new KeyPairDictionary<int, int, int>();
            PuttsPerHoleAndId = new KeyPairDictionary<int, int, int>();
            FairwayPerHoleAndId = new KeyPairDictionary<int, int, string>();
            BunkersPerHoleAndId = new KeyPairDictionary<int, int, int>();
            PenaltiesPerHoleAndId = new KeyPairDictionary<int, int, int>();

            InitializeHoleList(holeList);
            InitializePlayerList(playerList);

            // This must run after InitializePlayerList, which has already checked the player
            // count. An empty list throws there before it can reach index 0.
            MainPlayerId = playerList[0].Id;

            InitializeHandicapPercentage(handicapPercentage);

            // This must come last, because each course handicap reads SlopeInfo and
            // HandicapPercentage, both set above.
            CourseHandicapsPerId = GetAllCourseHandicaps();
        }

        protected virtual Dictionary<int, int> GetAllCourseHandicaps()
        {
            // The results are stored once in CourseHandicapsPerId. Later changes to a player's
            // handicap or to the slope are not seen until this runs again.
            return Players.ToDictionary(p => p.Key, p => GetCourseHandicap(p.Value));
        }


        protected virtual int GetCourseHandicap(IPlayer player)
        {
            var playerSlope = GetSlope(player.Gender);

            return CalculateCourseHandicap(player.Handicap, playerSlope);
        }

        protected virtual int CalculateCourseHandicap(double handicapIndex, int courseSlope)
        {
            // The index is scaled by slope over 113, rounded to a whole number, then cut by the
            // percentage with integer division. Example: index 10.4 at slope 130 gives 11.96,
            // rounded to 12; at 85 percent 12 * 85 / 100 = 10.2, truncated to 10.
            return (int)Math.Round(handicapIndex * courseSlope / 113.0) * HandicapPercentage / 100;
        }

        protected int GetSlope(ScoringGender playerGender)
        {
            return playerGender == ScoringGender.Male ? SlopeInfo.Male : SlopeInfo.Female;
        }

        protected void ValidatePlayerCount()
        {
            var isValid = Players.Count >= MinPlayerCount && Players.Count <= MaxPlayerCount;

            if (!isValid)
                throw new System.ArgumentException(string.Format("Player count most be between: {0} and {1}", MinPlayerCount, MaxPlayerCount));
        }

        protected void InitializeHoleList(IList<IHoleInfo> holeList)
        {
            var isValid = holeList != null && holeList.Count > 0;

            if (!isValid)
                throw new System.ArgumentException("The hole list should not be null or empty");

            Holes = new Dictionary<int, IHoleInfo>();
            for (int index = 0; index < holeList.Count; index++)
            {
                var hole = holeList[index];

                // Hole numbers are dictionary keys, so a repeated number would silently replace
                // the earlier hole. It is rejected here instead.
                if (Holes.ContainsKey(hole.HoleNumber))
                    throw new System.ArgumentException(string.Format("Hole information duplicated at hole number: {0}", hole.HoleNumber));

                Holes[hole.HoleNumber] = hole;
            }
        }

        protected void InitializePlayerList(IEnumerable<IPlayer> playerList)
        {
            // ToDictionary throws on a duplicate player id. The first player in the list becomes
            // the main player in Initialize.
            Players = playerList.ToDictionary(p => p.Id, p => p);

            ValidatePlayerCount();
        }

        protected void InitializeHandicapPercentage(int? handicapPercentage)
        {
            var percentage = handicapPercentage ?? HandicapPercentageDefault;
            // The default is also the upper limit, so a subclass that lowers the default also
            // lowers the highest percentage allowed.
            var isValid = percentage >= 0 && percentage <= HandicapPercentageDefault;

            if (!isValid)
                throw new System.ArgumentException(string.Format("The handicap percentage most be a number between 0 and {0}", HandicapPercentageDefault));

            HandicapPercentage = percentage;
        }


        /// <summary>
        /// Check if main player has completed the scorecard
        /// </summary>
        public virtual bool IsMainPlayerScorecardComplete
        {
            get
            {
                if (Holes == null)
                {
                    return false;
                }

                bool isComplete = true;
                foreach (var holeNumber in Holes.Keys)
                {
                    var strokes = GetStrokesPerHoleAndId(holeNumber, MainPlayerId);
                    if (strokes == -1)
                    {
                        isComplete = false;
                        break;
                    }
                }

                return isComplete;
            }
        }

        /// <summary>
        /// Check if all players have completed the scorecard
        /// </summary>
        public virtual bool IsAllScorecardsComplete
        {
            get
            {
                var count = (StrokesPerHoleAndId == null) ? 0 : Holes.Keys.Sum(h => Players.Keys.Count(p => GetStrokesPerHoleAndId(h, p) != -1));
                // This compares the count of stored stroke entries with players times holes. The
                // -1 entries written by TrimScorecardsToCompletedNineHoles are not counted here.
                return (count == Players.Count * Holes.Count);
            }
        }

        /// <summary>
        /// Check if main player has completed nine holes scoring (excluding extra holes)
        /// </summary>
        public virtual bool IsMainPlayerNineHolesComplete
        {
            get
            {
                if (Holes == null)
                {
                    return false;
                }

                bool isFrontComplete = true;
                bool isBackComplete = false;

                // Check if front nine holes are complete
                int stopHole = (HoleCount > 9) ? 9 : HoleCount;  // Make sure it does not go past the end of the holes if user has less than 9 holes.
                // Holes are taken as numbered from 1 without gaps. Any number that is not stored
                // counts as unscored.
                for (int holeNumber = 1; holeNumber <= stopHole; holeNumber++)
                {
                    var strokes = GetStrokesPerHoleAndId(holeNumber, MainPlayerId);
                    if (strokes == -1)
                    {
                        isFrontComplete = false;
                        break;
                    }
                }

                // Check if back nine holes are complete
                if (HoleCount > 9)  // User has more than 9 holes and so we need to check them
                {
                    isBackComplete = true;
                    for (int holeNumber = 10; holeNumber <= HoleCount; holeNumber++)
                    {
                        var strokes = GetStrokesPerHoleAndId(holeNumber, MainPlayerId);
                        if (strokes == -1)
                        {
                            isBackComplete = false;
                            break;
                        }
                    }
                }

                // Return true if either the front or back nine holes are complete
                return (isFrontComplete || isBackComplete);
            }
        }

        /// <summary>
        /// Check if all players have completed scoring for nine holes (excluding extra holes)
        /// </summary>
        public virtual bool IsAllScorecardsNineHolesComplete
        {
            get
            {
                // Return whether the front nine or back nine are completed
                var (_Front, _Back) = GetAllScorecardsNineHolesComplete();
                return _Front || _Back;
            }
        }

        /// <summary>
        /// Converts all the players scorecards to only include the completed nine holes (either front or back nine)
        /// This method only operates if the scorecards are not all complete, and at least one nine hole set is already completed
        /// </summary>
        public virtual void TrimScorecardsToCompletedNineHoles()
        {
            if (!this.IsAllScorecardsComplete)
            {
                var (Front, Back) = GetAllScorecardsNineHolesComplete();
                // Runs only when the card is partly filled and at least one nine is done.
                // Otherwise it leaves the scores untouched.
                if (Front || Back)
                {
                    int holeNumberLimit = (HoleCount > 9) ? 9 : HoleCount;

                    // Clean up front nine holes if needed
                    if (!Front)  // Front 9 is either undone or incomplete; Back 9 is complete
                    {
                        for (int hole = 1; hole <= holeNumberLimit; hole++)
                        {
                            foreach (int playerId in Players.Keys)
                            {
                                // This removes any move set for the hole, thus making it "incomplete" (but "not started")
                                SetScoresPerHoleAndId(hole, playerId, -1, 0, null, 0, 0);
                            }
                        }
                    }

                    // Clean up back nine holes if needed
                    if (!Back)  // Back 9 is either undone or incomplete; Front 9 is complete
                    {
                        for (int hole = 10; hole <= HoleCount; hole++)
                        {
                            foreach (int playerId in Players.Keys)
                            {
                                // This removes any move set for the hole, thus making it "incomplete" (but "not started")
                                SetScoresPerHoleAndId(hole, playerId, -1, 0, null, 0, 0);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns whether all players have at least nine holes of scoring (front or back)
        /// </summary>
        /// <returns>Both Front and Back nine could be true if both sets are done</returns>
        protected virtual (bool Front, bool Back) GetAllScorecardsNineHolesComplete()
        {
            if ((Holes == null) || (Players == null))  // Checks for initialization
            {
                return (false, false);
            }

            bool isFrontComplete = true;
            bool isBackComplete = false;

            // Check if front nine holes are complete
            int stopHole = (HoleCount > 9) ? 9 : HoleCount;  // Make sure it does not go past the end of the holes if user has less than 9 holes.
            for (int holeCheckIndex = 1; holeCheckIndex <= stopHole; holeCheckIndex++)
            {
                foreach (int player in Players.Keys)
                {
                    var strokes = GetStrokesPerHoleAndId(holeCheckIndex, player);
                    if (strokes == -1)
                    {
                        isFrontComplete = false;
                        // This break only leaves the player loop. The loop over holes keeps going,
                        // but the result stays false.
                        break;
                    }
                }
            }

            // Check if back nine holes are complete
            if (HoleCount > 9)  // User has more than 9 holes and so we need to check them
            {
                isBackComplete = true;
                for (int holeCheckIndex = 10; holeCheckIndex <= HoleCount; holeCheckIndex++)
                {
                    foreach (int player in Players.Keys)
                    {
                        var strokes = GetStrokesPerHoleAndId(holeCheckIndex, player);
                        if (strokes == -1)
                        {
                            isBackComplete = false;
                            break;
                        }
                    }
                }
            }

            return (isFrontComplete, isBackComplete);
        }



        /// <summary>
        /// Set generically the data per hole and id. Warning: The valid of each param is not checked.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <param name="value"></param>
        protected virtual void SetIntPerHoleAndId(KeyPairDictionary<int, int, int> data, int holeNumber, int id, int? value)
        {
            if (data == null)
                throw new InvalidOperationException("Initialization is required");

            //We use previous value if null is the new one
            if (value.HasValue)
                data[holeNumber, id] = value.Value;
        }

        /// <summary>
        /// Get generically the data per hole and id. Warning: The valid of each param is not checked.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected virtual int? GetIntPerHoleAndId(KeyPairDictionary<int, int, int> data, int holeNumber, int id)
        {
            if (data == null)
                throw new InvalidOperationException("Initialization is required");

            return data.TryGetValue(holeNumber, id, out int result) ? result : (int?)null;
        }

        /// <summary>
        /// Set generically the data per hole and id. Warning: The valid of each param is not checked.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <param name="value"></param>
        protected virtual void SetStringPerHoleAndId(KeyPairDictionary<int, int, string> data, int holeNumber, int id, string value, bool allowNull = false)
        {
            if (data == null)
                throw new InvalidOperationException("Initialization is required");

            //We use previous value if null is the new one. If we allow null the we set any way
            if (allowNull || !string.IsNullOrWhiteSpace(value))
            {
                data[holeNumber, id] = value;
            }
        }

        /// <summary>
        /// Get generically the data per hole and id. Warning: The valid of each param is not checked.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected virtual string GetStringPerHoleAndId(KeyPairDictionary<int, int, string> data, int holeNumber, int id)
        {
            if (data == null)
                throw new InvalidOperationException("Initialization is required");

            // A missing entry returns an empty string, not null.
            return data.TryGetValue(holeNumber, id, out string result) ? result : "";
        }

        /// <summary>
        /// Set the score for a hole and player. Warning: The valid of each param is not checked.
        /// This method will always override the previous score
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <param name="score"></param>
        public virtual void SetScoresPerHoleAndId(int holeNumber, int id, int? strokes, int? putts, string fairway, int? bunkers, int? penalties)
        {
            SetIntPerHoleAndId(StrokesPerHoleAndId, holeNumber, id, strokes);
            SetIntPerHoleAndId(PuttsPerHoleAndId, holeNumber, id, putts);
            SetStringPerHoleAndId(FairwayPerHoleAndId, holeNumber, id, fairway, true);
            SetIntPerHoleAndId(BunkersPerHoleAndId, holeNumber, id, bunkers);
            SetIntPerHoleAndId(PenaltiesPerHoleAndId, holeNumber, id, penalties);
        }



        /// <summary>
        /// Get the scores for a hole and player. Warning: The valid of each param is not checked.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        public virtual Tuple<int?, int?, string, int?, int?> GetScoresPerHoleAndId(int holeNumber, int id)
        {
            // This reads through GetStrokesPerHoleAndId, so a missing stroke comes back as -1, not
            // null, unlike the other four values.
            var strokesPerScore = new int?(GetStrokesPerHoleAndId(holeNumber, id)) ;
            var puttsPerScore = GetIntPerHoleAndId(PuttsPerHoleAndId, holeNumber, id);
            var fairwayPerScore = GetStringPerHoleAndId(FairwayPerHoleAndId, holeNumber, id);
            var bunkersPerScore = GetIntPerHoleAndId(BunkersPerHoleAndId, holeNumber, id);
            var penaltiesPerScore = GetIntPerHoleAndId(PenaltiesPerHoleAndId, holeNumber, id);

            return new Tuple<int?, int?, string, int?, int?>(strokesPerScore, puttsPerScore, fairwayPerScore, bunkersPerScore, penaltiesPerScore);
        }


        /// <summary>
        /// Return the score for a hole and player. 
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected virtual int GetStrokesPerHoleAndId(int holeNumber, int id)
        {
            // -1 stands for "no score". Callers check strokes > 0 to tell a real score from a
            // missing one.
            return GetIntPerHoleAndId(StrokesPerHoleAndId, holeNumber, id) ?? -1;
        }

        /// <summary>
        /// Get gross score to Par by player
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int GetToParPerId(int id)
        {
            //The game most be initialized first
            if (StrokesPerHoleAndId == null)
                throw new InvalidOperationException("You most invoke Initialize method first");

            //Here we use the hole number as ID
            var result = 0;
            var holesCount = Holes.Count;
            // Holes are taken as numbered 1 to Count. A hole number outside that range is never
            // added to the total.
            for (var holeNumber = 1; holeNumber <= holesCount; holeNumber++)
            {  //Should be 18 in standard game
                result += GetToParPerHole(holeNumber, id) ?? 0;
            }

            return result;
        }

        /// <summary>
        /// Get gross score to Par by hole and player
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int? GetToParPerHole(int holeNumber, int id)
        {
            var par = GetHolePar(holeNumber);
            var grosscScorePerHole = GetGrossScoreByHoleNumberById(holeNumber, id);
            var result = grosscScorePerHole - par;
            // Holes without a gross score add 0 to par, so an unplayed hole counts the same as a
            // par.
            return grosscScorePerHole.HasValue ? result : new int?(0);
        }

        /// <summary>
        /// Get net score to Par by player
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int GetNetToParPerId(int id)
        {
            //The game most be initialized first
            if (StrokesPerHoleAndId == null)
                throw new InvalidOperationException("You most invoke Initialize method first");

            //Here we use the hole number as ID
            var result = 0;
            var holesCount = Holes.Count;
            for (var index = 1; index <= holesCount; index++)
            {  //Should be 18 in standard game
                result += GetNetToParPerHole(index, id) ?? 0;
            }

            return result;
        }

        /// <summary>
        /// Get net score to Par by hole and player
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int? GetNetToParPerHole(int holeNumber, int id)
        {
            var par = GetHolePar(holeNumber);
            var netScorePerHole = GetNetScoreByHoleNumberById(holeNumber, id);

            var result = netScorePerHole - par;
            return netScorePerHole.HasValue ? result : new int?(0);
        }


        /// <summary>
        /// The best way to get total number of holes
        /// </summary>
        [JsonIgnore()]
        public virtual int HoleCount => Holes.Count;

        [JsonIgnore()]
        public virtual IList<IPlayer> RoundPlayers => Players.Select(p => p.Value).ToList();

        /// <summary>
        /// Get hole par
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <returns></returns>
        public virtual int GetHolePar(int holeNumber)
        {
            if (Holes.TryGetValue(holeNumber, out var hole))
            {
                return hole.HolePar;
            }

            return 0;
        }

        /// <summary>
        /// Get hole handicap
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <returns></returns>
        public virtual int GetHoleHandicap(int holeNumber)
        {
            if (Holes.TryGetValue(holeNumber, out var hole))
            {
                return hole.HoleHandicap;
            }

            return 0;
        }

        /// <summary>
        /// Get the stroke type per hole relative to par. Warning: All params are trusted.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="strokes"></param>
        /// <returns></returns>
        public virtual StrokeType GetStrokeTypePerHoleAndValue(int holeNumber, int strokes)
        {
            var par = GetHolePar(holeNumber);
            return GameUtil.GetStrokeType(par, strokes);
        }

        /// <summary>
        /// Get the stroke type per hole and player relative to par. Warning: The param id is considered true.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual StrokeType GetStrokeTypePerHole(int holeNumber, int id)
        {
            var strokes = GetStrokesPerHoleAndId(holeNumber, id);
            var par = GetHolePar(holeNumber);

            return GameUtil.GetStrokeType(par, strokes);
        }

        /// <summary>
        /// Get all possible stroke types for a hole.
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <returns></returns>
        public virtual IList<StrokeType> GetPossibleStrokeTypesPerHole(int holeNumber, int maxStrokesCount = 12, bool isAllowPickups = false)
        {
            var par = GetHolePar(holeNumber);

            var result = new List<StrokeType>();
            result.Add(StrokeType.DidNotPlay);

            if (isAllowPickups)
            {
                result.Add(StrokeType.Pickup);
            }

            for (int strokes = 1; strokes <= maxStrokesCount; strokes++)
            {
                var type = GameUtil.GetStrokeType(par, strokes);
                result.Add(type);
            }

            return result;
        }

        /// <summary>
        /// Get gross score
        /// </summary>
        /// <param name="holeNumber"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int? GetGrossScoreByHoleNumberById(int holeNumber, int id)
        {
            //Don't round the results
            var strokes = GetStrokesPerHoleAndId(holeNumber, id);
            // Zero, the -1 marker and other negative values all become null.
            return strokes > 0 ? strokes : new int?();
        }


        public virtual int? GetNetScoreByHoleNumberById(int holeNumber, int id)
        {
            var strokes = GetStrokesPerHoleAndId(holeNumber, id);

            if (strokes <= 0)
            {
                return new int?();
            }

            var extraStrokesForHole = 0;
            if (UseHandicapScoring)
            {
                // This indexer throws for an unknown hole, and the one below throws for an unknown
                // player. Both run only when handicap scoring is on.
                var holeHandicap = Holes[holeNumber].HoleHandicap;
                var handicap = CourseHandicapsPerId[id];
                extraStrokesForHole = GameUtil.GetExtraStrokesForHole(holeHandicap, handicap);
            }

            // Example: 6 strokes with 1 extra stroke on this hole gives a net score of 5.
            return strokes - extraStrokesForHole;
        }

        /// <summary>
        /// Get total gross score
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int GetTotalGrossScoreById(int id)
        {
            //Don't round the results
            var result = 0;
            foreach (var hole in Holes)
            {
                var sum = GetGrossScoreByHoleNumberById(hole.Key, id) ?? 0;
                result += sum;
            }

            return result;
        }

        /// <summary>
        /// Get total net score
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual int GetTotalNetScoreById(int id)
        {
            //Don't round the results
            return Holes.Sum(h => GetNetScoreByHoleNumberById(h.Key, id) ?? 0);
        }

        /// <summary>
        /// Get winners. Most be overridden.
        /// </summary>
        public virtual IList<int> GetWinnersId()
        {
            var playerWinnerId = -1;
            // -1 means no score yet. A player whose real net total is -1 would be treated as if
            // none had been seen.
            var playerWinnerScore = -1;

            var winnersId = new List<int>();

            foreach (var player in Players)
            {
                var playerId = player.Value.Id;

                var sum = GetTotalNetScoreById(playerId);
                // The lowest net total wins. A lower sum clears the earlier winners, and an equal
                // sum is added below, so ties return all tied players.
                if (playerWinnerScore == -1 || sum < playerWinnerScore)
                {
                    playerWinnerScore = sum;
                    playerWinnerId = playerId;
                    winnersId.Clear();
                }

                // This is also true right after a new best is set, so the new leader is added
                // here.
                if (playerWinnerScore == sum)
                {
                    winnersId.Add(playerId);
                }
            }

            return winnersId;
        }

        protected virtual IList<IPlayer> GetWinners()
        {
            var result = GetWinnersId().Select(pId => Players[pId]);
            return result.ToList();
        }

        public abstract BaseScorecard GetScorecard();

        [JsonIgnore()]
        public virtual bool IsTeamEvent => false;
    }
}
