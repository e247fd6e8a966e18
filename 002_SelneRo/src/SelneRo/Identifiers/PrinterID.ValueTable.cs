/*
 * Builds the default state of a PrinterID, a QueueInvocationCandidate tagged with the
 * VisitorInvocation attribute "RSCoil". The constructor creates two helper objects by reflection.
 * It lets one of them, wr, set up and post-process the wrapper returned by InstantiateWrapper(),
 * then fills that wrapper with one entry per VI key. Each entry is one of a small set of value
 * types: unit-pair values, enumerated choice lists, integer holders and plain value holders.
 * CallWatcher(wr) runs only after the whole table is in place, and a final string assignment to
 * FinAndTubeDesign follows it.
 */
namespace SelneRo.Identifiers
{
    using System;
	using System.Web;
	using CoilSelectorAssembly.Configurations;
	using CoilSelectorAssembly.Consumers;
	using CoilSelectorAssembly.Exceptions;
	using CoilSelectorAssembly.Messages;
	using CoilSelectorAssembly.Mocks;
	using Candidates;
	using Dispatcher;
	using Listeners;
	using Roles;
	using Serialization;
	using States;
    using Select.General;
    using Select.Values;

	[VisitorInvocation("RSCoil")]
	public partial class PrinterID : QueueInvocationCandidate
	{
		/// <summary>
		/// The order of steps matters: helper creation, wr's setup calls, the table, CallWatcher,
		/// then the last string write. Later steps may read what earlier ones stored, so moving a
		/// step changes what the later code sees.
		/// </summary>
		public PrinterID()
		{
			// This static call runs before any field is touched or any helper is built, so
			// anything it prepares is already in place when the reflection calls below run.
			MockSerializerStatus.LoginTests();
			// m_Parameter is given a new FactoryOrderException before any other work, so it is
			// never null once construction goes past this point.
			m_Parameter = new FactoryOrderException();
			// The C# runtime zero-initializes a new double array, so all four slots of
			// _ConfigurationFilter start at 0.0 until other code writes them.
			_ConfigurationFilter = new double[4];
			// The worker type is not fixed at compile time; it comes from
			// GetTubePressureDropClass(), and the next line instantiates it.
			Type type = GetTubePressureDropClass();
			// Activator.CreateInstance needs a type with an accessible parameterless constructor
			// and throws ArgumentNullException if the type is null. The explicit cast throws
			// InvalidCastException if the created object is not a ProxyIssuerConsumer, and either
			// failure aborts the constructor.
			worker = (ProxyIssuerConsumer)Activator.CreateInstance(type);
            // The second helper type is resolved the same way as the worker, through
            // GetCoilDesignClass(). The instance built from it is kept only in the local wr, not
            // in a field.
            Type val = GetCoilDesignClass();
            // The same reflection rules apply as for the worker. The object must cast to
            // DecoratorValue, or construction throws before any table entry is written.
            DecoratorValue wr = (DecoratorValue)Activator.CreateInstance(val);
            // _CallbackFilter and tokenizerFilter are set to 0.0 before wr touches the wrapper, so
            // they hold a known value during the calls that follow.
            _CallbackFilter = 0.0;
            tokenizerFilter = 0.0;
            // wr first receives the wrapper through CreateSharedValues and then through
            // PostInvocation. Both calls happen before any entry below is assigned, so the
            // explicit assignments that follow override whatever these calls stored under the same
            // keys.
            wr.CreateSharedValues(InstantiateWrapper());
            // This post-processing step is still followed by the Correlation cast, which requires
            // the entry under VI.Correlation to already hold a ConfigOrderException. If the entry
            // has any other type, the cast throws InvalidCastException, and a missing entry also
            // makes that next line fail.
            wr.PostInvocation(InstantiateWrapper());
            ((ConfigOrderException)InstantiateWrapper()[VI.Correlation]).ReflectToken().Add(VI.Unknown);
            // From here on, every assignment goes through a fresh InstantiateWrapper() call and
            // stores into whatever object that call returns. The entries only build up into one
            // table if each call yields the same object.
            InstantiateWrapper()[VI.Size] = new ConfigOrderException(VI.Specify, VI.Auto);
            // ConfigOrderException entries take a list of allowed VI choices. Here the analysis
            // method is limited to two of them, CounterFlowLmtd and SpecifyConstructionOnly.
            InstantiateWrapper()[VI.AnalysisMethod] = new ConfigOrderException(VI.CounterFlowLmtd, VI.SpecifyConstructionOnly);
            InstantiateWrapper()[VI.RefFlowPattern] = new ConfigOrderException(VI.Compute, VI.Annular);
            // DescriptorMappingSerializer holds an integer-style value, and the argument is its
            // starting value. CoilsPerBank starts at 1, while entries built with no argument, such
            // as TubesHigh and Rows, use the type's own default.
            InstantiateWrapper()[VI.CoilsPerBank] = new DescriptorMappingSerializer(1);
			// Application accepts seven choices, one more than any other list except Connections,
			// which has five, and the two thirteen-entry material lists further down.
			InstantiateWrapper()[VI.Application] = new ConfigOrderException(VI.HotWater, VI.ColdWater, VI.DirectExpansion, VI.Condenser, VI.HotGasReheat, VI.StandardSteam, VI.SteamDistributing);
			// PrinterInvocation is used for only two keys, FinAndTubeDesign here and
			// FluidPressureDropProfile later. The string value of FinAndTubeDesign is set only at
			// the very end of the constructor.
			InstantiateWrapper()[VI.FinAndTubeDesign] = new PrinterInvocation();
            InstantiateWrapper()[VI.TubesHigh] = new DescriptorMappingSerializer();
            // ParserAttrRole takes two UM units and an optional third argument. In this table that
            // third argument is either RulesTaskMock.ConnectTest() or a numeric literal.
            InstantiateWrapper()[VI.FinHeight] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            // No third argument is given here, unlike FinHeight just above, so FinLength uses
            // whatever ParserAttrRole does when that argument is omitted.
            InstantiateWrapper()[VI.FinLength] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.TubeWallThickness] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.AirFlow] = new ParserAttrRole(UM.CubicFeetPerMinute, UM.LitersPerSecond, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.MeasuredAt] = new ConfigOrderException(VI.Standard, VI.Actual);
            // Altitude is one of only two unit entries given a numeric literal as the third
            // argument; it gets 0.0, while FluidPressureDropLimit gets 20.0.
            InstantiateWrapper()[VI.Altitude] = new ParserAttrRole(UM.Feet, UM.Meters, 0.0);
            InstantiateWrapper()[VI.BarometricPressure] = new ParserAttrRole(UM.InchesMercury, UM.KiloPascals, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.FaceVelocity] = new ParserAttrRole(UM.FeetPerMinute, UM.MetersPerSecond, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.EnteringDryBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.EnteringWetBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            // Both unit arguments are UM.Percent. The same pattern of one unit given twice appears
            // for the other percent entries and the Centipoise viscosity entries.
            InstantiateWrapper()[VI.EnteringRelativeHumidity] = new ParserAttrRole(UM.Percent, UM.Percent, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.Rows] = new DescriptorMappingSerializer();
            // MaxDroppedTubesPercent starts at 10. Along with CoilsPerBank at 1 and InputStage at
            // 110, it is one of three integer entries given an explicit starting value.
            InstantiateWrapper()[VI.MaxDroppedTubesPercent] = new DescriptorMappingSerializer(10);
            InstantiateWrapper()[VI.NumberOfCircuits] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.PassesAfterTripod] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.FinThickness] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.Connections] = new ConfigOrderException(VI.SameEndOnly, VI.Any, VI.SameEnd, VI.OppositeEnd, VI.DualSupply);
            InstantiateWrapper()[VI.FinSpacingLimit] = new ParserAttrRole(UM.FinsPerInch, UM.FinsPerCentimeter, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.AirPressureDropLimit] = new ParserAttrRole(UM.InchesWater, UM.Pascals, RulesTaskMock.ConnectTest());
            // Fouling-factor and thermal-resistance entries all share the pair
            // EnglishFoulingFactor and SquareMetersKelvinPerWatt.
            InstantiateWrapper()[VI.AirFoulingFactor] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.ReturnBendEquivalentLength] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            // FinMaterial and TubeMaterial are built from the identical list of thirteen VI
            // choices. Only the selection set right after each one differs.
            InstantiateWrapper()[VI.FinMaterial] = new ConfigOrderException(VI.AluminumAlloy1100TemperO, VI.AluminumAlloy3003TemperO, VI.AluminumAlloy3003TemperH18, VI.CopperC11000, VI.CopperC12200, VI.RedBrass85and15PercentC23000, VI.Cupronickel90and10PercentC70600, VI.Cupronickel70and30PercentC71500, VI.AdmiraltyC44300C44400C44500, VI.SteelCarbonSae1020, VI.StainlessSteel304and304Land316and316L, VI.StainlessSteel410and420, VI.StainlessSteel347and321);
            // The selection must be set after the entry is created, because the assignment above
            // replaces the whole entry, and reversing the two lines would discard
            // AluminumAlloy1100TemperO as the chosen fin material.
            InstantiateWrapper()[VI.FinMaterial].AsId = VI.AluminumAlloy1100TemperO;
            InstantiateWrapper()[VI.FinSpacing] = new ParserAttrRole(UM.FinsPerInch, UM.FinsPerCentimeter);
            // Same thirteen-choice list as FinMaterial, built as a separate object, so changing
            // the selection of one entry does not touch the other.
            InstantiateWrapper()[VI.TubeMaterial] = new ConfigOrderException(VI.AluminumAlloy1100TemperO, VI.AluminumAlloy3003TemperO, VI.AluminumAlloy3003TemperH18, VI.CopperC11000, VI.CopperC12200, VI.RedBrass85and15PercentC23000, VI.Cupronickel90and10PercentC70600, VI.Cupronickel70and30PercentC71500, VI.AdmiraltyC44300C44400C44500, VI.SteelCarbonSae1020, VI.StainlessSteel304and304Land316and316L, VI.StainlessSteel410and420, VI.StainlessSteel347and321);
            // The default tube choice is CopperC11000, set on the newly stored entry for the same
            // reason as the fin default. It is the fourth item in the list.
            InstantiateWrapper()[VI.TubeMaterial].AsId = VI.CopperC11000;
            InstantiateWrapper()[VI.FluidFoulingFactor] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.FluidType] = new ConfigOrderException(VI.Water, VI.EthyleneGlycol, VI.PropyleneGlycol, VI.Other);
            // MockValueDispatcher entries take no arguments and no units. The table uses them for
            // plain numbers such as concentration, ratios, vapor qualities and dimensionless
            // factors.
            InstantiateWrapper()[VI.FluidConc] = new MockValueDispatcher();
            InstantiateWrapper()[VI.FluidViscosity] = new ParserAttrRole(UM.Centipoise, UM.Centipoise);
            InstantiateWrapper()[VI.FluidThermalConductivity] = new ParserAttrRole(UM.BtusPerHourFootFahrenheit, UM.WattsPerMeterKelvin);
            InstantiateWrapper()[VI.FluidSpecificHeat] = new ParserAttrRole(UM.BtusPerPoundFahrenheit, UM.KiloJoulesPerKilogramKelvin);
            InstantiateWrapper()[VI.FluidDensity] = new ParserAttrRole(UM.PoundsPerCubicFoot, UM.KiloGramsPerCubicMeter);
            InstantiateWrapper()[VI.FluidTubeWallViscosity] = new ParserAttrRole(UM.Centipoise, UM.Centipoise);
            InstantiateWrapper()[VI.EnteringFluidTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.FluidFlowRate] = new ParserAttrRole(UM.GallonsPerMinute, UM.LitersPerSecond);
            InstantiateWrapper()[VI.FluidDeltaTemp] = new ParserAttrRole(UM.FahrenheitRange, UM.CelsiusRange);
            // FluidPressureDropLimit is the second entry with a literal third argument, 20.0. Its
            // units are FeetWater and KiloPascals.
            InstantiateWrapper()[VI.FluidPressureDropLimit] = new ParserAttrRole(UM.FeetWater, UM.KiloPascals, 20.0);
            InstantiateWrapper()[VI.Override] = new MockValueDispatcher();
            // Refrigerant is a ten-entry choice list, and no default selection is set for it here,
            // unlike the two material lists.
            InstantiateWrapper()[VI.Refrigerant] = new ConfigOrderException(VI.R22, VI.R134a, VI.R245fa, VI.R404A, VI.R407C, VI.R410A, VI.R502, VI.R507, VI.R717Ammonia, VI.R744);
            InstantiateWrapper()[VI.SuctionTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.CondensingTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.VaporTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.LiquidTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.SteamPressure] = new ParserAttrRole(UM.PoundsPerSquareInchGauge, UM.KiloPascalsGauge, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.SteamTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.ReturnConnSize] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.SupplyConnSize] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.Superheat] = new ParserAttrRole(UM.FahrenheitRange, UM.CelsiusRange);
            InstantiateWrapper()[VI.Subcooling] = new ParserAttrRole(UM.FahrenheitRange, UM.CelsiusRange);
            InstantiateWrapper()[VI.SubcoolerCircuits] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.SubcoolerTubesInFace] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.SubcoolerNumberOfPasses] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut] = new DescriptorMappingSerializer();
            // The target entries for capacity and leaving air temperatures get ConnectTest() as
            // the third argument, like most of the earlier condition entries.
            InstantiateWrapper()[VI.TargetCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.TargetLeavingDryBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.TargetLeavingWetBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius, RulesTaskMock.ConnectTest());
            // From here to the end of the table, unit entries pass no third argument, with one
            // exception: BarometricPressureOut, which again uses ConnectTest().
            InstantiateWrapper()[VI.AirFlowOut] = new ParserAttrRole(UM.CubicFeetPerMinute, UM.LitersPerSecond);
            InstantiateWrapper()[VI.AirFlowStandard] = new ParserAttrRole(UM.CubicFeetPerMinute, UM.LitersPerSecond);
            InstantiateWrapper()[VI.FaceVelocityOut] = new ParserAttrRole(UM.FeetPerMinute, UM.MetersPerSecond);
            InstantiateWrapper()[VI.NumberOfCircuitsOut] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.NumberOfPasses] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.FinHeightOut] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.TubesHighOut] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.BarometricPressureOut] = new ParserAttrRole(UM.InchesMercury, UM.KiloPascals, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.CrossSectionAreaInsideTubes] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.FluidTubeWallViscosityOut] = new ParserAttrRole(UM.Centipoise, UM.Centipoise);
            InstantiateWrapper()[VI.FluidViscosityOut] = new ParserAttrRole(UM.Centipoise, UM.Centipoise);
            InstantiateWrapper()[VI.FluidThermalConductivityOut] = new ParserAttrRole(UM.BtusPerHourFootFahrenheit, UM.WattsPerMeterKelvin);
            InstantiateWrapper()[VI.FluidSpecificHeatOut] = new ParserAttrRole(UM.BtusPerPoundFahrenheit, UM.KiloJoulesPerKilogramKelvin);
            InstantiateWrapper()[VI.FluidDensityOut] = new ParserAttrRole(UM.PoundsPerCubicFoot, UM.KiloGramsPerCubicMeter);
            // Several keys come in pairs with an Out twin, such as EnteringWetBulb and
            // EnteringWetBulbOut. Each twin is a separate entry with its own object, built here
            // with the same units but without the third argument.
            InstantiateWrapper()[VI.LeavingDryBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.LeavingWetBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.EnteringWetBulbOut] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.EnteringRelativeHumidityOut] = new ParserAttrRole(UM.Percent, UM.Percent);
            InstantiateWrapper()[VI.LeavingRelativeHumidity] = new ParserAttrRole(UM.Percent, UM.Percent);
            InstantiateWrapper()[VI.TotalCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.SensibleCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.FaceArea] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.FluidVelocity] = new ParserAttrRole(UM.FeetPerSecond, UM.MetersPerSecond);
            InstantiateWrapper()[VI.HeaderVelocity] = new ParserAttrRole(UM.FeetPerSecond, UM.MetersPerSecond);
            InstantiateWrapper()[VI.LeavingFluidTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.LogMeanTempDiff] = new ParserAttrRole(UM.FahrenheitRange, UM.CelsiusRange);
            // Nine thermal-resistance entries are stored in a row here, all with the same unit
            // pair. TotalDryResistance and TubeWallThermalResistance are added later with that
            // pair too.
            InstantiateWrapper()[VI.AirsideWetSurfaceThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.DryVariableFinThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.WetVariableFinThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.FluidThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.RefThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.SteamThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.AirsideDrySurfaceThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.DryMetalThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.WetMetalThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            // ColburnJFactor and FrictionFactor are dimensionless, so they use MockValueDispatcher
            // rather than a unit pair.
            InstantiateWrapper()[VI.ColburnJFactor] = new MockValueDispatcher();
            InstantiateWrapper()[VI.FrictionFactor] = new MockValueDispatcher();
            InstantiateWrapper()[VI.SensibleHeatRatio] = new MockValueDispatcher();
            // LoopCount is built with no starting value, like the other argument-free integer
            // entries.
            InstantiateWrapper()[VI.LoopCount] = new DescriptorMappingSerializer();
            InstantiateWrapper()[VI.FluidReynoldsNumber] = new MockValueDispatcher();
            InstantiateWrapper()[VI.FluidPrandtlNumber] = new MockValueDispatcher();
            InstantiateWrapper()[VI.FluidFlowRateOut] = new ParserAttrRole(UM.GallonsPerMinute, UM.LitersPerSecond);
            InstantiateWrapper()[VI.SupplyConnSizeOut] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.ReturnConnSizeOut] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.AirMassFlowRate] = new ParserAttrRole(UM.PoundsPerHour, UM.KiloGramsPerSecond);
            InstantiateWrapper()[VI.AirsideCondensate] = new ParserAttrRole(UM.PoundsPerHour, UM.KiloGramsPerHour);
            InstantiateWrapper()[VI.BoundaryDryBulb] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.WetOuterSurfaceArea] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.CoilCharacteristic] = new ParserAttrRole(UM.PoundsFahrenheitPerBtu, UM.KiloGramsKelvinPerKiloJoule);
            InstantiateWrapper()[VI.TotalDryCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.EnteringAirEnthalpy] = new ParserAttrRole(UM.BtusPerPound, UM.KiloJoulesPerKiloGram);
            InstantiateWrapper()[VI.EnteringAirDewPoint] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.BoundaryEnthalpy] = new ParserAttrRole(UM.BtusPerPound, UM.KiloJoulesPerKiloGram);
            InstantiateWrapper()[VI.BoundaryFinSurfaceEnthalpy] = new ParserAttrRole(UM.BtusPerPound, UM.KiloJoulesPerKiloGram);
            InstantiateWrapper()[VI.BoundaryFinSurfaceTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.LeavingFinSurfaceEnthalpy] = new ParserAttrRole(UM.BtusPerPound, UM.KiloJoulesPerKiloGram);
            InstantiateWrapper()[VI.LeavingFinSurfaceTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.BoundaryFluidTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.InnerSurfaceArea] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.InternalHeatTransferCoefficient] = new ParserAttrRole(UM.BtusPerHourSquareFootFahrenheit, UM.WattsPerSquareMeterKelvin);
            InstantiateWrapper()[VI.LeavingAirEnthalpy] = new ParserAttrRole(UM.BtusPerPound, UM.KiloJoulesPerKiloGram);
            InstantiateWrapper()[VI.MaximumCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.GuessedCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.FluidMeanTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.FluidPressureDrop] = new ParserAttrRole(UM.FeetWater, UM.KiloPascals);
            InstantiateWrapper()[VI.HeaderPressureDrop] = new ParserAttrRole(UM.FeetWater, UM.KiloPascals);
            // This is the second PrinterInvocation entry, a separate instance from the one stored
            // under FinAndTubeDesign.
            InstantiateWrapper()[VI.FluidPressureDropProfile] = new PrinterInvocation();
            InstantiateWrapper()[VI.OuterSurfaceArea] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.PrimaryOuterSurfaceArea] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.SecondaryOuterSurfaceArea] = new ParserAttrRole(UM.SquareFeet, UM.SquareMeters);
            InstantiateWrapper()[VI.SurfaceAreaRatio] = new MockValueDispatcher();
            InstantiateWrapper()[VI.WetToTotalAreaRatio] = new MockValueDispatcher();
            InstantiateWrapper()[VI.TotalDryResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.TubeWallThermalResistance] = new ParserAttrRole(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt);
            InstantiateWrapper()[VI.TotalWetCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.SteamLoading] = new ParserAttrRole(UM.PoundsPerHour, UM.KiloGramsPerHour);
            InstantiateWrapper()[VI.SteamTempOut] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.SteamPressureOut] = new ParserAttrRole(UM.PoundsPerSquareInchGauge, UM.KiloPascalsGauge);
            InstantiateWrapper()[VI.SteamPressureDrop] = new ParserAttrRole(UM.PoundsPerSquareInch, UM.KiloPascals);
            InstantiateWrapper()[VI.AirPressureDrop] = new ParserAttrRole(UM.InchesWater, UM.Pascals);
            InstantiateWrapper()[VI.RefPressureDrop] = new ParserAttrRole(UM.PoundsPerSquareInch, UM.KiloPascals);
            // Each of the five friction pressure-drop rate entries uses the per-length pair
            // PoundsPerSquareInchPerFoot and KiloPascalsPerMeter.
            InstantiateWrapper()[VI.CondensingFrictionPdRate] = new ParserAttrRole(UM.PoundsPerSquareInchPerFoot, UM.KiloPascalsPerMeter);
            InstantiateWrapper()[VI.SuperheatingFrictionPdRate] = new ParserAttrRole(UM.PoundsPerSquareInchPerFoot, UM.KiloPascalsPerMeter);
            InstantiateWrapper()[VI.EvaporatingFrictionPdRate] = new ParserAttrRole(UM.PoundsPerSquareInchPerFoot, UM.KiloPascalsPerMeter);
            InstantiateWrapper()[VI.DesuperheatingFrictionPdRate] = new ParserAttrRole(UM.PoundsPerSquareInchPerFoot, UM.KiloPascalsPerMeter);
            InstantiateWrapper()[VI.SubcoolingFrictionPdRate] = new ParserAttrRole(UM.PoundsPerSquareInchPerFoot, UM.KiloPascalsPerMeter);
            InstantiateWrapper()[VI.RefVelocity] = new ParserAttrRole(UM.FeetPerSecond, UM.MetersPerSecond);
            InstantiateWrapper()[VI.RefMassFlow] = new ParserAttrRole(UM.PoundsPerHour, UM.KiloGramsPerHour);
            InstantiateWrapper()[VI.RefMassFlux] = new ParserAttrRole(UM.PoundsPerSecondSquareFoot, UM.KiloGramsPerSecondSquareMeter);
            InstantiateWrapper()[VI.DesuperheatCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.SubcoolerCapacity] = new ParserAttrRole(UM.BtusPerHour, UM.Watts);
            InstantiateWrapper()[VI.SubcoolerLeavingTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.SubcoolingOut] = new ParserAttrRole(UM.FahrenheitRange, UM.CelsiusRange);
            InstantiateWrapper()[VI.SubcoolerPressureDrop] = new ParserAttrRole(UM.PoundsPerSquareInch, UM.KiloPascals);
            // Entering and leaving vapor quality are plain values with no units, stored as
            // MockValueDispatcher like the other ratios.
            InstantiateWrapper()[VI.EnteringRefVaporQuality] = new MockValueDispatcher();
            InstantiateWrapper()[VI.LeavingRefVaporQuality] = new MockValueDispatcher();
            InstantiateWrapper()[VI.MeanTubeWallTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.MinFinSurfaceTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.MinTubeWallTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.FluidFreezingTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.DryMass] = new ParserAttrRole(UM.Pounds, UM.KiloGrams);
            InstantiateWrapper()[VI.OperatingMass] = new ParserAttrRole(UM.Pounds, UM.KiloGrams);
            InstantiateWrapper()[VI.CoilInternalVolume] = new ParserAttrRole(UM.CubicFeet, UM.Liters);
            // Compare is one more argument-free plain value, and it is the last
            // MockValueDispatcher in the table.
            InstantiateWrapper()[VI.Compare] = new MockValueDispatcher();
            // IsDry is the only key stored as a RegistryTokenConfig; every other key uses one of
            // the value types seen above.
            InstantiateWrapper()[VI.IsDry] = new RegistryTokenConfig();
            // InputStage starts at 110, the largest of the three explicit integer starting values
            // in the table.
            InstantiateWrapper()[VI.InputStage] = new DescriptorMappingSerializer(110);
            // CallWatcher receives wr only after every entry and both default material selections
            // are stored. If it reads the wrapper, it therefore sees the completed table, and
            // calling it earlier would expose a partly built one.
            CallWatcher(wr);
            // This runs after CallWatcher, so whatever string FinAndTubeDesign holds at that point
            // is replaced by the value from InvokeGlobal(3040). This makes it the final value once
            // the constructor returns.
            InstantiateWrapper()[VI.FinAndTubeDesign].AsString = ImporterMessageConfig.InvokeGlobal(3040);
		}
	}
}
