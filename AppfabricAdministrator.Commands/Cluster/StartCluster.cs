using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// Wrapper for instance of Start-CacheCluster
    /// </summary>
    class StartCluster : ICommand
    {
        /// <summary>
        /// Starts out null. Nothing in this class reads it, so any dictionary, or none, is
        /// accepted.
        /// </summary>
        private Dictionary<string, object> _parameters;
        private string _successMessage = "Successfully started cache cluster.";

        #region iCommand Implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Start-CacheCluster"; }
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
            // Constant text that ignores the parameters, so it can be read at any time without
            // throwing.
            get { return _successMessage; }
        }
        #endregion
    }
}
