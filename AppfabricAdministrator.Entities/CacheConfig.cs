/*
 * Holds one cache's settings as plain settable properties: its name, eviction, expiry,
 * notifications, read-through and write-behind options, plus a provider type and its settings
 * table. Several values that look numeric are kept as strings, such as time to live and the
 * write-behind interval and retry figures, so any parsing or checking happens in the code that
 * fills or reads this object.
 */
using System.Collections;

namespace AppfabricAdministrator.Entities
{
    public class CacheConfig
    {
        public string CacheName
        {
            get;
            set;
        }

        public string Eviction
        {
            get;
            set;
        }

        public bool Expirable
        {
            get;
            set;
        }

        public bool MinSecondaries
        {
            get;
            set;
        }

        public bool NotificationsEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// An untyped key/value table, and nothing here limits its keys or values.
        /// </summary>
        public Hashtable ProviderSettings
        {
            get;
            set;
        }

        public string ProviderType
        {
            get;
            set;
        }

        public bool ReadThroughEnabled
        {
            get;
            set;
        }

        public bool Secondaries
        {
            get;
            set;
        }

        public string TimeToLive
        {
            get;
            set;
        }

        public bool WriteBehindEnabled
        {
            get;
            set;
        }

        public string WriteBehindInterval
        {
            get;
            set;
        }

        public string WriteBehindRetryCount
        {
            get;
            set;
        }

        public string WriteBehindRetryInterval
        {
            get;
            set;
        }
    }
}
