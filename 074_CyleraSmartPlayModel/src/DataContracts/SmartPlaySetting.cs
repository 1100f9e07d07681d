/*
 * Named feature settings that the general provider's GetSettingEnabled is asked about.
 */
namespace Cylera.Smart.Play.Model.DataContracts
{
    public enum SmartPlaySetting
    {
        AddOrderStatus,
        DeliveryAvaliable,
        UpdateDeliveryOptionsForOrder,
        PickupDefault,
        StagedOrder,
        IMPORTANT_ORDER_STATUSES_ONLY
    }
}
