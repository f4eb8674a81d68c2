/*
 * Describes the host start cmdlet for PowershellCommands.InvokeCommand.
 * PowershellCommands.StartHost fills HostName and CachePort, and SuccessMessage names the host.
 */
using System;
using System.Collections.Generic;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Host
{
    /// <summary>
    /// Command to start cache host
    /// </summary>
    public class StartCacheHost : ICommand
    {
        #region ICommand Members
        public string CommandName
        {
            get
            {
                return "Start-CacheHost";
            }
        }

        public Dictionary<String, Object> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

        public string SuccessMessage
        {
            get
            {
                // HostName must be set before this is read, since ToString on its null default
                // throws.
                return String.Format(_successMessage, Parameters["HostName"].ToString());
            }
        }
        #endregion

        #region Variable Declaration
        /// <summary>
        /// Both keys start null, and InvokeCommand drops them until they are filled, so an unfilled
        /// CachePort is simply not sent.
        /// </summary>
        private Dictionary<String, Object> _parameters = new Dictionary<String, Object>()
        {
            {"HostName", null},
            {"CachePort", null}
        };

        private String _successMessage = "Successfuly started host {0}.";
        #endregion
    }
}
