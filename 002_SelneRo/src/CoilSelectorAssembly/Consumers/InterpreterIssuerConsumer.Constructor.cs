/*
 * Sets up a new coil product item by filling the value map returned by InstantiateWrapper with
 * entries of four kinds. Choice entries are ConfigOrderException objects holding an ordered list
 * of VI options. Numeric entries are ParserAttrRole objects that pair an imperial unit with a
 * metric unit. Text entries are PrinterInvocation objects, and group entries are
 * ListenerTokenConfig objects that gather several keys under one. After that it edits the option
 * lists of entries that this constructor does not create, calls ManageValue, and then assigns
 * default values. The order matters: each list is built before its AsId default is set, and the
 * defaults at the end are written after ManageValue has run.
 */
using System;
using SelneRo;
using SelneRo.Identifiers;
using SelneRo.Candidates;
using SelneRo.Roles;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Select.General;
using SelneRo.States;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;
using CoilSelectorAssembly.Exceptions;

namespace CoilSelectorAssembly.Consumers
{
    /// <summary>
    /// Represents the basic definition of a coil configuration.
    /// </summary>
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        #region Constructor and Initializer
        public InterpreterIssuerConsumer()
        {
            // Runs before any field or map entry is assigned, so anything it prepares is already
            // in place when the first InstantiateWrapper call is made below.
            MockSerializerStatus.LoginTests();
            m_InterpreterMapping = KnownColors.CoilsAndCoolingPower;
            // Holds exactly two entries, and its length feeds the product computed into
            // _RecordMapping further down.
            _ServerMapping = new int[] { 8, 12 };
            // Only connectionMapping gets a GetterMapping; each of the other mapping fields below
            // gets its own new StatusAttrRole instance.
            connectionMapping = new GetterMapping();
            parameterMapping = new StatusAttrRole();
            _RoleMapping = new StatusAttrRole();
            _ConfigurationMapping = new StatusAttrRole();
            m_WorkerMapping = new StatusAttrRole();
            _MessageMapping = new StatusAttrRole();
            m_ReponseMapping = new StatusAttrRole();
            _UtilsMapping = new StatusAttrRole();
            parserMapping = new StatusAttrRole();
            statusMapping = new StatusAttrRole();
            iteratorMapping = new StatusAttrRole();
            m_CodeMapping = new StatusAttrRole();
            // The flag is set to true before VisitReg is called, so this block runs only while the
            // flag reads false. Any later construction that sees the same field set skips the
            // registration.
            if (!m_CallbackMapping)
            {
                m_CallbackMapping = true;
                // The five strings are fetched through ImporterMessageConfig.InvokeGlobal by
                // numeric id and passed as one array in the order listed.
                ProducerIssuerRule.VisitReg(new string[] { ImporterMessageConfig.InvokeGlobal(22418),
                    ImporterMessageConfig.InvokeGlobal(22942), ImporterMessageConfig.InvokeGlobal(23048),
                    ImporterMessageConfig.InvokeGlobal(23172), ImporterMessageConfig.InvokeGlobal(23236) });
            }
            // Multiplies the two-element server array's length by the count returned from
            // ValueValue.ResetTest(). For example, a three-element result gives 2 * 3 = 6.
            _RecordMapping = _ServerMapping.Length * ValueValue.ResetTest().Length;
            // Stores the number of members declared in SecurityContextDisableFlow, not any value
            // of the enum.
            dicMapping = Enum.GetValues(typeof(SecurityContextDisableFlow)).Length;
            // This matches Rating, the first entry of the CalcType list below.
            listenerMapping = VI.Rating;

            // Capacities are shown in MBH (imperial) and kW (metric)
            foreach (VI capacity in new VI[] { VI.TargetCapacity, VI.TotalCapacity, VI.SensibleCapacity, VI.SubcoolerCapacity, VI.DesuperheatCapacity })
            {
                ((ParserAttrRole)InstantiateWrapper()[capacity]).LoginPage()[Measure.System.EnglishIp] = UM.ThousandBtusPerHour;
                ((ParserAttrRole)InstantiateWrapper()[capacity]).LoginPage()[Measure.System.MetricSi] = UM.KiloWatts;
            }

            // Each ConfigOrderException here receives its options as an ordered array, and later
            // code addresses options by position. Reordering an array therefore shifts what index
            // 0 means.
            InstantiateWrapper()[VI.CalcType] = new ConfigOrderException(new VI[] { VI.Rating, VI.Selection });
            InstantiateWrapper()[VI.CoilType] = new ConfigOrderException(new VI[] { VI.FiveSixteenths, VI.ThreeEighths, VI.OneHalf, VI.FiveEighths, VI.OneInch });
            // Sets the default after the list exists; FiveEighths is the fourth of the five
            // CoilType options.
            InstantiateWrapper()[VI.CoilType].AsId = VI.FiveEighths;
            InstantiateWrapper()[VI.FinType] = new ConfigOrderException(new VI[] { VI.SineWave, VI.Corrugated, VI.Lanced, VI.Flat });
            InstantiateWrapper()[VI.AutoSelectSubcooler] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            // The first unit argument is the imperial one and the second the metric one, matching
            // the EnglishIp/MetricSi pairing set for capacities above.
            InstantiateWrapper()[VI.LeavingDryBulbOut] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.LeavingWetBulbOut] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            foreach (VI load in new VI[] { VI.TotalLoad, VI.SensibleLoad, VI.ReheatCapacity })
            {
                // These load entries take a third argument from RulesTaskMock.ConnectTest(),
                // unlike the plain two-unit entries such as LeavingDryBulbOut.
                InstantiateWrapper()[load] = new ParserAttrRole(UM.ThousandBtusPerHour, UM.KiloWatts, RulesTaskMock.ConnectTest());
            }
            InstantiateWrapper()[VI.Header] = new ConfigOrderException(new VI[] { VI.Standard, VI.None, VI.Collection });
            InstantiateWrapper()[VI.ConnectionType] = new ConfigOrderException(new VI[] { VI.Mpt, VI.Fpt, VI.Sweat, VI.Victaulic });
            InstantiateWrapper()[VI.ConnectionHand] = new ConfigOrderException(new VI[] { VI.ToBeDetermined, VI.Left, VI.Right, VI.Universal });
            InstantiateWrapper()[VI.Style] = new ConfigOrderException(new VI[] { VI.Custom, VI.Thermicoil, VI.Booster });
            InstantiateWrapper()[VI.FinThicknessOut] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.DistLeadDiameter] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.DistTubeLength] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.RequirePerformanceData] = new ConfigOrderException(new VI[] { VI.Yes, VI.No });
            InstantiateWrapper()[VI.FluidDeltaTempOut] = new ParserAttrRole(UM.FahrenheitRange, UM.CelsiusRange);
            InstantiateWrapper()[VI.MinAutoConnSize] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            InstantiateWrapper()[VI.ConnectionsOut] = new ConfigOrderException(new VI[] { VI.SameEnd, VI.OppositeEnd, VI.DualSupply });
            // The Split options come from PredicateRepository.ExcludeAdvisor() rather than a
            // literal VI array like the other choice entries.
            InstantiateWrapper()[VI.Split] = new ConfigOrderException(PredicateRepository.ExcludeAdvisor());
            // Unlike the empty text entries further down, SplitRatio is constructed with a string
            // fetched by id through InvokeGlobal.
            InstantiateWrapper()[VI.SplitRatio] = new PrinterInvocation(ImporterMessageConfig.InvokeGlobal(23288));
            // The same unit is given for both the imperial and the metric position, as it is for
            // CircuitLoad below.
            InstantiateWrapper()[VI.RefPressureDropPerDeltaTemp] = new ParserAttrRole(UM.PoundsPerSquareInchPerFahrenheit, UM.PoundsPerSquareInchPerFahrenheit);
            InstantiateWrapper()[VI.EnteringSaturatedRefrigerantTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            InstantiateWrapper()[VI.CircuitLoad] = new ParserAttrRole(UM.TonsCooling, UM.TonsCooling);
            InstantiateWrapper()[VI.BestModel] = new RegistryTokenConfig(false);
            InstantiateWrapper()[VI.LeavingRefTemp] = new ParserAttrRole(UM.Fahrenheit, UM.Celsius);
            // Group entries take an empty string and a list of member keys. The leaving-air and
            // load groups point at keys created earlier in this constructor, so those entries
            // exist before the groups name them.
            InstantiateWrapper()[VI.EnteringAirTemp] = new ListenerTokenConfig("", new VI[] { VI.EnteringDryBulb, VI.EnteringWetBulb });
            InstantiateWrapper()[VI.LeavingAirTemp] = new ListenerTokenConfig("", new VI[] { VI.LeavingDryBulbOut, VI.LeavingWetBulbOut });
            InstantiateWrapper()[VI.Capacity] = new ListenerTokenConfig("", new VI[] { VI.TotalCapacity, VI.SensibleCapacity });
            InstantiateWrapper()[VI.Load] = new ListenerTokenConfig("", new VI[] { VI.TotalLoad, VI.SensibleLoad });
            // VI.Standard also appears in the Header list and the CabinetConstructionStyle list; a
            // single VI value can be an option in several unrelated lists.
            InstantiateWrapper()[VI.Casing] = new ConfigOrderException(new VI[] { VI.Standard, VI.StandardBooster, VI.Pitched, VI.SlipAndDrive, VI.EndPlatesOnly, VI.InvertedSpFlanges, VI.InvertedSupplyEndFlange });
            InstantiateWrapper()[VI.Coil] = new ConfigOrderException(new VI[] { VI.IndividualCoil, VI.SupplyCoil, VI.ExhaustCoil });
            InstantiateWrapper()[VI.ConnectionMaterial] = new ConfigOrderException(new VI[] { VI.Copper, VI.Steel, VI.Brass });
            InstantiateWrapper()[VI.Turbulators] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            InstantiateWrapper()[VI.AllowTripodCircuiting] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            InstantiateWrapper()[VI.ConnectionBase] = new ConfigOrderException(new VI[] { VI.SaddleStub, VI.Scalloped });
            InstantiateWrapper()[VI.CasingMaterial] = new ConfigOrderException(new VI[] { VI.SixteenGaGalvSteelStd, VI.FourteenGaGalvSteel, VI.SixteenGaStainlessSteel, VI.PointZeroSixThickCopper, VI.PointZeroNineThickCopper });
            InstantiateWrapper()[VI.CabinetMaterial] = new ConfigOrderException(new VI[] { VI.GalvanizedSteel, VI.StainlessSteel });
            InstantiateWrapper()[VI.CabinetConstructionStyle] = new ConfigOrderException(new VI[] { VI.Standard, VI.DoubleWall });
            InstantiateWrapper()[VI.PaintedAndCaulked] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            InstantiateWrapper()[VI.ShipLooseDrainPan] = new ConfigOrderException(new VI[] { VI.None, VI.EighteenGaGalvSteel, VI.SixteenGaGalvSteel, VI.EighteenGaStainlessSteel, VI.SixteenGaStainlessSteel });
            InstantiateWrapper()[VI.ShipLooseDrainPanDrainLocation] = new ConfigOrderException(new VI[] { VI.Bottom, VI.End });
            InstantiateWrapper()[VI.IntermediateDrainPan] = new ConfigOrderException(new VI[] { VI.None, VI.EighteenGaGalvSteel, VI.EighteenGaStainlessSteel });
            InstantiateWrapper()[VI.Coating] = new ConfigOrderException(new VI[] { VI.None, VI.BakedPhenolic, VI.EpoxyCoat });
            InstantiateWrapper()[VI.IntertwineStyle] = new ConfigOrderException(new VI[] { VI.Normal, VI.Dehumidifying });
            InstantiateWrapper()[VI.SplitSpecification] = new PrinterInvocation();
            InstantiateWrapper()[VI.Distributor] = new PrinterInvocation();
            InstantiateWrapper()[VI.RightAngleConnections] = new ConfigOrderException(new VI[] { VI.None, VI.Front, VI.Back });
            InstantiateWrapper()[VI.DistributorOrientation] = new ConfigOrderException(new VI[] { VI.Up, VI.Down, VI.Out });
            InstantiateWrapper()[VI.DistributorExtension] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            InstantiateWrapper()[VI.NitrogenCharge] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            InstantiateWrapper()[VI.Weight] = new ParserAttrRole(UM.Pounds, UM.KiloGrams);
            InstantiateWrapper()[VI.ApproxOperatingWeight] = new ParserAttrRole(UM.Pounds, UM.KiloGrams);

            // Dimension inputs
            foreach (VI dimension in new VI[] { VI.Ep1, VI.Ep2, VI.R, VI.R1, VI.R2, VI.R3, VI.R4, VI.S, VI.S1, VI.S2, VI.S3, VI.S4,
                VI.Sp1, VI.Sp2, VI.Cd, VI.Max, VI.DPL, VI.DPD, VI.DPH, VI.DPF, VI.DE, VI.DS, VI.DD })
            {
                // Input dimensions receive the third ConnectTest() argument, while their Out
                // counterparts in the next loop are created with units only.
                InstantiateWrapper()[dimension] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            }
            foreach (VI dimension in new VI[] { VI.DPLOut, VI.DPDOut, VI.DPHOut, VI.DPFOut, VI.DEOut, VI.DSOut, VI.DDOut })
            {
                InstantiateWrapper()[dimension] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            }
            InstantiateWrapper()[VI.DrainPanExtension] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.IntermediateDrainPanOverhang] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            // AdapterLength passes the literal 0d in the position where neighbouring entries pass
            // RulesTaskMock.ConnectTest().
            InstantiateWrapper()[VI.AdapterLength] = new ParserAttrRole(UM.Inches, UM.MilliMeters, 0d);
            InstantiateWrapper()[VI.DuctFlangeLength] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            InstantiateWrapper()[VI.OverrideAdapterOffsets] = new ConfigOrderException(new VI[] { VI.No, VI.Yes });
            foreach (VI offset in new VI[] { VI.SupplyAdapterOffset1, VI.ReturnAdapterOffset1, VI.ReturnAdapterOffset2 })
            {
                InstantiateWrapper()[offset] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            }
            InstantiateWrapper()[VI.CustomizeDimensions] = new ConfigOrderException(new VI[] { VI.Yes, VI.No });
            // Overrides the default after creation, so the default is No even though Yes is listed
            // first.
            InstantiateWrapper()[VI.CustomizeDimensions].AsId = VI.No;
            InstantiateWrapper()[VI.L] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            foreach (VI dimension in new VI[] { VI.AdapterLengthOut, VI.CdOut, VI.Ch, VI.Cl, VI.Fh, VI.Fl, VI.Oal, VI.OAD })
            {
                InstantiateWrapper()[dimension] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            }
            foreach (VI dimension in new VI[] { VI.C, VI.C1, VI.C2 })
            {
                InstantiateWrapper()[dimension] = new ParserAttrRole(UM.Inches, UM.MilliMeters, RulesTaskMock.ConnectTest());
            }
            foreach (VI dimension in new VI[] { VI.COut, VI.C1Out, VI.C2Out, VI.E, VI.F, VI.EAlt, VI.FAlt, VI.F1, VI.F2, VI.F1Out, VI.F2Out,
                VI.LOut, VI.MaxOut, VI.ROut, VI.R1Out, VI.R2Out, VI.R3Out, VI.R4Out, VI.SOut, VI.S1Out, VI.S2Out, VI.S3Out, VI.S4Out,
                VI.Ep1Out, VI.Ep2Out, VI.Sp1Out, VI.Sp2Out, VI.DrainPanExtensionOut, VI.IntermediateDrainPanOverhangOut,
                VI.DuctFlangeLengthOut, VI.HeaderDiameter })
            {
                // Every entry in this list is a two-unit ParserAttrRole with no third argument,
                // the same form used for the earlier Out dimensions.
                InstantiateWrapper()[dimension] = new ParserAttrRole(UM.Inches, UM.MilliMeters);
            }
            // SpecialInstructions, VentDrainTypeSpecial and VentDrainLocationSpecial are empty
            // text entries. Each one sits beside a choice list that includes a Special option.
            InstantiateWrapper()[VI.SpecialInstructions] = new PrinterInvocation();
            InstantiateWrapper()[VI.VentDrainDiameter] = new ConfigOrderException(new VI[] { VI.OneHalfInch, VI.OneFourthInch });
            InstantiateWrapper()[VI.VentDrainType] = new ConfigOrderException(new VI[] { VI.Fpt, VI.Special, VI.None });
            InstantiateWrapper()[VI.VentDrainTypeSpecial] = new PrinterInvocation();
            InstantiateWrapper()[VI.VentDrainLocation] = new ConfigOrderException(new VI[] { VI.Face, VI.EndCap, VI.HeaderSides, VI.ConnSides, VI.ConnFarTopAndBottom, VI.ConnNearTopAndBottom, VI.Special });
            InstantiateWrapper()[VI.VentDrainLocationSpecial] = new PrinterInvocation();

            // Adjust the inherited option lists
            HelperTokenConfig options = ((ConfigOrderException)InstantiateWrapper()[VI.Size]).ReflectToken();
            // Size, FinMaterial, TubeMaterial, Application and Refrigerant are not created in this
            // constructor; they are read from the map and cast to ConfigOrderException. This
            // branch runs only when the existing Size list does not start with Auto, and in that
            // case the default is also set to Auto.
            if (options[0] != VI.Auto)
            {
                options.WriteTest(0, 1);
                InstantiateWrapper()[VI.Size].AsId = VI.Auto;
            }
            options = ((ConfigOrderException)InstantiateWrapper()[VI.FinMaterial]).ReflectToken();
            // Edits positions 0 and 1 of the fin material list, and the defaults set at the end of
            // the constructor then choose Aluminum and Copper from it.
            options.FlushTest(0, VI.Aluminum);
            options.FlushTest(1, VI.Copper);
            options = ((ConfigOrderException)InstantiateWrapper()[VI.TubeMaterial]).ReflectToken();
            options.FlushTest(0, VI.Copper);
            options = ((ConfigOrderException)InstantiateWrapper()[VI.Application]).ReflectToken();
            // Each index is computed at the moment its call is made. The second call looks up
            // ChilledWater after the first call has written it, and the third call uses a position
            // two past that lookup, so swapping these lines changes which slots are affected.
            options.FlushTest(options.IndexOf(VI.ColdWater), VI.ChilledWater);
            options.FlushTest(options.IndexOf(VI.ChilledWater), VI.HotWaterBooster);
            options.FlushTest(2 + options.IndexOf(VI.ChilledWater), VI.Desaturation);
            options = ((ConfigOrderException)InstantiateWrapper()[VI.Refrigerant]).ReflectToken();
            // Removes four refrigerants from the existing list. The default chosen later, R410A,
            // is not one of them.
            options.Remove(VI.R507);
            options.Remove(VI.R245fa);
            options.Remove(VI.R717Ammonia);
            options.Remove(VI.R744);
            // Chooses Right even though the ConnectionHand list built earlier starts with
            // ToBeDetermined.
            InstantiateWrapper()[VI.ConnectionHand].AsId = VI.Right;
            // Called after every option list is final and before the defaults below, so those
            // default assignments are made after whatever ManageValue does.
            ManageValue();

            // Default values
            InstantiateWrapper()[VI.FinMaterial].AsId = VI.Aluminum;
            // Copper is the value written into slot 0 of the TubeMaterial list above.
            InstantiateWrapper()[VI.TubeMaterial].AsId = VI.Copper;
            // The value is set first and PatchPage(true) is called afterwards on the same
            // FinSpacing entry.
            InstantiateWrapper()[VI.FinSpacing].AsDouble = 10d;
            ((ParserAttrRole)InstantiateWrapper()[VI.FinSpacing]).PatchPage(true);
            // The remaining numeric defaults are plain numbers with no unit attached in this code.
            InstantiateWrapper()[VI.FinThickness].AsDouble = 0.006;
            InstantiateWrapper()[VI.FluidConc].AsDouble = 100d;
            InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble = 20d;
            InstantiateWrapper()[VI.SteamPressure].AsDouble = 5d;
            InstantiateWrapper()[VI.SuctionTemp].AsDouble = 45d;
            // R410A is selected after the four removals above, so the default does not depend on
            // any of the dropped refrigerants.
            InstantiateWrapper()[VI.Refrigerant].AsId = VI.R410A;
            InstantiateWrapper()[VI.LiquidTemp].AsDouble = 100d;
            InstantiateWrapper()[VI.Superheat].AsDouble = 10d;
            // Subcooling starts at 0d, while Superheat above starts at 10d.
            InstantiateWrapper()[VI.Subcooling].AsDouble = 0d;
            InstantiateWrapper()[VI.VaporTemp].AsDouble = 125d;
            // CondensingTemp and VaporTemp both start at the same value, 125d.
            InstantiateWrapper()[VI.CondensingTemp].AsDouble = 125d;
        }
        #endregion
    }
}
