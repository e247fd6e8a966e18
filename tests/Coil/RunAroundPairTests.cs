using CoilSelectorAssembly.Configurations;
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
	}
}
