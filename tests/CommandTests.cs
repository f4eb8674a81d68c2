/*
 * Checks that each command's status text depends on a flag. NewCache reports a created cache, or
 * an update when IsModify is set. GetCacheHostConfig reports a display, or an update for the named
 * host when IsSave is set.
 */
using AppfabricAdministrator.Commands.Cache;
using AppfabricAdministrator.Commands.Host;
using Xunit;

namespace AppfabricAdministrator.Tests
{
    /// <summary>
    /// The status bar's text after a command that either creates or modifies
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void NewCache_SuccessMessage_TellsCreatedFromModified()
        {
            NewCache newCache = new NewCache();
            newCache.Parameters["CacheName"] = "orders";
            Assert.Equal("Created cache orders.", newCache.SuccessMessage);

            // Reuses the same instance, so SuccessMessage must read the flag each time it is
            // accessed rather than once at construction.
            newCache.IsModify = true;
            Assert.Equal("Updated configuration for cache orders.", newCache.SuccessMessage);
        }

        [Fact]
        public void GetCacheHostConfig_SuccessMessage_TellsDisplayFromSave()
        {
            GetCacheHostConfig hostConfig = new GetCacheHostConfig();
            hostConfig.Parameters["HostName"] = "CacheHost1";
            Assert.Equal("Displaying cache host configuration.", hostConfig.SuccessMessage);

            hostConfig.IsSave = true;
            Assert.Equal("Updated configuration for host CacheHost1.", hostConfig.SuccessMessage);
        }
    }
}
