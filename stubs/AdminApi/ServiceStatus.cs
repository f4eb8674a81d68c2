// Stand-in for AppFabric's ServiceStatus (Microsoft.ApplicationServer.Caching.AdminApi),
// which no registry serves: only the members that the program calls.

namespace Microsoft.ApplicationServer.Caching.AdminApi
{
    /// <summary>
    /// State of a cache host's service
    /// </summary>
    public enum ServiceStatus
    {
        Started,
        Stopped,
        Unknown
    }
}
