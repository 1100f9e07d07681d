using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Uses a dictionary to cache PlayerRounds, where main round is accessible,
    /// and allow to reuse the same round
    /// </summary>
    [DataContract]
    public class PlayerRounds
    {
        #region Properties

        /// <summary>
        /// Gets the main player round identifier.
        /// </summary>
        [DataMember]
        public int? MainPlayerRoundId { get; protected set; }

        /// <summary>
        /// Gets the containing player round data.
        /// </summary>
        /// <value>
        /// The backing collection.
        /// </value>
        [DataMember]
        protected Dictionary<int, PlayerRound> PlayerRoundData { get; set; }

        /// <summary>
        /// Gets a count of how many player rounds are cached.
        /// </summary>
        /// <returns>
        /// An integer indicating how many round were cached.
        /// </returns>
        [IgnoreDataMember]
        public int Count => PlayerRoundData.Count;

        /// <summary>
        /// Gets or sets the main player round. Automatically adds or updates the player round in the collection into 
        /// the cache, and sets it to the main round.
        /// </summary>
        /// <value>
        /// The main player round.
        /// </value>
        [IgnoreDataMember]
        public PlayerRound PlayerRound
        {
            get
            {
                PlayerRound result = null;

                // No main id means no main round. An id with no cached entry also yields null,
                // because the indexer returns null on a miss.
                if (MainPlayerRoundId.HasValue)
                {
                    result = this[MainPlayerRoundId.Value];
                }

                return result;
            }

            set
            {
                if (value != null)
                {
                    // The round is cached before the id is set, so the getter finds it as soon as
                    // the id changes.
                    InsertOrUpdate(value);

                    MainPlayerRoundId = value.PlayerRoundId;
                }
                else
                {
                    // Clearing the main round also drops its entry from the cache, while the other
                    // rounds stay.
                    if (MainPlayerRoundId.HasValue)
                    {
                        Remove(MainPlayerRoundId.Value);
                    }

                    MainPlayerRoundId = null;
                }
            }
        }

        /// <summary>
        /// Gets the other player rounds.
        /// </summary>
        /// <value>
        /// The other rounds.
        /// </value>
        [IgnoreDataMember]
        public IList<PlayerRound> OtherRounds
            => AllRounds?.Where(x => x.PlayerRoundId != MainPlayerRoundId).ToList();

        /// <summary>
        /// Gets all rounds.
        /// </summary>
        /// <value>
        /// All rounds.
        /// </value>
        [IgnoreDataMember]
        public IList<PlayerRound> AllRounds => PlayerRoundData?.Values.OrderedPlayerRounds().ToList();

        /// <summary>
        /// Gets all rounds in the same tee group as the main round.
        /// </summary>
        /// <value>
        /// All rounds of the main round's tee group.
        /// </value>
        [IgnoreDataMember]
        public IList<PlayerRound> MyGroupRounds
            => AllRounds?.Where(x => x.TeeGroupId == PlayerRound?.TeeGroupId).ToList();

        /// <summary>
        /// The shared scorecard id of the main round, or null.
        /// </summary>
        [IgnoreDataMember]
        public int? SharedScorecardId => PlayerRound?.SharedScorecardId ?? null;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerRounds"/> class.
        /// </summary>
        public PlayerRounds()
        {
            PlayerRoundData = new Dictionary<int, PlayerRound>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerRounds"/> class.
        /// </summary>
        /// <param name="playerRound">The main player round.</param>
        /// <exception cref="ArgumentNullException">playerRound is <c>null</c>.</exception>
        public PlayerRounds(PlayerRound playerRound) : this()
        {
            // This check is needed because assigning null to PlayerRound clears the main round
            // instead of throwing.
            if (playerRound == null)
            {
                throw new ArgumentNullException(nameof(playerRound));
            }

            PlayerRound = playerRound;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerRounds"/> class.
        /// </summary>
        /// <param name="playerRound">The main player round.</param>
        /// <param name="guestRounds">The guest rounds.</param>
        /// <exception cref="ArgumentNullException"><paramref name="guestRounds"/> is null.</exception>
        public PlayerRounds(PlayerRound playerRound, IList<PlayerRound> guestRounds)
            : this(playerRound)
        {
            // Guests go in after the main round, so a guest with the same PlayerRoundId replaces
            // the stored main object while the main id stays.
            InsertOrUpdate(guestRounds);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Gets or sets the <see cref="PlayerRound"/> with the specified player round identifier.
        /// </summary>
        /// <value>
        /// The <see cref="PlayerRound"/> with the specified player round identifier.
        /// </value>
        /// <param name="playerRoundId">The player round identifier.</param>
        /// <returns>The player round.</returns>
        public PlayerRound this[int playerRoundId]
        {
            // A missing id returns null rather than throwing KeyNotFoundException.
            get =>
                PlayerRoundData.TryGetValue(playerRoundId, out var result)
                    ? result
                    : null;
            // Assigning null stores a null entry under the id instead of removing it, and Count
            // still includes that entry.
            set => PlayerRoundData[playerRoundId] = value;
        }

        /// <summary>
        /// Inserts or update a player round to the cache.
        /// </summary>
        /// <param name="playerRound">The player round.</param>
        /// <exception cref="ArgumentNullException">playerRound is <c>null</c>.</exception>
        public void InsertOrUpdate(PlayerRound playerRound)
        {
            if (playerRound == null)
            {
                throw new ArgumentNullException(nameof(playerRound));
            }

            // The round is keyed by its own PlayerRoundId, so a later round with the same id
            // replaces the earlier one.
            this[playerRound.PlayerRoundId] = playerRound;
        }

        /// <summary>
        /// Inserts or updates a list of player rounds into the player round cache.
        /// </summary>
        /// <param name="playerRounds">The player rounds.</param>
        /// <exception cref="ArgumentNullException">playerRounds is <c>null</c>.</exception>
        public void InsertOrUpdate(IList<PlayerRound> playerRounds)
        {
            if (playerRounds == null)
            {
                throw new ArgumentNullException(nameof(playerRounds));
            }

            foreach (var playerRound in playerRounds)
            {
                // Elements are not null-checked, so a null element throws NullReferenceException
                // after the earlier elements are stored. When ids repeat, the last one is kept.
                this[playerRound.PlayerRoundId] = playerRound;
            }
        }

        /// <summary>
        /// Removes the specified player round from the cache by the identifier.
        /// </summary>
        /// <param name="playerRoundId">The player round identifier.</param>
        public void Remove(int playerRoundId)
        {
            // An unknown id is a no-op.
            if (PlayerRoundData?.ContainsKey(playerRoundId) == true)
            {
                PlayerRoundData?.Remove(playerRoundId);
            }
        }

        /// <summary>
        /// Resets the cache by clearing all, and adds the new list. If the main round is no longer present, the main round is null.
        /// </summary>
        /// <param name="playerRounds">The player rounds.</param>
        /// <exception cref="ArgumentNullException">playerRounds is <c>null</c>.</exception>
        public void ReplaceWith(IList<PlayerRound> playerRounds)
        {
            if (playerRounds == null)
            {
                throw new ArgumentNullException(nameof(playerRounds));
            }

            // The cache is cleared first so rounds absent from the new list are dropped rather
            // than kept alongside.
            PlayerRoundData?.Clear();

            InsertOrUpdate(playerRounds);

            // The main id survives only if the new list contains it. For example, a main id of 7
            // with new ids 3 and 5 leaves no main round. With 7 and 9, the main id stays 7 and now
            // points at the new object.
            if (PlayerRound == null)
            {
                MainPlayerRoundId = null;
            }
        }

        #endregion Methods
    }
}
