using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Semaphore;

/// <summary>
/// Members have no explicit values, so reordering them renumbers 0 to 2.
/// </summary>
public enum RewardItemType
{
    Reward,
    TeeTimeCredit,
    TODealPassReward
}
