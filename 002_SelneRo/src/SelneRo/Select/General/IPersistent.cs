using System;
using System.Runtime.InteropServices;

namespace SelneRo.Select.General
{
    /// <summary>
    /// I persistent.
    /// </summary>
    [ComVisible(true)]
    [Guid("34E1F7DE-7128-449E-83DC-EFA1ED5C38A1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPersistent
    {
        /// <summary>
        /// Persistent tag.
        /// </summary>
        string PersistentTag() ;
        
    }
}
