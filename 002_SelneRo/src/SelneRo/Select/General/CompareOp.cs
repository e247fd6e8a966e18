namespace SelneRo.Select.General
{
    /// <summary>
    /// Values that represent compare operations.
    /// </summary>
    public enum CompareOp
    {
        /// <summary>
        /// Implicit values run from 0 (Eq) to 5 (Ne). Keep the order, because callers may pass the
        /// number.
        /// </summary>
        Eq,
        Lt,
        Le,
        Gt,
        Ge,
        Ne
    }
}
