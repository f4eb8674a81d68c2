/*
 * Describes the cluster configuration import cmdlet for PowershellCommands.InvokeCommand;
 * PowershellCommands.ImportConfig sets File to the chosen path before the call.
 */
using System;
using System.Collections.Generic;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    /// <summary>
    /// Command for Import cluster configuration
    /// </summary>
    public class ImportConfig : ICommand
    {
        #region ICommand Members
        public string CommandName
        {
            get
            {
                return "Import-CacheClusterConfig";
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
                // Needs File to be set; with File "cluster.xml" this reads "Cluster configuration
                // imported from cluster.xml."
                return String.Format(_successMessage, Parameters["File"].ToString());
            }
        }
        #endregion

        #region Variable Declaration
        /// <summary>
        /// Force is preset to true rather than null, so InvokeCommand passes it with File on each
        /// import unless the dictionary is replaced.
        /// </summary>
        private Dictionary<String, Object> _parameters = new Dictionary<String, Object>()
        {
            {"File", null},
            {"Force", true}
        };

        private String _successMessage = "Cluster configuration imported from {0}.";
        #endregion
    }
}
