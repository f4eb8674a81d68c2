// Stand-in for AppFabric's CacheInfo (Microsoft.ApplicationServer.Caching.AdminApi),
// which no registry serves: only the members that the program calls.

namespace Microsoft.ApplicationServer.Caching.AdminApi
{
    /// <summary>
    /// A cache of the cluster, as Get-Cache returns it
    /// </summary>
    public class CacheInfo
    {
        public string CacheName
        {
            get;
            set;
        }
    }
}
