using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// Wrapper for instance of Restart-CacheCluster
    /// </summary>
    class RestartCluster : ICommand
    {
        /// <summary>
        /// Null until assigned. Neither the command name nor the message reads it.
        /// </summary>
        private Dictionary<string, object> _parameters;
        private string _successMessage = "Successfully restarted cache cluster.";

        #region iCommand Implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Restart-CacheCluster"; }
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
            // Fixed text, so it is the same whatever parameters are set, and reading it never
            // throws.
            get { return _successMessage; }
        }
        #endregion
    }
}
