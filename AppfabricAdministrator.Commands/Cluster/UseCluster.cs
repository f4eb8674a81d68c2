using System;
using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;
using Microsoft.Win32;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// Wrapper around instance of Use-CacheCluster
    /// </summary>
    public class UseCluster : ICommand
    {
        /// <summary>
        /// Execute cmdlet setting all required parameters as necessary
        /// </summary>
        /// <returns>True on success, false otherwise</returns>
        public bool Execute()
        {
            // This only fills Parameters and runs nothing itself. It returns true only when the
            // configuration key exists and both values were found. Otherwise the dictionary may
            // hold nulls, which InvokeCommand omits.
            bool result = false;
            //Load values from the registry
            using Microsoft.Win32.RegistryKey current = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Appfabric\\V1.0\\Configuration", false);
            if (current != null)
            {
                _parameters["Provider"] = current.GetValue("Provider")?.ToString();
                // The cmdlet is given the folder, not the file: "\\srv\share\ClusterConfig.xml"
                // becomes "\\srv\share". A value without that suffix passes through unchanged.
                _parameters["ConnectionString"] = current.GetValue("ConnectionString")?.ToString().Replace("\\ClusterConfig.xml", "");
                result = _parameters["Provider"] != null && _parameters["ConnectionString"] != null;
            }
            return result;
        }

        #region iCommand Implementation

        private Dictionary<string, object> _parameters = new Dictionary<string, object>
            {
                {"Provider",null},
                {"ConnectionString", null}
            };
        private string _successMessage = "Connected to cache cluster.";

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Use-CacheCluster"; }
        }

        /// <summary>
        /// Parameters to use when running the command
        /// </summary>
        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        /// <summary>
        /// Message to display on successful execution of the command
        /// </summary>
        public string SuccessMessage
        {
            get { return _successMessage; }
        }
        #endregion
    }
}
