using System.Collections.Generic;
using System.Management.Automation;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cache
{
    /// <summary>
    /// Wrapper for instance of Get-CacheStatistics
    /// </summary>
    internal class GetCacheStatistics : ICommand
    {
        #region iCommand implementation
        /// <summary>
        /// Powershell command
        /// </summary>
        public string CommandName
        {
            get { return "Get-CacheStatistics"; }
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
            // The cache name must be set before this is read. The default entry holds null, so
            // ToString throws, and a dictionary assigned without a "CacheName" key throws
            // KeyNotFoundException.
            get { return string.Format(_successMessage, Parameters["CacheName"].ToString()); }
        }
        #endregion

        /// <summary>
        /// Seeded with the one key that the success message reads.
        /// </summary>
        private Dictionary<string, object> _parameters = new Dictionary<string, object>
        { 
            {"CacheName",null}
        };
        private string _successMessage = "Displaying cache statistics for {0}.";
    }
}
