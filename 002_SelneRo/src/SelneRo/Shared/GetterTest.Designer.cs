namespace SelneRo.Shared {
    using System.Xml.Serialization;


    public class GetterTest {

		private CoilSelectorAssembly.Consumers.InstanceTest[] _IndexerTest;

        private GetterTest() {

            SelneRo.States.MockSerializerStatus.LoginTests();

            _IndexerTest = new CoilSelectorAssembly.Consumers.InstanceTest[] {
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveSixteenths, SelneRo.Select.Values.VI.Lanced, SelneRo.Select.Values.VI.Aluminum, 0.0045, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveSixteenths, SelneRo.Select.Values.VI.Lanced, SelneRo.Select.Values.VI.Aluminum, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveSixteenths, SelneRo.Select.Values.VI.Lanced, SelneRo.Select.Values.VI.Aluminum, 0.0075, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.008, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.01, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.Lanced, SelneRo.Select.Values.VI.Aluminum, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.006, false, CoilSelectorAssembly.Configurations.KnownColors.DarkGray),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.008, false, CoilSelectorAssembly.Configurations.KnownColors.DarkGray),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.01, false, CoilSelectorAssembly.Configurations.KnownColors.DarkGray),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.ThreeEighths, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Aluminum, 0.01, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneHalf, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneHalf, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.008, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneHalf, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.01, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneHalf, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Copper, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.008, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.01, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Copper, 0.006, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.006, false, CoilSelectorAssembly.Configurations.KnownColors.DarkGray),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.008, false, CoilSelectorAssembly.Configurations.KnownColors.DarkGray),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.Corrugated, SelneRo.Select.Values.VI.Aluminum, 0.01, false, CoilSelectorAssembly.Configurations.KnownColors.DarkGray),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Aluminum, 0.008, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.FiveEighths, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Aluminum, 0.01, true, CoilSelectorAssembly.Configurations.KnownColors.Orange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.01, true, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Aluminum, 0.016, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Aluminum, 0.01, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Aluminum, 0.016, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Copper, 0.01, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.SineWave, SelneRo.Select.Values.VI.Copper, 0.016, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Copper, 0.01, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange),
new CoilSelectorAssembly.Consumers.InstanceTest(SelneRo.Select.Values.VI.OneInch, SelneRo.Select.Values.VI.Flat, SelneRo.Select.Values.VI.Copper, 0.016, false, CoilSelectorAssembly.Configurations.KnownColors.DarkOrange)
};
        }

		public int Length
		{
			get { return _IndexerTest.Length; }
		}

		public CoilSelectorAssembly.Consumers.InstanceTest this[int row_task]
		{
			get { return _IndexerTest[row_task]; }
		}

		private static GetterTest m_VisitorTest;
		[System.Runtime.CompilerServices.SpecialName]
		public static GetterTest GetToken() {
			if (m_VisitorTest == null) { m_VisitorTest = new GetterTest(); }
			return m_VisitorTest;
		}

		static GetterTest() {
			SelneRo.States.MockSerializerStatus.LoginTests();
		}

    }

}
