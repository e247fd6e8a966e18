using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelneRo.Select.General
{
    /// <summary>
    /// I custom persistent list.
    /// </summary>
    [ComVisible(true)]
    [Guid("FDB97E54-768B-4535-BFE3-523127083A96")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICustomPersistentList : System.Collections.IEnumerable 
    {
        
        /// <summary>
        /// Gets the count.
        /// </summary>
        int Count
        {
            // Use with ItemAt; valid indexes run from 0 to Count - 1.
            get;
        }

        /// <summary>
        /// Items at.
        /// </summary>
        /// <param name="index">The index.</param>
        IPersistent ItemAt ( int index ) ;

    }
}
