using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// wrapper for instance of Export-CacheClusterConfig
    /// </summary>
    public class ExportConfig : ICommand
    {
        /// <summary>
        /// A null File is skipped by InvokeCommand, so the cmdlet would run without it.
        /// </summary>
        private Dictionary<string, object> _parameters = new Dictionary<string, object>
            {
                {"File",null}
            };
        private string _successMessage = "Cluster configuration exported to {0}.";
    
        #region iCommand Implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Export-CacheClusterConfig"; }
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
            // File must be set first, or ToString throws. PowershellCommands.ExportConfig fills it
            // as the folder plus \ClusterConfig.xml, so "C:\Backup" shows as
            // "C:\Backup\ClusterConfig.xml".
            get { return string.Format(_successMessage, Parameters["File"].ToString()); }
        }
        #endregion
    }
}
