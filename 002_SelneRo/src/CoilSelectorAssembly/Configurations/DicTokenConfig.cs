namespace CoilSelectorAssembly.Configurations
{
    /// <summary>
    /// Dict token config.
    /// </summary>
    public struct DicTokenConfig
    {
        /// <summary>
        /// Params exception.
        /// </summary>
        public string _ParamsException;
        /// <summary>
        /// Composer exception.
        /// </summary>
        public string composerException;
        /// <summary>
        /// Property exception.
        /// </summary>
        public float propertyException;
    }
}
