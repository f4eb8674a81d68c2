/*
 * Holds the cmdlet name, arguments and result text that PowershellCommands.InvokeCommand uses to
 * create a cache. CommandName can be replaced, and IsModify switches SuccessMessage to the update
 * wording.
 */
using System;
using System.Collections.Generic;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cache
{
    /// <summary>
    /// Command to create new cache
    /// </summary>
    public class NewCache : ICommand
    {
        #region ICommand Members
        /// <summary>
        /// Settable, so the same parameter set can be sent under a different cmdlet name.
        /// </summary>
        private string commandName = "New-Cache";
        public string CommandName
        {
            get
            {
                return commandName;
            }
            set
            {
                commandName = value;
            }
        }

        /// <summary>
        /// Every key starts null and InvokeCommand skips null values, so only the settings a caller
        /// fills in become cmdlet arguments.
        /// </summary>
        private Dictionary<String, Object> _parameters = new Dictionary<String, Object>()
        {
            {"CacheName", null},
            {"Eviction", null},
            {"Expirable", null},
            {"MinSecondaries", null},
            {"NotificationsEnabled", null},
            {"ProviderSettings", null},
            {"ProviderType", null},
            {"ReadThroughEnabled", null},
            {"Secondaries", null},
            {"Force", null},
            {"TimeToLive", null},
            {"WriteBehindEnabled", null},
            {"WriteBehindInterval", null},
            {"WriteBehindRetryCount", null},
            {"WriteBehindRetryInterval", null}
        };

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
                if (IsModify)
                {
                    // CacheName must be set before this is read, because ToString on a null value
                    // throws.
                    return String.Format("Updated configuration for cache {0}.", Parameters["CacheName"].ToString());
                }
                else
                {
                    // With CacheName "orders" and IsModify false, this gives "Created cache
                    // orders."
                    return String.Format(_successMessage, Parameters["CacheName"].ToString());
                }
            }
        }

        public bool IsModify;
        #endregion

        #region Variable Declaration
        private String _successMessage = "Created cache {0}.";
        #endregion
    }
}
