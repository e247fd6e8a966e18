/*
 * Declares one part of a COM-visible product item that implements IProductItem, together with the
 * fixed tables it works from. The COM attributes expose no generated class interface, so COM
 * clients reach the object through IProductItem, its default interface, under a fixed GUID. Every
 * static double table holds seven entries, the same length as _BridgeMapping, and the VI arrays
 * group value identifiers into fixed sets. The two explicit IProductItem methods pass COM-facing
 * calls on to same-named methods of the class, converting the argument or wrapping the result list
 * in a ManagerIssuerRule.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Rules;

using SelneRo.Select.ProductItems;
using SelneRo.Dispatcher;
using SelneRo.Listeners;
using SelneRo.Identifiers;
using SelneRo.Select;
using SelneRo.Select.Values;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Consumers
{
    [Guid("B33BE86A-DD34-4E22-AEB6-A528E34E252D")]
    [InterceptorTest("Coil")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [StrategyValueDispatcher(2)]
    [ComDefaultInterface(typeof(IProductItem))]
    [VisitorInvocation("PEFTN_COIL")]
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        private KnownColors m_InterpreterMapping;
        /// <summary>
        /// initializerMapping and _ProxyMapping hold the same seven values but are separate arrays,
        /// so editing an element of one leaves the other unchanged.
        /// </summary>
        static int[] initializerMapping = new int[] { 1, 2, 4, 6, 8, 10, 12 };
        static int[] _ProxyMapping = new int[] { 1, 2, 4, 6, 8, 10, 12 };

        /// <summary>
        /// Smallest casing depth Cd of a slip-and-drive casing in inches, indexed by Rows - 1 for 1
        /// to 7 rows: the default casing depth for that row count plus one.
        /// </summary>
        static double[] _BridgeMapping = new double[] { 6.0F, 6.0F, 7.0F, 8.5F, 9.5F, 11.0F, 13.5F };

        /// <summary>
        /// Each entry equals the importerMapping entry at the same position times 25.4, e.g. 1.5 ×
        /// 25.4 = 38.1, so editing one table without the other breaks that ratio.
        /// </summary>
        static double[] m_PoolMapping = new double[] {12.7F,19.05F,25.4F,38.1F,50.8F,63.5F,76.2F};
        /// <summary>
        /// As in every double table here, values never decrease from one index to the next.
        /// </summary>
        static double[] importerMapping = new double[] {0.5F,0.75F,1.0F,1.5F,2.0F,2.5F,3.0F};
        /// <summary>
        /// Holds the same values as m_BroadcasterMapping. The same is true of m_FactoryMapping and
        /// configMapping, and of m_StateMapping and descriptorMapping, yet each pair is two
        /// independent arrays.
        /// </summary>
        static double[] _ClientMapping = new double[] {4.0F,8.0F,14.0F,30.0F,50.0F,80.0F,120.0F};
        static double[] m_RuleMapping = new double[] {6.0F,12.0F,20.0F,44.0F,75.0F,120.0F,170.0F};
        static double[] serviceMapping = new double[] {75.0F,130.0F,200.0F,500.0F,800.0F,1150.0F,1800.0F};
        static double[] m_SetterMapping = new double[] {200.0F,400.0F,800.0F,1800.0F,3000.0F,4500.0F,7000.0F};
        static double[] m_BroadcasterMapping = new double[] {4.0F,8.0F,14.0F,30.0F,50.0F,80.0F,120.0F};
        static double[] m_FactoryMapping = new double[] {1.0F,2.0F,4.5F,12.0F,25.0F,45.0F,70.0F};
        static double[] configMapping = new double[] {1.0F,2.0F,4.5F,12.0F,25.0F,45.0F,70.0F};
        static double[] m_StateMapping = new double[] {1.0F,3.0F,6.0F,16.0F,33.0F,58.0F,92.0F};
        static double[] descriptorMapping = new double[] {1.0F,3.0F,6.0F,16.0F,33.0F,58.0F,92.0F};
        static double[] comparatorMapping = new double[] {2.0F,5.0F,10.0F,28.0F,58.0F,100.0F,160.0F};
        static double[] methodMapping = new double[] {1.5F,3.5F,7.0F,16.66F,38.0F,66.0F,105.0F};

        /// <summary>
        /// Every identifier here also appears in _StructMapping or in authenticationMapping: Coil,
        /// Size, Quantity, Application, InputStage, RequirePerformanceData and CustomizeDimensions
        /// in the first, the fluid, MeasuredAt and Altitude entries in the second.
        /// </summary>
        static SelneRo.Select.Values.VI[] _ErrorMapping = new SelneRo.Select.Values.VI[] { VI.Coil, VI.Size, VI.FluidDeltaTemp, VI.Quantity, VI.Application, VI.InputStage, VI.RequirePerformanceData, VI.MeasuredAt, VI.Altitude, VI.FluidType, VI.FluidConc, VI.FluidFlowRate, VI.FluidFoulingFactor, VI.CustomizeDimensions };
        /// <summary>
        /// LeavingDryBulb and LeavingWetBulb also appear in authenticationMapping, while that array
        /// holds only FaceVelocity and SteamTemp, not their Out forms.
        /// </summary>
        static SelneRo.Select.Values.VI[] _EventMapping = new SelneRo.Select.Values.VI[] { VI.FaceVelocityOut, VI.LeavingDryBulb, VI.LeavingWetBulb, VI.SteamTempOut };
        /// <summary>
        /// Many identifiers come in pairs with an Out counterpart, such as Ep1 and Ep1Out or DPL
        /// and DPLOut, so adding one member of a pair usually means placing the other too.
        /// </summary>
        static SelneRo.Select.Values.VI[] _StructMapping = new SelneRo.Select.Values.VI[] { VI.Items, VI.Model, VI.Quantity, VI.Tag, VI.Comment, VI.Multiplier, VI.Notes, VI.RatingNotes, VI.Style, VI.Application, VI.FinHeight, VI.FinLength, VI.FinThickness, VI.TubeWallThickness, VI.TubeInterior, VI.RequirePerformanceData, VI.SpecialInstructions, VI.CabinetMaterial, VI.DuctFlangeLength, VI.DrainPanExtension, VI.CabinetConstructionStyle, VI.PaintedAndCaulked, VI.Casing, VI.Turbulators, VI.Split, VI.SplitRatio, VI.IntertwineStyle, VI.VentDrainType, VI.VentDrainDiameter, VI.VentDrainLocation, VI.VentDrainTypeSpecial, VI.VentDrainLocationSpecial, VI.ReturnConnSize, VI.Size, VI.ConnectionHand, VI.CoilsPerBank, VI.Connections, VI.RightAngleConnections, VI.CustomizeDimensions, VI.Cd, VI.Ep1, VI.Ep2, VI.S1, VI.S2, VI.S3, VI.S4, VI.S, VI.R1, VI.R2, VI.R3, VI.R4, VI.R, VI.L, VI.Max, VI.Sp1, VI.Sp2, VI.AdapterLength, VI.C1, VI.C2, VI.C, VI.OverrideAdapterOffsets, VI.ReturnAdapterOffset1, VI.SupplyAdapterOffset1, VI.ReturnAdapterOffset2, VI.E, VI.F1, VI.F2, VI.F, VI.SupplyConnSize, VI.DistributorOrientation, VI.DistributorExtension, VI.NitrogenCharge, VI.ConnectionBase, VI.NumberOfCircuits, VI.AllowTripodCircuiting, VI.SubcoolerNumberOfPasses, VI.SubcoolerTubesInFace, VI.IntermediateDrainPan, VI.ShipLooseDrainPan, VI.ShipLooseDrainPanDrainLocation, VI.DPL, VI.DPD, VI.DPH, VI.DPF, VI.DE, VI.DS, VI.IntermediateDrainPanOverhang, VI.CoilType, VI.FinType, VI.FinMaterial, VI.CasingMaterial, VI.ConnectionMaterial, VI.ConnectionType, VI.Coating, VI.Header, VI.Rows, VI.FinSpacing, VI.Coil, VI.FaceArea, VI.SupplyConnSizeOut, VI.ReturnConnSizeOut, VI.ConnectionsOut, VI.FinThicknessOut, VI.Weight, VI.NumberOfCircuitsOut, VI.NumberOfPasses, VI.CoilInternalVolume, VI.Ep1Out, VI.Ep2Out, VI.AdapterLengthOut, VI.Ch, VI.Cl, VI.Fh, VI.Fl, VI.Oal, VI.SubcoolerNumberOfPassesOut, VI.PassesAfterTripod, VI.OAD, VI.DuctFlangeLengthOut, VI.DrainPanExtensionOut, VI.SplitSpecification, VI.C1Out, VI.C2Out, VI.COut, VI.SubcoolerCircuits, VI.SubcoolerCircFaceTubes, VI.DPLOut, VI.DPDOut, VI.DPHOut, VI.DPFOut, VI.DEOut, VI.DSOut, VI.DD, VI.DDOut, VI.IntermediateDrainPanOverhangOut, VI.EAlt, VI.S1Out, VI.S2Out, VI.S3Out, VI.S4Out, VI.SOut, VI.R1Out, VI.R2Out, VI.R3Out, VI.R4Out, VI.ROut, VI.F1Out, VI.F2Out, VI.FAlt, VI.HeaderDiameter, VI.LOut, VI.MaxOut, VI.Sp1Out, VI.Sp2Out, VI.InputStage };
        static SelneRo.Select.Values.VI[] authenticationMapping = new SelneRo.Select.Values.VI[] { VI.AirFlow, VI.MeasuredAt, VI.EnteringDryBulb, VI.AirFoulingFactor, VI.Altitude, VI.LeavingDryBulb, VI.TotalLoad, VI.LeavingWetBulb, VI.SensibleLoad, VI.VaporTemp, VI.CondensingTemp, VI.SubcoolingOut, VI.RefMassFlow, VI.Subcooling, VI.AutoSelectSubcooler, VI.FluidType, VI.FluidConc, VI.EnteringFluidTemp, VI.FluidDeltaTemp, VI.FluidFlowRate, VI.FluidPressureDropLimit, VI.FluidFoulingFactor, VI.FluidFreezingTemp, VI.SteamPressure, VI.LiquidTemp, VI.Superheat, VI.EnteringWetBulb, VI.Refrigerant, VI.SuctionTemp, VI.FluidViscosity, VI.FluidThermalConductivity, VI.FluidSpecificHeat, VI.FluidDensity, VI.FluidTubeWallViscosity, VI.Capacity, VI.EnteringAirTemp, VI.LeavingAirTemp, VI.TotalCapacity, VI.AirPressureDrop, VI.FaceVelocity, VI.LeavingDryBulbOut, VI.EnteringSaturatedRefrigerantTemp, VI.ApproxOperatingWeight, VI.Distributor, VI.DistLeadDiameter, VI.DistTubeLength, VI.Load, VI.FluidVelocity, VI.FluidPressureDrop, VI.FluidDeltaTempOut, VI.FluidFlowRateOut, VI.LeavingFluidTemp, VI.Fluid, VI.ReheatCapacity, VI.HeaderVelocity, VI.FluidReynoldsNumber, VI.FluidPrandtlNumber, VI.MeanTubeWallTemp, VI.SteamLoading, VI.SteamTemp, VI.SteamPressureDrop, VI.CircuitLoad, VI.RefPressureDropPerDeltaTemp, VI.SubcoolerCapacity, VI.SubcoolerLeavingTemp, VI.SubcoolerPressureDrop, VI.LeavingRefTemp, VI.DesuperheatCapacity, VI.SensibleCapacity, VI.LeavingWetBulbOut, VI.RefPressureDrop, VI.RefVelocity, VI.BestModel };
        static SelneRo.Select.Values.VI[] _TemplateMapping = new SelneRo.Select.Values.VI[] { VI.FinType, VI.AutoSelectSubcooler, VI.AllowTripodCircuiting, VI.Application, VI.TubeMaterial, VI.FinThickness, VI.FinMaterial, VI.Size, VI.TubeInterior };
        /// <summary>
        /// Both entries also appear in authenticationMapping, as do the two in m_CustomerMapping.
        /// </summary>
        static SelneRo.Select.Values.VI[] exporterMapping = new SelneRo.Select.Values.VI[] { VI.EnteringAirTemp, VI.LeavingAirTemp };
        static SelneRo.Select.Values.VI[] m_CustomerMapping = new SelneRo.Select.Values.VI[] { VI.Capacity, VI.Load };
        
        /// <summary>
        /// Entries are strings, not numbers, so any comparison works by characters, and the list is
        /// in no sorted order.
        /// </summary>
        static string[] expressionMapping = new string[] { "1144", "123", "2534", "135", "2623", "2654", "2665", "3455", "5555", "6343", "6166", "63222", "667", "6888", "68677", "6924", "7766", "2643", "3344", "5544", "6544", "63333", "4243", "5952", "67676777", "6777", "7343", "7353", "7532", "75333", "7611", "7612", "7664", "7666", "76666", "7643", "76666", "7676777", "7888", "7899", "7933" };
        /// <summary>
        /// Unlike the static tables, this array and _RecordMapping are created per instance, so
        /// changing an element affects only that object.
        /// </summary>
        private int[] _ServerMapping = new int[] {45,45,50,40,40,30,75};
        private int _RecordMapping = 150;

        /// <summary>
        /// Static flags are shared by every instance, while the three instance flags below start
        /// true for each new object.
        /// </summary>
        static private bool m_CallbackMapping = true;
        static private bool tokenizerMapping = true;
        static private bool _HelperMapping = true;
        private bool _InterceptorMapping = true;
        private bool _SchemaMapping = true;
        private bool _AlgoMapping = true;

        /// <summary>
        /// Public and non-readonly, so any caller can replace the generator this object holds.
        /// </summary>
        public Random _SystemMapping;
        static System.Collections.Generic.Dictionary<Int32, String> _CollectionMapping;

        private int dicMapping;

        private bool _ContextMapping;

        private SelneRo.Select.Values.VI  listenerMapping;

        private CoilSelectorAssembly.Mocks.WorkerTaskMock m_RulesMapping;
        private SelneRo.Candidates.FacadeInvocationCandidate _RegistryMapping;
        private GetterMapping connectionMapping;

        #region "Inheritance"

        /// <summary>
        /// Re-routes the COM-facing call to the class's own UseSelection overload.
        /// </summary>
        void IProductItem.UseSelection(IProductItem i)
        {
            // The as-cast to Observer yields null for any argument that is not an Observer, and
            // that null is what the inner call receives.
            UseSelection((IProductItem)((object)i as SelneRo.Roles.Observer));
        }

        /// <summary>
        /// Builds a selection list by letting the class's own CreateSelectionList fill a list of
        /// group strings and a list of result items, then repackages both for the interface.
        /// </summary>
        IProductItems IProductItem.CreateSelectionList(out String ident)
        {
            List<String> groupsMapping = new List<String>();
            ManagerIssuerRule itemsMapping = new ManagerIssuerRule();
            List<InterpreterIssuerConsumer> resultsMapping = new List<InterpreterIssuerConsumer>();
            // Both lists start empty; whatever this call adds is all the method returns.
            CreateSelectionList(groupsMapping, resultsMapping);
            // Each result is an InterpreterIssuerConsumer, which implements IProductItem, so this
            // conversion cannot fail. An empty result list yields an empty ManagerIssuerRule.
            foreach (IProductItem itemMapping in resultsMapping)
                itemsMapping.Add(itemMapping);
            // The out identifier is the group strings combined by StrLib.Join in list order, so
            // the order in which groups were added decides the identifier.
            ident = StrLib.Join(groupsMapping, null);
            // ManagerIssuerRule is returned as the IProductItems result, so it must keep
            // implementing that interface.
            return itemsMapping;
        }
        #endregion

        /// <summary>
        /// SpecialName marks the method name as special to compilers and tools; the result is the
        /// static tokenizerMapping flag, so every instance reports the same value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static Boolean InterruptAttr()
        {
            return tokenizerMapping;
        }

        /// <summary>
        /// These StatusAttrRole fields carry no initializer in this declaration and are separate
        /// per instance.
        /// </summary>
        private SelneRo.Roles.StatusAttrRole parameterMapping;
        private SelneRo.Roles.StatusAttrRole _RoleMapping;
        private SelneRo.Roles.StatusAttrRole _ConfigurationMapping;
        private SelneRo.Roles.StatusAttrRole m_WorkerMapping;
        private SelneRo.Roles.StatusAttrRole _MessageMapping;
        private SelneRo.Roles.StatusAttrRole m_ReponseMapping;
        private SelneRo.Roles.StatusAttrRole _UtilsMapping;
        private SelneRo.Roles.StatusAttrRole parserMapping;
        private SelneRo.Roles.StatusAttrRole statusMapping;
        private SelneRo.Roles.StatusAttrRole iteratorMapping;
        private SelneRo.Roles.StatusAttrRole m_CodeMapping;
  
    }

}
