using CoilSelectorAssembly.Configurations;
using SelneRo.Roles;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using Xunit;

namespace Tests.Coil
{
	public class RunAroundPairTests
	{
		[Fact]
		public void BackdoorCommandSetsTheInputStageAndOthersGoToTheCoils()
		{
			IProductItem pair = new CoilSelector().CreateProduct("PEFTN_RUNAROUNDCOILPAIR");
			pair.LoadDefaultInputs();
			string stageCommand = ImporterMessageConfig.InvokeGlobal(35796);
			Assert.Equal(ImporterMessageConfig.InvokeGlobal(35788), pair.a4(stageCommand, "stage 3", pair, null));
			Assert.Equal(3, pair.GetValues()[VI.InputStage].AsInt);
			// Any other command is handed to the coils; a plain coil answers with the base reply.
			Assert.Equal(ImporterMessageConfig.InvokeGlobal(2432), pair.ZDllBackdoor("other", "", pair, null));
		}

		[Fact]
		public void LoadingDefaultsKeepsTheLoopFlowThatThePairHandsBothCoils()
		{
			IProductItem pair = new CoilSelector().CreateProduct("PEFTN_RUNAROUNDCOILPAIR");
			pair.GetValues()[VI.FluidFlowRate].AsDouble = 30;
			pair.LoadDefaultInputs();
			foreach (Observer coil in pair.GetValues()[VI.Coils].AsList)
			{
				// With no fluid temperature change of its own, a coil is rated at the loop's flow.
				Assert.True(coil.InstantiateWrapper()[VI.FluidDeltaTemp].Null);
				Assert.Equal(30, coil.InstantiateWrapper()[VI.FluidFlowRate].AsDouble);
			}
		}
	}
}
