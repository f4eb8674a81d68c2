/*
 * Holds a snapshot of one cache's counters, each as a 64-bit integer: size, item and region
 * counts, request totals split into reads and writes, misses, and incoming and outgoing bandwidth.
 */
using System;

namespace AppfabricAdministrator.Entities
{
    public class CacheStatistics
    {
        public string CacheName
        {
            get;
            set;
        }

        public Int64 Size
        {
            get;
            set;
        }

        public Int64 ItemCount
        {
            get;
            set;
        }

        public Int64 RegionCount
        {
            get;
            set;
        }

        public Int64 RequestCount
        {
            get;
            set;
        }

        public Int64 ReadRequestCount
        {
            get;
            set;
        }

        public Int64 WriteRequestCount
        {
            get;
            set;
        }

        /// <summary>
        /// This value is stored separately from RequestCount, and nothing here enforces a relation
        /// between the counters.
        /// </summary>
        public Int64 MissCount
        {
            get;
            set;
        }

        public Int64 IncomimgBandwidth
        {
            get;
            set;
        }

        public Int64 OutgoingBandwidth
        {
            get;
            set;
        }
    }
}
