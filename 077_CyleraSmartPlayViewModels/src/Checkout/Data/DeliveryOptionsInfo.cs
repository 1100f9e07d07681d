/*
 * Holds the header text, button titles and availability flags for the pickup/delivery chooser,
 * plus two callbacks from its creator. The view reads the public properties and calls
 * DeliveryOptionSelected or DeliveryInfoButtonClick. Each of those forwards to the callback
 * captured in the constructor.
 */
using System;

using CyleRa.SmartPlay.WebApi.Contracts;

namespace Cylera.Smart.Play.ViewModels.Checkout.Data
{
    public class DeliveryOptionsInfo
    {
        public string HeaderText { get; set; } 
        public string PickUpButtonTitle { get; set; } 
        public bool IsPickupAvaliable { get; set; } 
        public string PickUpSelectedMessage { get; set; } 
        public string DeliveryButtonTitle { get; set; }
        public bool IsDeliveryAvaliable { get; set; }
        
        protected Action<DeliveryMethod> DeliveryOptionClickAction { get; set; }
        protected Action DeliveryInfoButtonClickAction { get; set; }

        public DeliveryOptionsInfo(string headerText, string pickUpButtonTitle, 
            bool isPickupAvaliable, string pickupSelectedMessage, string deliveryButtonTitle, 
            bool isDeliveryAvaliable, Action<DeliveryMethod> deliveryOptionSelected, 
            Action deliveryInfoButtonClick)
        {
            HeaderText = headerText;
            PickUpButtonTitle = pickUpButtonTitle;
            IsPickupAvaliable = isPickupAvaliable;
            PickUpSelectedMessage = pickupSelectedMessage;
            DeliveryButtonTitle = deliveryButtonTitle;
            IsDeliveryAvaliable = isDeliveryAvaliable;
            
            // Wrapping each callback in a lambda that uses ?.Invoke allows null constructor
            // arguments. The stored actions are non-null after construction and simply do nothing
            // in that case.
            DeliveryOptionClickAction = (deliveryOption) => { deliveryOptionSelected?.Invoke(deliveryOption); };
            DeliveryInfoButtonClickAction = () => { deliveryInfoButtonClick?.Invoke(); };
        }

        /// <summary>
        /// Virtual, so subclasses can change the behaviour. The forwarding also tolerates a null
        /// action assigned by a subclass.
        /// </summary>
        public virtual void DeliveryOptionSelected(DeliveryMethod deliveryOption)
        {
            DeliveryOptionClickAction?.Invoke(deliveryOption);
        }

        public virtual void DeliveryInfoButtonClick()
        {
            DeliveryInfoButtonClickAction?.Invoke();
        }
    }
}
