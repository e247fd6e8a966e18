using System;

// Stand-in for the licence service that Observer.ComputeWatcher asks; the service itself is not
// in the sources. It holds no valid licence code and always refuses: whatever code it is given,
// the expiry it reports is already past.
namespace SelneRo.Dispatcher
{
    public static class InstanceValueDispatcher
    {
        private static readonly LicenceCode m_Licence = new LicenceCode();

        /// <summary>
        /// Whether the service can be asked; the stand-in always can, and refuses by its expiry.
        /// </summary>
        public static bool ResetToken()
        {
            return true;
        }

        /// <summary>
        /// The licence the code is set on and the expiry is read from.
        /// </summary>
        public static LicenceCode RevertIdentifier()
        {
            return m_Licence;
        }

        public sealed class LicenceCode
        {
            private string m_Code;

            public string Code
            {
                set { m_Code = value; }
            }

            /// <summary>
            /// The expiry of the code set. No code is valid here, so it is always
            /// DateTime.MinValue, which is in the past.
            /// </summary>
            public DateTime ExcludeIdentifier()
            {
                return DateTime.MinValue;
            }
        }
    }
}
