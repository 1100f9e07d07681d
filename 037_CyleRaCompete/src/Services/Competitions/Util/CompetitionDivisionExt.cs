/*
 * Extension helpers over competition division data: reading an entry's customer id and its default
 * player round, and testing whether a division summary is full.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Services.Competitions.Util
{
    public static class CompetitionDivisionEntryExtensions
    {
        public static string? GetCustomerId(this CompetitionDivisionEntry divisionEntry)
        {
            // Yields null when the entry or its customer profile is null; otherwise the customer
            // id as a string.
            return divisionEntry?.CustomerProfile?.CustomerId.ToString();
        }

        public static CompetitionDivisionEntryPlayerRound? GetDefaultPlayerRound(this CompetitionDivisionEntry? divisionEntry)
        {
            if (divisionEntry == null)
                throw new ArgumentNullException(nameof(divisionEntry));

            // A null entry throws. A missing or empty round list yields null. Otherwise the first
            // round in list order is the default.
            var PlayerRounds = divisionEntry.PlayerRounds;
            if (PlayerRounds == null)
                return null;

            return PlayerRounds.FirstOrDefault();
        }
    }

    public static class CompetitionDivisionExtensions
    {
        public static bool IsAtCapacity(this CompetitionDivisionSummary division)
        {
            if (division == null)
                throw new ArgumentNullException(nameof(division));

            // A null capacity becomes int.MaxValue, so an uncapped division is never reported full
            // in practice; with capacity 20 and 20 active entries this returns true.
            return division.ActiveEntries >= division.Capacity.GetValueOrDefault(int.MaxValue);
        }
    }
}
