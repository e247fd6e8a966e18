/*
 * An InterceptorTokenConfig exception with a single constructor that passes its message to the
 * base.
 */
using CoilSelectorAssembly.Configurations;
using SelneRo.States;

namespace SelneRo.Serialization
{
    public class FactoryMappingSerializer : InterceptorTokenConfig
    {
        public FactoryMappingSerializer(string item) : base(item)
        {
        }
    }
}
