/*
 * An InterceptorTokenConfig exception that offers only a message constructor.
 */
using CoilSelectorAssembly.Configurations;
using SelneRo.States;

namespace CoilSelectorAssembly.Mocks
{
    public class RoleTaskMock : InterceptorTokenConfig
    {
        public RoleTaskMock(string init) : base(init)
        {
        }
    }
}
