/*
 * Describes the cluster stop cmdlet that PowershellCommands.StopCacheCluster runs through
 * InvokeCommand before it refreshes its host list; the success text is fixed.
 */
using System;
using System.Collections.Generic;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cluster
{
    class StopCluster : ICommand
    {
        #region  ICommand Members

        public string CommandName
        {
            get
            {
                return "Stop-CacheCluster";
            }
        }

        /// <summary>
        /// Null unless assigned, so InvokeCommand adds no arguments to Stop-CacheCluster.
        /// </summary>
        private Dictionary<String, Object> _parameters;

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
                return _successMessage;
            }
        }
        #endregion

        #region Variable Declaration
        private String _successMessage = "Successfully stopped cache cluster.";
        #endregion
    }
}
