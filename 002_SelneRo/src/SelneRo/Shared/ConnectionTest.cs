/*
 * An assembly-internal InterceptorTokenConfig exception that takes only a message.
 */
using CoilSelectorAssembly.Configurations;
using SelneRo.States;

namespace SelneRo.Shared
{
    internal class ConnectionTest : InterceptorTokenConfig
    {
        public ConnectionTest(string first) : base(first)
        {
        }
    }
}
