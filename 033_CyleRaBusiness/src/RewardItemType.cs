/*
 * Lists three reward kinds; the enum sits in the global namespace.
 */
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;

public enum RewardItemType
{
    Reward,
    TeeTimeCredit,
    TODealPassReward
}
