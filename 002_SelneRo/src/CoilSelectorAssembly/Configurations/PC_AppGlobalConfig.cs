namespace CoilSelectorAssembly.Configurations
{
    /// <summary>
    /// Fixed texts of the hex, URL-encoding and number-scanning helpers in ImporterIssuerConsumer.
    /// </summary>
    public static class PC_AppGlobalConfig
    {
        // Digits of hex text and of "%XY" escapes, indexed by value 0-15.
        public const string hexString = "0123456789ABCDEF";

        // Characters the URL encoder always escapes: control characters, space (written as '+')
        // and every printable ASCII character outside the RFC 3986 unreserved set (letters,
        // digits, '-', '.', '_', '~').
        public const string unreserved =
            "\u0000\u0001\u0002\u0003\u0004\u0005\u0006\u0007\u0008\u0009\u000A\u000B\u000C\u000D\u000E\u000F" +
            "\u0010\u0011\u0012\u0013\u0014\u0015\u0016\u0017\u0018\u0019\u001A\u001B\u001C\u001D\u001E\u001F" +
            " !\"#$%&'()*+,/:;<=>?@[\\]^`{|}";

        // Characters besides digits that can start an integer: its sign.
        public const string parsable = "+-";

        // An empty run holds no number and reads as 0.
        public const string emptyString = "";

        // The empty culture name gives the invariant culture.
        public const string invariantCultureString = "";
    }
}
