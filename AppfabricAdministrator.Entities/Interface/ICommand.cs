/*
 * Describes a command by a read-only name and success message, with a settable dictionary of named
 * parameters.
 */
using System.Collections.Generic;

namespace AppfabricAdministrator.Entities.Interface
{
    public interface ICommand
    {
        string CommandName
        {
            get;
        }

        Dictionary<string, object> Parameters
        {
            get;
            set;
        }

        string SuccessMessage
        {
            get;
        }
    }
}
