/*
 * Internal class with a private static flag, an empty static method and static constructor.
 */
namespace SelneRo.States
{
    /// <summary>
    /// Mock serializer status.
    /// </summary>
    class MockSerializerStatus
    {
        static bool m_InterceptorAdapter;

        internal static void LoginTests()
        {
        }

        static MockSerializerStatus()
        {
        }
    }
}
