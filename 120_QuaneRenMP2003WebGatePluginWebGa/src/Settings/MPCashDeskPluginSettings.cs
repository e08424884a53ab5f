/*
 * Holds the plugin settings on top of BasicSettings: a restaurant service endpoint and request
 * timeout, a cash desk id, a session count and rules for closing unused sessions. The fields carry
 * the defaults a new instance starts with. The properties expose them, with a range check only on
 * SessionsCount. Clone produces a separate copy whose fields are set directly. The class is marked
 * serializable, so its fields are part of its serialized form.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings
{
    [Serializable]
    internal class MPCashDeskPluginSettings : BasicSettings, ICloneable
    {
        /// <summary>
        /// Zero is the default. The setter rejects negatives, but Clone copies this field directly
        /// and skips that check.
        /// </summary>
        private int sessionsCount = 0;

        private bool allowSessionClosing = false;

        private string restaurantServiceAddress = "127.0.0.1";

        private int restaurantServicePort = 2011;

        private int restaurantRequestTimeout = 30000;

        private int cashDeskId = 100;

        /// <summary>
        /// Written as a product, this default works out to 120000.
        /// </summary>
        private int outOfUseLimitBeforeSessionClosing = 120 * 1000;

        public MPCashDeskPluginSettings()
        {
        }

        public string RestaurantServiceAddress
        {
            get
            {
                return restaurantServiceAddress;
            }
            set
            {
                restaurantServiceAddress = value;
            }
        }

        public int RestaurantServicePort
        {
            get
            {
                return restaurantServicePort;
            }
            set
            {
                restaurantServicePort = value;
            }
        }

        public int RestaurantRequestTimeout
        {
            get
            {
                return restaurantRequestTimeout;
            }
            set
            {
                restaurantRequestTimeout = value;
            }
        }

        public int CashDeskId
        {
            get
            {
                return cashDeskId;
            }
            set
            {
                cashDeskId = value;
            }
        }

        public int SessionsCount
        {
            get
            {
                return sessionsCount;
            }
            set
            {
                // Only negative values are rejected, so zero is accepted.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                sessionsCount = value;
            }
        }

        public bool AllowSessionClosing
        {
            get
            {
                return allowSessionClosing;
            }
            set
            {
                allowSessionClosing = value;
            }
        }

        public int OutOfUseLimitBeforeSessionClosing
        {
            get
            {
                return outOfUseLimitBeforeSessionClosing;
            }
            set
            {
                outOfUseLimitBeforeSessionClosing = value;
            }
        }

        #region ICloneable Members

        public override object Clone()
        {
            MPCashDeskPluginSettings newSettings = new MPCashDeskPluginSettings();
            // BasicSettings copies the base part of the state first, then each field declared here
            // is copied. A field added to this class must also be copied below, or clones will
            // carry its default instead of the current value.
            base.Clone(newSettings);

            newSettings.restaurantServiceAddress = this.restaurantServiceAddress;
            newSettings.restaurantServicePort = this.restaurantServicePort;
            newSettings.restaurantRequestTimeout = this.restaurantRequestTimeout;
            newSettings.cashDeskId = this.cashDeskId;
            newSettings.sessionsCount = this.sessionsCount;
            newSettings.allowSessionClosing = this.allowSessionClosing;
            newSettings.outOfUseLimitBeforeSessionClosing = this.outOfUseLimitBeforeSessionClosing;

            return newSettings;
        }

        #endregion
    }
}
