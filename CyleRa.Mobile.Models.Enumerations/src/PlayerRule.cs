using System;

namespace CyleRa.Mobile.Models.Enumerations
{
    /// <summary>
    /// The group sizes a tee-time rate can be booked for, one flag a player count.
    /// </summary>
    [Flags]
    public enum PlayerRule
    {
        None = 0,
        NotApplicable = None,
        SuitsOne = 1,
        SuitsTwo = 2,
        SuitsOneOrTwo = SuitsOne | SuitsTwo,
        SuitsThree = 4,
        SuitsOneOrThree = SuitsOne | SuitsThree,
        SuitsTwoOrThree = SuitsTwo | SuitsThree,
        SuitsOneTwoOrThree = SuitsOne | SuitsTwo | SuitsThree,
        SuitsFour = 8,
        SuitsOneOrFour = SuitsOne | SuitsFour,
        SuitsTwoOrFour = SuitsTwo | SuitsFour,
        SuitsOneTwoOrFour = SuitsOne | SuitsTwo | SuitsFour,
        SuitsThreeOrFour = SuitsThree | SuitsFour,
        SuitsOneThreeOrFour = SuitsOne | SuitsThree | SuitsFour,
        SuitsTwoThreeOrFour = SuitsTwo | SuitsThree | SuitsFour,
        Single = SuitsOne,
        Two = SuitsTwo,
        Three = SuitsThree,
        ONE = SuitsOne,
        ONE_TWO = SuitsOneOrTwo,
        ONE_TWO_THREE = SuitsOneTwoOrThree,
        FOUR = SuitsFour
    }
}
