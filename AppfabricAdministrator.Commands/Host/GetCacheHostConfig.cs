using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Host
{
    /// <summary>
    /// Wrapper for instance of Get-CacheHostConfig
    /// </summary>
    public class GetCacheHostConfig : ICommand
    {
        #region iCommand implementation

        private string _commandName = "Get-CacheHostConfig";
        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return _commandName; }
            // This is settable so that PowershellCommands.SetHostConfig can reuse this wrapper to
            // run Set-CacheHostConfig with its larger parameter set.
            set { _commandName = value; }
        }

        /// <summary>
        /// Parameters to supply to the command to execute
        /// </summary>
        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        /// <summary>
        /// Set this to true when the wrapper runs Set-CacheHostConfig. It switches SuccessMessage
        /// to name the host, which then requires HostName to be non-null.
        /// </summary>
        public bool IsSave = false;
        /// <summary>
        /// Message to return on a successfuly run of the command, gets dynamically built based on the params
        /// </summary>
        public string SuccessMessage
        {
            get 
            {
                return IsSave ? string.Format("Updated configuration for host {0}.", _parameters["HostName"].ToString()) : _successMessage; 
                    
            }
        }
        #endregion

        private Dictionary<string, object> _parameters = new Dictionary<string, object>
        { 
           {"HostName",null}, {"CachePort",null}
        };
        private string _successMessage = "Displaying cache host configuration.";
    }
}
