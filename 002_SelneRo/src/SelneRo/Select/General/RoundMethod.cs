namespace SelneRo.Select.General
{
    /// <summary>
    /// Values that represent RoundMethods.
    /// </summary>
    public enum RoundMethod
    {
        /// <summary>
        /// AwayFromZero is 0 and therefore the default value of a RoundMethod field.
        /// </summary>
        AwayFromZero,
        Ceiling,
        Floor
    }
}
