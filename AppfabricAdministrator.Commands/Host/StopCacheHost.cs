using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Host
{
    /// <summary>
    /// wrapper for instance of Stop-CacheHost
    /// </summary>
    public class StopCacheHost : ICommand
    {
        /// <summary>
        /// Graceful is absent from the defaults. PowershellCommands.StopHost adds it only when a
        /// graceful stop is requested.
        /// </summary>
        private Dictionary<string, object> _parameters = new Dictionary<string, object>
            {
                {"HostName",null},
                {"CachePort",null}
            };
        private string _successMessage = "Successfuly stopped host {0}.";

        #region iCommand Implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Stop-CacheHost"; }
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
            // HostName must be set before this is read, or ToString throws. InvokeCommand reads it
            // only after a successful run.
            get { return string.Format(_successMessage, Parameters["HostName"].ToString()); }
        }
        #endregion
    }
}
