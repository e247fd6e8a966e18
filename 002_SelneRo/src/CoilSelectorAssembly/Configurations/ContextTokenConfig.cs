/*
 * Subclasses InterceptorTokenConfig, handing its string unchanged to the base constructor, which
 * runs before MockSerializerStatus.LoginTests is called.
 */
using CoilSelectorAssembly.Exceptions;
using SelneRo.Managers;
using SelneRo;
using SelneRo.Select;
using SelneRo.Listeners;
using VI = SelneRo.Select.Values.VI;
using ValueId = SelneRo.Select.Values.ValueId;

namespace CoilSelectorAssembly.Configurations
{
	public class ContextTokenConfig : InterceptorTokenConfig
	{
		public ContextTokenConfig(string v) : base(v)
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
