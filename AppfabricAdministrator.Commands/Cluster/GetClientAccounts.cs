using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// Wrapper for instance of Get-CacheAllowedClientAccounts
    /// </summary>
    public class GetClientAccounts : ICommand
    {
        /// <summary>
        /// Stays null until a caller assigns Parameters. The getter returns the same dictionary
        /// instance that was last set.
        /// </summary>
        private Dictionary<string, object> _parameters;
        private string _successMessage;

        #region iCommand implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Get-CacheAllowedClientAccounts"; }
        }

        /// <summary>
        /// Parameters to pass to the powershell command when executing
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
            // Nothing in this class assigns the message, so this always returns null.
            get { return _successMessage; }
        }
        #endregion
    }
}
