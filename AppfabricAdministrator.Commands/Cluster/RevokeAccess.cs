using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// Wrapper for instance of Revoke-CacheAllowedClientAccount
    /// </summary>
    class RevokeAccess : ICommand
    {
        #region iCommand implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Revoke-CacheAllowedClientAccount"; }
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
        /// Message to return on a successfuly run of the command, gets dynamically built based on the params
        /// </summary>
        public string SuccessMessage
        {
            // Set the account entry before reading this. The default null throws on ToString, and
            // a replacement dictionary lacking "Account" throws KeyNotFoundException.
            get { return string.Format(_successMessage, Parameters["Account"].ToString()); }
        }
        #endregion

        /// <summary>
        /// Assigning Parameters swaps out this whole dictionary, including the seeded "Account"
        /// key, so a new dictionary must carry that key itself.
        /// </summary>
        private Dictionary<string, object> _parameters = new Dictionary<string, object>
        { 
            {"Account",null}
        };
        private string _successMessage = "Access to cache cluster has been revoked for {0}.";
    }
}
