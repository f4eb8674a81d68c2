/*
 * Holds two settable lists from the caching admin API: host information entries and cache
 * information entries.
 */
using System.Collections.Generic;
using Microsoft.ApplicationServer.Caching.AdminApi;

namespace AppfabricAdministrator.Entities
{
    public class AdminEntity
    {
        public List<HostInfo> Hosts
        {
            get;
            set;
        }

        public List<CacheInfo> Cache
        {
            get;
            set;
        }
    }
}
