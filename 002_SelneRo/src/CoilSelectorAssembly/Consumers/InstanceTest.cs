using CoilSelectorAssembly.Configurations;
using SelneRo.Select.Values;

namespace CoilSelectorAssembly.Consumers
{
	// One row of SelneRo.Shared.GetterTest: tube size, fin type, fin material, fin thickness,
	// whether the combination is allowed, and its marker (InterpreterIssuerConsumer.ReadAttr).
	public class InstanceTest
	{
		public VI _AccountTest;
		public VI itemTest;
		public VI m_StrategyTest;
		public double paramsTest;
		public bool _ComposerTest;
		public KnownColors propertyTest;

		public InstanceTest(VI tubeSize, VI finType, VI finMaterial, double finThickness, bool allowed, KnownColors marker)
		{
			_AccountTest = tubeSize;
			itemTest = finType;
			m_StrategyTest = finMaterial;
			paramsTest = finThickness;
			_ComposerTest = allowed;
			propertyTest = marker;
		}
	}
}
