namespace SelneRo.Listeners
{
    /// <summary>
    /// Task specification listener.
    /// </summary>
    public struct TaskSpecificationListener
    {
        /// <summary>
        /// Dic attr.
        /// </summary>
        public string dicAttr;
        /// <summary>
        /// Context attr.
        /// </summary>
        public string _ContextAttr;
        /// <summary>
        /// Listener attr.
        /// </summary>
        public int listenerAttr;
    }
}
