using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Host
{
    /// <summary>
    /// Wrapper for instance of Get-CacheHost
    /// </summary>
    internal class GetCacheHost : ICommand
    {
        #region iCommand implementation

        /// <summary>
        /// Null until a caller assigns Parameters. The getter hands back the same dictionary
        /// instance that was set.
        /// </summary>
        private Dictionary<string, object> _parameters;
        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Get-CacheHost"; }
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
        /// Never assigned in this class, so SuccessMessage always returns null.
        /// </summary>
        private string _successMessage;

        /// <summary>
        /// Message to return on a successfuly run of the command, gets dynamically built based on the params
        /// </summary>
        public string SuccessMessage
        {
            get { return _successMessage; }
        }
        #endregion
    }
}
