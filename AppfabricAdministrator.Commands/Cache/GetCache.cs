/*
 * Describes the Get-Cache cmdlet for PowershellCommands.InvokeCommand, which runs CommandName with
 * each non-null Parameters entry as an argument and reports SuccessMessage when the call succeeds.
 */
using System;
using System.Collections.Generic;

using AppfabricAdministrator.Entities.Interface;

namespace AppfabricAdministrator.Commands.Cache
{
    class GetCache : ICommand
    {
        #region ICommand Members
        public string CommandName
        {
            get { return "Get-Cache"; }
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
            get { return _successMessage; }
        }
        #endregion

        #region Variable Declaration
        /// <summary>
        /// Null unless a caller assigns it, so InvokeCommand runs Get-Cache with no arguments.
        /// </summary>
        public Dictionary<String, Object> _parameters;
        private String _successMessage;
        #endregion
    }
}
