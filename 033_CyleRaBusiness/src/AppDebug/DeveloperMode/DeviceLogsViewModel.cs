/*
 * Builds the developer screen's list of device and configuration values and hands it to a view
 * manager. LoadAsync runs on the thread pool, marks the view busy, creates one item per value
 * through the item helpers, and refreshes the list. An exception from any helper drops the whole
 * list and is reported through OnError. Items that have a value usually carry a click action that
 * copies the value to the clipboard and shows a confirmation. Every view call is dispatched
 * through InvokeActionOnUiThread, which does nothing when the view manager is null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.AdvertisingId;
using CyleRa.Business.Common;
using CyleRa.Model;
using SolviTro;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class DeviceLogsViewModel : IDisposable
    {
        protected IDeviceLogsViewManager viewManager;

        public DeviceLogsViewModel(IDeviceLogsViewManager viewManager)
        { 
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public virtual void Load()
        {
            // LoadAsync catches failures of the item helpers itself, so Load does not await the
            // task.
            Task.Run(LoadAsync);
        }

        public virtual async Task LoadAsync()
        {
            IsBusy(true);

            try
            {
                var channelIds = GetChannelIdsItems();
                var notifTokenItem = GetPushNotificationTokenItem();
                // This is the only awaited step. The provider call inside it is synchronous, so it
                // completes before the next helper runs.
                var adItem = await GetAdvertisingIdItemAsync();
                var appCenterIdItem = GetAppCenterIdItem();
                var sfmcIDItem = GetSFMCContactKey();
                var solviTroItem = GetSolviTroItemBase();
                var ccpaItem = GetCCPAStringItemBase();
                var pushItem = GetLastPushMessage();
                var apiUrlItem = GetApiUrlItem();
                var apiUrlItemDefault = GetApiUrlItem(true);
                var apiMaskedUserItem = GetApiMaskedUserItem();
                var apiMaskedPassItem = GetApiMaskedPassItem();
                var apiMaskedUserItemDefault = GetApiMaskedUserItem(true);
                var apiMaskedPassItemDefault = GetApiMaskedPassItem(true);

                // List order is display order. The three current API values come before the three
                // defaults, whatever order they were created in above.
                var items = new List<DeviceLogItemBase>()
                {
                    channelIds,
                    notifTokenItem,
                    adItem,
                    appCenterIdItem,
                    sfmcIDItem,
                    solviTroItem,
                    ccpaItem,
                    pushItem,
                    apiUrlItem,
                    apiMaskedUserItem,
                    apiMaskedPassItem,
                    apiUrlItemDefault,
                    apiMaskedUserItemDefault,
                    apiMaskedPassItemDefault
                };

                RefreshItems(items);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            // Runs after a successful refresh and after a caught failure alike.
            IsBusy(false);
        }

        protected virtual DeviceLogItemBase GetSolviTroItemBase()
        {
            var id = CMPSDK.sharedInstance.dataSubjectID;
            Action copyAction = null;
            // Copying is offered only for a non-empty id. Unlike GetCopyToClipboardItem, a missing
            // id is shown as it is rather than replaced with "-".
            if (!string.IsNullOrEmpty(id))
            {
                copyAction = () => CopyToClipboard(id);
            }
        
            return new DeviceLogItemBase
            {
                Title = "SolviTro Data Subject Id",
                Details = id,
                ClickAction = copyAction
            };
        }
        
        protected virtual DeviceLogItemBase GetCCPAStringItemBase()
        {
            var solviTro = Locator.Get<Cylera.Social.Model.Services.ISolviTroService>();
            var id = solviTro.GetCCPAString("IABUSPrivacy_String");
            Action copyAction = null;
            if (!string.IsNullOrEmpty(id))
            {
                copyAction = () => CopyToClipboard(id);
            }
            return new DeviceLogItemBase
            {
                Title = "CCPA String",
                Details = id,
                ClickAction = copyAction
            };
        }
        
        protected virtual DeviceLogItemBase GetApiMaskedPassItem(bool def = false)
        {
            // When def is true, the built-in CyleRaApiConstant value is masked; otherwise the
            // currently active ApiCredentialConstants value is masked.
            var pass = MaskText(def ? CyleRaApiConstant.Password : ApiCredentialConstants.Password);
            return new DeviceLogItemBase
            {
                Title = def ? "API - Password Default (Masked) " : "Current API - Password (Masked)",
                Details = pass,
            };
        }
        
        protected virtual DeviceLogItemBase GetApiMaskedUserItem(bool def = false)
        {
            var username = MaskText(def ? CyleRaApiConstant.Username : ApiCredentialConstants.Username);
            return new DeviceLogItemBase
            {
                Title = def ? "API - Username Default (Masked) " : "Current API - Username (Masked)",
                Details = username,
            };
        }
        
        protected virtual DeviceLogItemBase GetApiUrlItem(bool def = false)
        {
            var data = def ? CyleRaApiConstant.BaseUrl : ApiCredentialConstants.BaseUrl;
            // Unlike the other helpers, the URL items always get a copy action, even when the
            // value is null or empty.
            var item = new DeviceLogItemBase
            {
                Title = def ? "API URL (Default)" : "Current API URL",
                Details = data,
                ClickAction = () => CopyToClipboard(data),
            };
            return item;
        }

        /// <summary>
        /// Keeps the first two and last two characters around six asterisks. For example,
        /// "abcdefgh" becomes "ab******gh". With "abc" the ends overlap and give "ab******bc", and
        /// "ab" gives "ab******ab".
        /// </summary>
        protected virtual string MaskText(string text)
        {
            try
            {
                var prefix = text.Substring(0, 2);
                var end = text.Substring(text.Length - 2, 2);
                return $"{prefix}******{end}";
            }
            catch (Exception)
            {
                // Null text, or text shorter than two characters, makes Length or Substring throw,
                // so such values are shown as "-".
                return "-";
            }
        }
        
        protected virtual DeviceLogItemBase GetChannelIdsItems()
        {
            // Interpolation turns a null ChannelId into an empty string, so Details is never null
            // here and copying is always offered.
            var channelID = $"{AppEnvironment.ChannelId}";
            return new DeviceLogItemBase
            {
                Title = "GN Channel Id",
                Details = channelID,
                ClickAction = () => CopyToClipboard(channelID),
            };
        }
        
        protected virtual DeviceLogItemBase GetAppCenterIdItem()
        {
            // Goes through the shared helper, so a blank secret shows "-" and cannot be copied.
            return GetCopyToClipboardItem("App Center Secret", AppCenterConfigs.AppCenterSecretKey);
        }

        protected virtual void IsBusy(bool busy) => InvokeActionOnUiThread(() =>
        {
            viewManager?.IsBusy(busy);
        });
        
        protected virtual Task<DeviceLogItemBase> GetAdvertisingIdItemAsync()
        {
            var advertisingIdProvider = Locator.Get<IAdvertisingIdProvider>();
            var item = new DeviceLogItemBase
            {
                Title = "Advertising Id",
            };
            // When the provider is disabled, TryGetAdvertisingId is never called and no identifier
            // read is attempted.
            if (!advertisingIdProvider.IsAdvertisingTrackingEnabled)
            {
                item.Details = "Not Enabled";
                return Task.FromResult(item);
            }
            // If the provider reports an exception through this callback, its message becomes
            // Details. The call then returns false and no copy action is attached. A null
            // identifier without an exception leaves Details null.
            if (advertisingIdProvider.TryGetAdvertisingId(out var id, ex =>
            {
                item.Details = $"Device Exception:{ex?.Message}"; 
            }))
            {
                item.Details = id;
                item.ClickAction = () => CopyToClipboard(id);
            }
            // The work is synchronous; Task.FromResult only lets the result fit the awaited call
            // in LoadAsync.
            return Task.FromResult(item);
        }

        protected virtual void OnError(Exception ex) => InvokeActionOnUiThread(() =>
        {
            viewManager?.OnError(ex);
        });

        protected virtual DeviceLogItemBase GetLastPushMessage()
        {
            var device = Locator.Get<IDeviceInfoService>();
            return GetCopyToClipboardItem("Last Push Message", device.LastPushMessage);
        }

        protected virtual DeviceLogItemBase GetSFMCContactKey()
        {
            var device = Locator.Get<IDeviceInfoService>();
            return GetCopyToClipboardItem("SFMC Subscriber / Contact Key", device.SFMCContactKey);
        }
        
        protected virtual DeviceLogItemBase GetPushNotificationTokenItem()
        {
            var pushNotification = Locator.Get<IDeviceInfoService>();
            return GetCopyToClipboardItem("Device Pushing Notification Token", pushNotification.DeviceToken);
        }
        
        protected virtual DeviceLogItemBase GetCopyToClipboardItem(string title, string value)
        {
            // Null, empty or whitespace values are shown as "-" and get no click action, so
            // HasAction is false for them.
            var hasValue = !string.IsNullOrWhiteSpace(value);
            value = hasValue ? value : "-";
            Action clickAction = null;
            if (hasValue)
            {
                clickAction = () => CopyToClipboard(value);
            }
            return new DeviceLogItemBase
            {
                Title = title,
                Details = value,
                ClickAction = clickAction,
            };
        }
        
        protected virtual void CopyToClipboard(string copy)
        {
            try
            {
                InvokeActionOnUiThread(() =>
                {
                    viewManager?.CopyToClipboard(copy);
                });
                // The confirmation is queued right after the copy request, not after the copy
                // completes. The catch only sees exceptions thrown synchronously by the dispatch.
                ShowMessage($"({copy}): has been copied to the clipboard");
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        protected virtual void ShowMessage(string message) => InvokeActionOnUiThread(() =>
        {
            viewManager?.ShowMessage(message);
        });

        protected virtual void RefreshItems(IList<DeviceLogItemBase> items) => InvokeActionOnUiThread(() =>
        {
            viewManager?.RefreshItems(items);
        });
        
        protected virtual void InvokeActionOnUiThread(Action action)
        {
            // Wrapping skips a null action. With a null view manager nothing is dispatched and no
            // error is raised.
            viewManager?.ExecuteActionOnUiThread(() =>
            {
                action?.Invoke();
            });
        }

        public void Dispose()
        {
        }
    }
}
