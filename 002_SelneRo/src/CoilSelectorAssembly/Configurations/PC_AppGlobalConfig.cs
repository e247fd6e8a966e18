namespace CoilSelectorAssembly.Configurations
{
    /// <summary>
    /// Fixed texts of the hex, URL-encoding and number-scanning helpers in ImporterIssuerConsumer.
    /// </summary>
    public static class PC_AppGlobalConfig
    {
        // Digits of hex text and of "%XY" escapes, indexed by value 0-15.
        public const string hexString = "0123456789ABCDEF";

        // The RFC 3986 unreserved characters, which the URL encoder copies through unless the
        // caller lists them: letters, digits, '-', '.', '_' and '~'.
        public const string unreserved =
            "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-._~";

        // Characters besides digits that can start an integer: its sign.
        public const string parsable = "+-";

        // An empty run holds no number and reads as 0.
        public const string emptyString = "";

        // The empty culture name gives the invariant culture.
        public const string invariantCultureString = "";
    }
}
