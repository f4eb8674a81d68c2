/*
 * Holds one cache host's settings: its host name and service name, the arbitration, cache, cluster
 * and replication ports, the cache size, high and low watermarks, a lead-host value and a refresh
 * flag.
 */
using System;

namespace AppfabricAdministrator.Entities
{
    public class HostConfig
    {
        public string HostName
        {
            get;
            set;
        }

        public int ArbitrationPortNumber
        {
            get;
            set;
        }

        public int CachePort
        {
            get;
            set;
        }

        public Int64 CacheSize
        {
            get;
            set;
        }

        public int ClusterPortNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here enforces that HighWatermark is above LowWatermark.
        /// </summary>
        public int HighWatermark
        {
            get;
            set;
        }

        /// <summary>
        /// This value is kept as a string rather than a bool.
        /// </summary>
        public string IsLeadHost
        {
            get;
            set;
        }

        public int LowWatermark
        {
            get;
            set;
        }

        public bool RefreshNow
        {
            get;
            set;
        }

        public string ServiceName
        {
            get;
            set;
        }

        public int ReplicationPortNumber
        {
            get;
            set;
        }
    }
}
