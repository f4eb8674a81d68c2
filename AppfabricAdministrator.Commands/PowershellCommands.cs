/*
 * Runs distributed cache administration cmdlets in a PowerShell runspace and turns their output
 * into the application's entity objects. Each wrapper fills an ICommand's Parameters dictionary
 * and hands it to InvokeCommand. InvokeCommand builds one cmdlet call from the name and the
 * non-null parameters, runs it, posts the success text or exception message to Message when
 * Message is set, and returns the output or null. The runspace and adminEntity come only from the
 * two constructors that take cluster settings, and these run the cluster-selection command first.
 * Cluster and cache changes end by rebuilding adminEntity's Hosts or Cache list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows.Input;
using System.Windows;

using AppfabricAdministrator.Entities;
using AppfabricAdministrator.Entities.Interface;
using AppfabricAdministrator.Commands.Cluster;
using AppfabricAdministrator.Commands.Cache;
using AppfabricAdministrator.Commands.Host;

using Microsoft.ApplicationServer.Caching.AdminApi;

namespace AppfabricAdministrator.Commands
{
    /// <summary>
    /// Powershell Admin command handler. All powershell commands are invoked through this class
    /// </summary>
    public class PowershellCommands
    {
        /// <summary>
        /// Creates and and opens a powershell run space
        /// </summary>
        public void CreateRunSpace()
        {
            //Create InitialSessionState object with Runspace configuration
            InitialSessionState initialSessionState = InitialSessionState.CreateDefault();

            // Loads both cache modules into each runspace this class opens.
            // ThrowOnRunspaceOpenError makes Open throw if loading fails, instead of opening
            // without the cmdlets.
            initialSessionState.ImportPSModule(new[] { "DistributedCacheAdministration", "DistributedCacheConfiguration" });
            //Throws if there is problem opening run space
            initialSessionState.ThrowOnRunspaceOpenError = true;
            //Create runspace object with initial session state onfiguration
            rs = RunspaceFactory.CreateRunspace(initialSessionState);
            //Open run space
            rs.Open();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_provider">Cache store provider</param>
        /// <param name="_connectionString">Connection string to cache store</param>
        public PowershellCommands(string _provider, string _connectionString)
        {
            // rs is an instance field with no initializer, so each instance built here creates and
            // opens its own runspace.
            if (rs == null)
            {
                //If run space is not initialized then initialize and open
                CreateRunSpace();
            }

            //Execute and import cache store
            UseCluster clusterCommand = new UseCluster();
            clusterCommand.Parameters["Provider"] = _provider;
            clusterCommand.Parameters["ConnectionString"] = _connectionString;
            // Cluster selection runs before any other command on this runspace. Message is still
            // null here, so a failure is not reported, and construction continues after
            // InvokeCommand returns null.
            InvokeCommand(clusterCommand);

            //Initialize admin entity
            adminEntity = new AdminEntity();
        }

        // Constructor
        public PowershellCommands()
        {
            //Initialize message object
            Message = new Message();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clusterCommand">Use Cluster powershell command object</param>
        public PowershellCommands(UseCluster clusterCommand)
        {
            // Same setup as the string constructor, except that the caller supplies the fully
            // built cluster-selection command.
            if (rs == null)
            {
                //If run space is not initialized then initialize and open
                CreateRunSpace();
            }

            // Runs the caller's UseCluster unchanged; its result is discarded, and with Message
            // still null any failure goes unreported.
            InvokeCommand(clusterCommand);

            //Initializer admin entity
            adminEntity = new AdminEntity();
        }

        /// <summary>
        /// The output is discarded, so success or failure shows only through Message.
        /// </summary>
        public void InvokeGC()
        {
            InvokeGC invokeGC = new InvokeGC();
            InvokeCommand(invokeGC);
        }

        /// <summary>
        /// Invokes a powershell command through Admin command object
        /// </summary>
        /// <param name="commandObject">Generic command object</param>
        /// <returns></returns>
        public Collection<PSObject> InvokeCommand(AppfabricAdministrator.Entities.Interface.ICommand commandObject)
        {
            // Shows the wait cursor for the whole call; the finally block below clears it.
            Mouse.OverrideCursor = Cursors.Wait;

            //Create a pipeline
            using Pipeline pipeline = rs.CreatePipeline();
            // Stays null until Invoke returns. The method returns either Invoke's collection or
            // null, so callers treat null as failure and an empty collection as success with no
            // output.
            Collection<PSObject> psObjects = null;
            //Create command to execute
            Command cmd = new Command(commandObject.CommandName);

            //Add parameters, if any
            if (commandObject.Parameters != null){
                // Entries with null values are skipped, so a preset key left null sends nothing.
                // For example, a NewCache with only CacheName set produces New-Cache -CacheName
                // <name>.
                foreach (KeyValuePair<String, Object> paramEntry in commandObject.Parameters){
                    if (paramEntry.Value != null){
                        // Each entry becomes a named parameter, so dictionary order does not
                        // matter. A bool such as ImportConfig's Force = true is passed as that
                        // parameter's value.
                        cmd.Parameters.Add(new CommandParameter(paramEntry.Key, paramEntry.Value));
                    }
                }
            }

            //Add command to pipeline
            pipeline.Commands.Add(cmd);

            // Only an exception thrown inside this try counts as failure, including one from
            // reading SuccessMessage after the cmdlet has already run. The pipeline's Error output
            // is not read here.
            try
            {
                //Invoke command
                psObjects = pipeline.Invoke();

                //If command is successfully invoked then display success message
                if (Message != null)
                {
                    // The text comes from the command object, so it can depend on parameters
                    // filled earlier, such as NewCache's CacheName.
                    Message.SetMessage(commandObject.SuccessMessage, MessageType.Success);
                }
                
                return psObjects;
            }
            catch (Exception exception)
            {
                //If there is exception while invoking command then display error message
                if (Message != null)
                {
                    // The exception text becomes the error message, and exceptions raised inside
                    // the try are not rethrown to the caller.
                    Message.SetMessage(exception.Message, MessageType.Error);
                }

                return null;
            }
            finally
            {
                // Runs on both success and failure to restore the normal cursor; the using
                // declaration disposes the pipeline when the method exits.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Sets cluster security
        /// </summary>
        /// <param name="clusterCommand">Cluster security command object</param>
        public void SetSecurity(ClusterSecurity clusterCommand)
        {
            // Passes the caller's ClusterSecurity through unchanged and ignores the output.
            InvokeCommand(clusterCommand);
        }

        /// <summary>
        ///  Grant access to client account
        /// </summary>
        /// <param name="_clientAccount">Client account number</param>
        public void GrantAccess(string _clientAccount)
        {
            GrantAccess clusterCommand = new GrantAccess();
            // The account string goes in as the Account argument; the result is discarded and
            // reported only through Message.
            clusterCommand.Parameters["Account"] = _clientAccount;
            InvokeCommand(clusterCommand);
        }

        /// <summary>
        /// Revoke access to a client account
        /// </summary>
        /// <param name="_clientAccount">Client account number</param>
        public void RevokeAccess(string _clientAccount)
        {
            RevokeAccess clusterCommand = new RevokeAccess();
            // Mirrors GrantAccess, using the revoke command object.
            clusterCommand.Parameters["Account"] = _clientAccount;
            InvokeCommand(clusterCommand);
        }

        /// <summary>
        /// Gets all allowed client accounts
        /// </summary>
        /// <returns>All allowed client accounts</returns>
        public List<string> GetAllowedAccounts()
        {
            GetClientAccounts allowedAccounts = new GetClientAccounts();
            Collection<PSObject> psObjects = InvokeCommand(allowedAccounts);

            // Null means either a failed call or an empty list. Otherwise each output object
            // becomes its ToString text, in output order.
            if (psObjects != null && psObjects.Count > 0)
            {
                return psObjects.Select(o => o.ToString()).ToList();
            }

            return null;
        }
                
        /// <summary>
        /// Fetches all cache hosts
        /// </summary>
        public void GetCacheHosts()
        {
            // The list is replaced before the call, so a failed or empty fetch leaves an empty
            // list rather than the previous hosts. This needs an adminEntity created by a
            // cluster-settings constructor.
            adminEntity.Hosts = new List<HostInfo>();
            GetCacheHost getCacheHost = new GetCacheHost();
            Collection<PSObject> psObjects = InvokeCommand(getCacheHost);

            if (psObjects != null)
            {
                foreach (PSObject psObject in psObjects)
                {
                    // as yields null for any output object that is not a HostInfo, and that null
                    // is still added to the list.
                    HostInfo hostInfo = psObject.BaseObject as HostInfo;
                    adminEntity.Hosts.Add(hostInfo);
                }
            }
        }

        /// <summary>
        /// Fetches all cache
        /// </summary>
        public void GetCache()
        {
            // Same pattern as GetCacheHosts: the Cache list is reset first and filled from
            // CacheInfo output, and non-CacheInfo objects add null entries.
            adminEntity.Cache = new List<CacheInfo>();
            GetCache getCache = new GetCache();
            Collection<PSObject> psObjects = InvokeCommand(getCache);

            if (psObjects != null)
            {
                foreach (PSObject psObject in psObjects)
                {
                    CacheInfo cacheInfo = psObject.BaseObject as CacheInfo;
                    adminEntity.Cache.Add(cacheInfo);
                }
            }
        }

        /// <summary>
        /// Sets host configuration
        /// </summary>
        /// <param name="_config">Host configuration object</param>
        public void SetHostConfig(HostConfig _config)
        {
            GetCacheHostConfig getHostConfig = new GetCacheHostConfig();

            // Reuses the host-config command object for the save: IsSave is set and the cmdlet
            // name is switched to Set-CacheHostConfig, keeping the same parameter dictionary.
            getHostConfig.IsSave = true;
            getHostConfig.CommandName = "Set-CacheHostConfig";
            // Each setting maps to one cmdlet argument by key; InvokeCommand drops a setting whose
            // value is null instead of sending it.
            getHostConfig.Parameters["ArbitrationPortNumber"] = _config.ArbitrationPortNumber;
            getHostConfig.Parameters["CachePort"] = _config.CachePort;
            getHostConfig.Parameters["CacheSize"] = _config.CacheSize;
            getHostConfig.Parameters["ClusterPortNumber"] = _config.ClusterPortNumber;
            getHostConfig.Parameters["HighWatermark"] = _config.HighWatermark;
            getHostConfig.Parameters["LowWatermark"] = _config.LowWatermark;
            getHostConfig.Parameters["HostName"] = _config.HostName;
            getHostConfig.Parameters["IsLeadHost"] = _config.IsLeadHost;
            getHostConfig.Parameters["RefreshNow"] = _config.RefreshNow;
            getHostConfig.Parameters["ReplicationPortNumber"] = _config.ReplicationPortNumber;
            
            InvokeCommand(getHostConfig);
        }

        /// <summary>
        /// Gets host configuration
        /// </summary>
        /// <param name="_hostName">Host name</param>
        /// <param name="_portNo">Port number</param>
        /// <returns>Host configuration</returns>
        public HostConfig GetHostConfig(string _hostName, int _portNo)
        {
            GetCacheHostConfig getHostConfig = new GetCacheHostConfig();
            getHostConfig.Parameters["HostName"] = _hostName;
            // The host name and port select the host whose configuration is read.
            getHostConfig.Parameters["CachePort"] = _portNo;

            Collection<PSObject> psObjects = InvokeCommand(getHostConfig);

            // Null only on failure; an empty result still returns a HostConfig with only HostName
            // filled in.
            if (psObjects != null)
            {
                HostConfig host = new HostConfig();
                host.HostName = _hostName;

                // Every property of every output object is scanned, so if several objects are
                // returned, the last value for each name wins.
                foreach (PSObject psObject in psObjects)
                {
                    foreach (PSPropertyInfo psPropertyInfo in psObject.Properties)
                    {
                        // Cmdlet property names differ from HostConfig's: ArbitrationPort,
                        // ClusterPort and ReplicationPort fill the PortNumber fields, and Size
                        // fills CacheSize.
                        if (psPropertyInfo.Name == "ArbitrationPort")
                        {
                            // Convert.ToInt32 turns a null value into 0 and throws on text that is
                            // not a number or is out of range. Such exceptions reach the caller,
                            // because this code runs outside InvokeCommand's try.
                            host.ArbitrationPortNumber = Convert.ToInt32(psPropertyInfo.Value);
                        }
                        else if (psPropertyInfo.Name == "CachePort")
                        {
                            host.CachePort = Convert.ToInt32(psPropertyInfo.Value);
                        }
                        else if (psPropertyInfo.Name == "Size")
                        {
                            // Size is read as a 64-bit value, unlike the 32-bit port and watermark
                            // fields.
                            host.CacheSize = Convert.ToInt64(psPropertyInfo.Value);
                        }
                        else if (psPropertyInfo.Name == "ClusterPort")
                        {
                            host.ClusterPortNumber = Convert.ToInt32(psPropertyInfo.Value);
                        }
                        else if (psPropertyInfo.Name == "HighWatermark")
                        {
                            host.HighWatermark = Convert.ToInt32(psPropertyInfo.Value);
                        }
                        else if (psPropertyInfo.Name == "IsLeadHost")
                        {
                            // IsLeadHost is kept in text form; ToString throws if the value is
                            // null.
                            host.IsLeadHost = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "LowWatermark")
                        {
                            host.LowWatermark = Convert.ToInt32(psPropertyInfo.Value);
                        }
                        else if (psPropertyInfo.Name == "ServiceName")
                        {
                            host.ServiceName = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "ReplicationPort")
                        {
                            host.ReplicationPortNumber = Convert.ToInt32(psPropertyInfo.Value);
                        }
                    }
                }

                return host;
            }

            return null;
        }

        public CacheConfig GetCacheConfig(string _cacheName)
        {
            GetCacheConfig getCacheConfig = new GetCacheConfig();
            getCacheConfig.Parameters["CacheName"] = _cacheName;
            Collection<PSObject> psObjects = InvokeCommand(getCacheConfig);

            if (psObjects != null)
            {
                CacheConfig cacheConfig = new CacheConfig();
                // As in GetHostConfig, null means failure, and an empty result yields a config
                // that holds only the cache name.
                cacheConfig.CacheName = _cacheName;

                foreach (PSObject psObject in psObjects)
                {
                    foreach (PSPropertyInfo psPropertyInfo in psObject.Properties)
                    {
                        if (psPropertyInfo.Name == "TimeToLive")
                        {
                            cacheConfig.TimeToLive = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "Secondaries")
                        {
                            // Any text other than "0" counts as true: a value of 1 gives "1" and
                            // therefore true.
                            cacheConfig.Secondaries = psPropertyInfo.Value.ToString() == "0" ? false : true;
                        }
                        else if (psPropertyInfo.Name == "MinSecondaries")
                        {
                            // Same rule as Secondaries, so MinSecondaries keeps only whether the
                            // count was zero, not the count itself.
                            cacheConfig.MinSecondaries = psPropertyInfo.Value.ToString() == "0" ? false : true;
                        }
                        else if (psPropertyInfo.Name == "IsExpirable")
                        {
                            // Only the exact text "True" is true; bool.ToString produces "True" or
                            // "False", so a bool value maps directly.
                            cacheConfig.Expirable = psPropertyInfo.Value.ToString() == "True" ? true : false;
                        }
                        else if (psPropertyInfo.Name == "EvictionType")
                        {
                            cacheConfig.Eviction = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "NotificationsEnabled")
                        {
                            // The opposite test: only "False" is false, so any other text becomes
                            // true.
                            cacheConfig.NotificationsEnabled = psPropertyInfo.Value.ToString() == "False" ? false : true;
                        }
                        else if (psPropertyInfo.Name == "WriteBehindEnabled")
                        {
                            cacheConfig.WriteBehindEnabled = psPropertyInfo.Value.ToString() == "True" ? true : false;
                        }
                        else if (psPropertyInfo.Name == "WriteBehindInterval")
                        {
                            // The write-behind interval, retry interval and retry count are kept
                            // as text, without parsing.
                            cacheConfig.WriteBehindInterval = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "WriteBehindRetryInterval")
                        {
                            cacheConfig.WriteBehindRetryInterval = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "WriteBehindRetryCount")
                        {
                            cacheConfig.WriteBehindRetryCount = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "ReadThroughEnabled")
                        {
                            cacheConfig.ReadThroughEnabled = psPropertyInfo.Value.ToString() == "True" ? true : false;
                        }
                        else if (psPropertyInfo.Name == "ProviderType")
                        {
                            cacheConfig.ProviderType = psPropertyInfo.Value.ToString();
                        }
                        else if (psPropertyInfo.Name == "ProviderSettings")
                        {
                            // A direct cast: a null value stays null, but any type other than
                            // Hashtable throws InvalidCastException to the caller.
                            cacheConfig.ProviderSettings = (Hashtable)psPropertyInfo.Value;
                        }
                    }
                }

                return cacheConfig;
            }

            return null;
        }

        /// <summary>
        /// Starts cluster
        /// </summary>
        public void StartCacheCluster()
        {
            StartCluster startCluster = new StartCluster();
            // The start result is ignored and the host list is refreshed either way. That second
            // InvokeCommand call also sets Message, after the start command has set it.
            InvokeCommand(startCluster);

            //Refreshes list of hosts
            GetCacheHosts();
        }

        /// <summary>
        /// Stops cluster
        /// </summary>
        public void StopCacheCluster()
        {
            StopCluster stopCluster = new StopCluster();
            // Same sequence as StartCacheCluster, using the stop cmdlet.
            InvokeCommand(stopCluster);

            //Refreshes list of hosts
            GetCacheHosts();
        }

        /// <summary>
        /// Restarts cluster
        /// </summary>
        public void RestartCacheCluster()
        {
            RestartCluster restartCluster = new RestartCluster();
            // Same sequence as StartCacheCluster, using the restart cmdlet.
            InvokeCommand(restartCluster);

            //Refreshes list of hosts
            GetCacheHosts();
        }

        /// <summary>
        /// Adds a new cache
        /// </summary>
        /// <param name="_cacheConfig">New Cache configuration</param>
        public void AddNewCache(NewCache _cacheConfig)
        {
            // The caller builds and fills the NewCache, including CacheName; afterwards the cache
            // list is rebuilt even if creation failed.
            InvokeCommand(_cacheConfig);
            //Refreshes list of cache
            GetCache();
        }

        /// <summary>
        /// Removes an existing cache
        /// </summary>
        /// <param name="_cacheName">Cache name to remove</param>
        public void RemoveCache(string _cacheName)
        {
            RemoveCache removeCache = new RemoveCache();
            // Removal is by name only; GetCache then rebuilds the list whether or not the removal
            // succeeded.
            removeCache.Parameters["CacheName"] = _cacheName;
            InvokeCommand(removeCache);

            //Refreshes list of cache
            GetCache();
        }

        /// <summary>
        /// Gets statistics of a cache
        /// </summary>
        /// <param name="_cacheName">Cache name</param>
        /// <returns></returns>
        public CacheStatistics GetCacheStatistics(string _cacheName)
        {
            GetCacheStatistics getCacheStats = new GetCacheStatistics();
            getCacheStats.Parameters["CacheName"] = _cacheName;
            Collection<PSObject> psObjects = InvokeCommand(getCacheStats);

            if (psObjects != null)
            {
                // Null only on failure; otherwise a CacheStatistics named after the requested
                // cache is filled from the output.
                CacheStatistics stats = new CacheStatistics();
                stats.CacheName = _cacheName;

                // Only the first output object is read. An empty result makes psObjects[0] throw
                // ArgumentOutOfRangeException, which reaches the caller.
                foreach (PSPropertyInfo psPropertyInfo in psObjects[0].Properties)
                {
                    if (psPropertyInfo.Name == "Size")
                    {
                        // Every counter is converted to a 64-bit integer, and a null value becomes
                        // 0.
                        stats.Size = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "ItemCount")
                    {
                        stats.ItemCount = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "RegionCount")
                    {
                        stats.RegionCount = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "RequestCount")
                    {
                        stats.RequestCount = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "ReadRequestCount")
                    {
                        stats.ReadRequestCount = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "WriteRequestCount")
                    {
                        stats.WriteRequestCount = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "MissCount")
                    {
                        stats.MissCount = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "IncomimgBandwidth")
                    {
                        stats.IncomimgBandwidth = Convert.ToInt64(psPropertyInfo.Value);
                    }
                    else if (psPropertyInfo.Name == "OutgoingBandwidth")
                    {
                        stats.OutgoingBandwidth = Convert.ToInt64(psPropertyInfo.Value);
                    }
                }

                return stats;
            }

            return null;
        }

        /// <summary>
        /// Exports cluster configuration
        /// </summary>
        /// <param name="_folderPath">Folder path with file name</param>
        public void ExportConfig(string _folderPath)
        {
            ExportConfig exportConfig = new ExportConfig();
            // A fixed file name is appended to the folder, so folder "exports" becomes
            // "exports\ClusterConfig.xml".
            exportConfig.Parameters["File"] = _folderPath + "\\ClusterConfig.xml";
            InvokeCommand(exportConfig);
        }

        /// <summary>
        /// Imports cluster configuration
        /// </summary>
        /// <param name="_filePath">File path with file name</param>
        public void ImportConfig(string _filePath)
        {
            ImportConfig importConfig = new ImportConfig();
            // Takes a full file path, unlike ExportConfig, which takes a folder; ImportConfig's
            // preset Force = true is sent along with it.
            importConfig.Parameters["File"] = _filePath;
            InvokeCommand(importConfig);
        }

        /// <summary>
        /// Starts a host
        /// </summary>
        /// <param name="_hostName">Host name</param>
        /// <param name="_port">Port number</param>
        public void StartHost(string _hostName, int _port)
        {
            StartCacheHost startHost = new StartCacheHost();
            // Host name and cache port together identify the host to start.
            startHost.Parameters["HostName"] = _hostName;
            startHost.Parameters["CachePort"] = _port;
            InvokeCommand(startHost);
        }

        /// <summary>
        /// Stops a host
        /// </summary>
        /// <param name="_hostName">Host name</param>
        /// <param name="_port">Port number</param>
        /// <param name="_graceful">True if graceful else False</param>
        public void StopHost(string _hostName, int _port, bool _graceful = false)
        {
            StopCacheHost stopCacheHost = new StopCacheHost();
            stopCacheHost.Parameters["HostName"] = _hostName;
            stopCacheHost.Parameters["CachePort"] = _port;

            // Graceful is added only when true, so a default stop sends no Graceful argument at
            // all, while StopHost(name, port, true) adds Graceful = true.
            if (_graceful)
            {
                stopCacheHost.Parameters["Graceful"] = _graceful;
            }
            InvokeCommand(stopCacheHost);
        }

        /// <summary>
        /// Restarts a host
        /// </summary>
        /// <param name="_hostName">Host name</param>
        /// <param name="_port">Port number</param>
        /// <param name="_graceful">True if graceful else False</param>
        public void RestartHost(string _hostName, int _port, bool _graceful = false)
        {
            RestartCacheHost restartHost = new RestartCacheHost();
            restartHost.Parameters["HostName"] = _hostName;
            restartHost.Parameters["CachePort"] = _port;

            // Same rule as StopHost: Graceful is sent only when true.
            if (_graceful)
            {
                restartHost.Parameters["Graceful"] = _graceful;
            }
            InvokeCommand(restartHost);
        }

        #region Variable decalaration

        /// <summary>
        /// Holds the Hosts and Cache lists that GetCacheHosts and GetCache rebuild. Only the two
        /// cluster-settings constructors create it, so those methods need an instance built by one
        /// of them.
        /// </summary>
        public AdminEntity adminEntity;
        //Message object
        public Message Message;
        //Powershell run space object
        private Runspace rs;
        
        #endregion
    }
}
