// Stand-in for AppFabric's HostInfo (Microsoft.ApplicationServer.Caching.AdminApi),
// which no registry serves: only the members that the program calls.

namespace Microsoft.ApplicationServer.Caching.AdminApi
{
    /// <summary>
    /// A cache host of the cluster, as Get-CacheHost returns it
    /// </summary>
    public class HostInfo
    {
        public string HostName
        {
            get;
            set;
        }

        public int PortNo
        {
            get;
            set;
        }

        public ServiceStatus Status
        {
            get;
            set;
        }
    }
}
