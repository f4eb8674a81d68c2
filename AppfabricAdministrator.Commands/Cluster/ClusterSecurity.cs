using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// wrapper for instance of Set-CacheClusterSecurity
    /// </summary>
    public class ClusterSecurity : ICommand
    {
        /// <summary>
        /// Both keys start null. InvokeCommand sends only the keys the caller sets, so an unset
        /// ProtectionLevel or SecurityMode is simply left out of the call.
        /// </summary>
        private Dictionary<string, object> _parameters = new Dictionary<string, object>
            {
                {"ProtectionLevel",null},
                {"SecurityMode", null}
            };
        private string _successMessage = "Cluster security updated.";

        #region iCommand Implementation

        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Set-CacheClusterSecurity"; }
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
            // This is fixed text, so unlike the cache and host wrappers it can be read with no
            // parameters set.
            get { return _successMessage; }
        }
        #endregion
    }
}
