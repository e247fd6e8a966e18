using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Managers;
using SelneRo.Managers;
using CoilSelectorAssembly.Operations;
using CoilSelectorAssembly.Optimizer;
using SelneRo;
using SelneRo.Workers;
using SelneRo.Select;
using SelneRo.Listeners;
using SelneRo.Managers.Checker;
using VI = SelneRo.Select.Values.VI;
using ValueId = SelneRo.Select.Values.ValueId;
using SelneRo.Commands;

namespace CoilSelectorAssembly.Configurations
{
	/// <summary>
	/// Adds nothing beyond the base config except the status call made before any other
	/// construction step.
	/// </summary>
	public class ContextTokenConfig : InterceptorTokenConfig
	{
		public ContextTokenConfig(string v) : base(v)
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
