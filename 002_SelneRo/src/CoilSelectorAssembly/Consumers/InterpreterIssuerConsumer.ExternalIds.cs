/*
 * Supplies lookup tables and selection helpers for a coil product item. These cover an ordered
 * table of value ids by external id, candidate number lists keyed by the CoilType id, an index
 * search over _ProxyMapping, a connection-size estimate, and corrections to the stored split ratio
 * and header. Most members read or write the current values through InstantiateWrapper() keyed by
 * VI ids, so their results depend on the state set before the call. PrintValue narrows the lists
 * from ReflectValue under two mapping conditions, and SortValue relies on TestValue to pick an
 * index. InitValue and VerifyValue change stored values in place.
 */
namespace CoilSelectorAssembly.Consumers
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Runtime.InteropServices;
    using SelneRo.Identifiers;
    using SelneRo.Select.Values;
    using SelneRo.Select.ProductItems;
    using SelneRo.Select;
    using CoilSelectorAssembly.Configurations;
    
    
    public partial class InterpreterIssuerConsumer : SelneRo.Identifiers.PrinterID, SelneRo.Select.ProductItems.IProductItem
    {
        
        /// <summary>
        /// Builds a new 312-entry array on each call, where the position of each VI is its external
        /// id. So external id 0 resolves to Connections and 311 to CoilInternalVolume. Inserting or
        /// reordering an entry shifts the external id of every entry after it, and the array length
        /// must equal the highest index plus one or the assignments overrun it.
        /// </summary>
        protected override SelneRo.Select.Values.VI[] GetIdsByExternalId()
        {
            VI[] a = new VI[312];
            a[0] = VI.Connections;
            a[1] = VI.Casing;
            a[2] = VI.NumberOfCircuits;
            a[3] = VI.Split;
            a[4] = VI.CoilsPerBank;
            a[5] = VI.ConnectionMaterial;
            a[6] = VI.SupplyConnSize;
            a[7] = VI.ConnectionType;
            a[8] = VI.RightAngleConnections;
            a[9] = VI.ReturnConnSize;
            a[10] = VI.Application;
            a[11] = VI.FinHeight;
            a[12] = VI.FinLength;
            a[13] = VI.FinMaterial;
            a[14] = VI.FinThickness;
            a[15] = VI.FinSpacing;
            a[16] = VI.FinType;
            a[17] = VI.ConnectionHand;
            a[18] = VI.Quantity;
            a[19] = VI.Rows;
            a[20] = VI.Style;
            a[21] = VI.TubeWallThickness;
            a[22] = VI.CoilType;
            a[23] = VI.VentDrainType;
            a[24] = VI.VentDrainTypeSpecial;
            a[25] = VI.VentDrainDiameter;
            a[26] = VI.VentDrainLocationSpecial;
            a[27] = VI.Altitude;
            a[28] = VI.TotalLoad;
            a[29] = VI.SensibleLoad;
            a[30] = VI.EnteringDryBulb;
            a[31] = VI.EnteringWetBulb;
            a[32] = VI.EnteringFluidTemp;
            a[33] = VI.FluidDeltaTemp;
            a[34] = VI.FluidFlowRate;
            a[35] = VI.FluidType;
            a[36] = VI.LeavingDryBulb;
            a[37] = VI.LeavingWetBulb;
            a[38] = VI.FluidPressureDropLimit;
            a[39] = VI.Multiplier;
            a[40] = VI.FluidConc;
            a[41] = VI.AirFlow;
            a[42] = VI.AirFoulingFactor;
            a[43] = VI.FluidFoulingFactor;
            a[44] = VI.AirPressureDrop;
            a[45] = VI.FaceVelocity;
            a[46] = VI.SensibleCapacity;
            a[47] = VI.FluidFlowRateOut;
            a[48] = VI.FluidPressureDrop;
            a[49] = VI.FluidVelocity;
            a[50] = VI.LeavingDryBulbOut;
            a[51] = VI.LeavingWetBulbOut;
            a[52] = VI.Model;
            a[53] = VI.RatingNotes;
            a[54] = VI.UnitPrice;
            a[55] = VI.NetPrice;
            a[56] = VI.Weight;
            a[57] = VI.CasingMaterial;
            a[58] = VI.LiquidTemp;
            a[59] = VI.Refrigerant;
            a[60] = VI.SuctionTemp;
            a[61] = VI.MeasuredAt;
            a[62] = VI.NumberOfCircuitsOut;
            a[63] = VI.RefPressureDrop;
            a[64] = VI.ReturnConnSizeOut;
            a[65] = VI.CondensingTemp;
            a[66] = VI.SubcoolerTubesInFace;
            a[67] = VI.SubcoolerCircuits;
            a[68] = VI.Subcooling;
            a[69] = VI.SubcoolerCapacity;
            a[70] = VI.SubcoolerLeavingTemp;
            a[71] = VI.SubcoolerPressureDrop;
            a[72] = VI.SupplyConnSizeOut;
            a[73] = VI.SteamLoading;
            a[74] = VI.HotWater;
            a[75] = VI.ChilledWater;
            a[76] = VI.DirectExpansion;
            a[77] = VI.Condenser;
            a[78] = VI.StandardSteam;
            a[79] = VI.SteamDistributing;
            a[80] = VI.ThreeEighths;
            a[81] = VI.OneHalf;
            a[82] = VI.FiveEighths;
            a[83] = VI.SameEndOnly;
            a[84] = VI.Any;
            a[85] = VI.SameEnd;
            a[86] = VI.OppositeEnd;
            a[87] = VI.DualSupply;
            a[88] = VI.None;
            a[89] = VI.Face;
            a[90] = VI.Intertwined;
            a[91] = VI.Aluminum;
            a[92] = VI.Copper;
            a[93] = VI.SineWave;
            a[94] = VI.Corrugated;
            a[95] = VI.Lanced;
            a[96] = VI.Flat;
            a[97] = VI.R22;
            a[98] = VI.R134a;
            a[99] = VI.R404A;
            a[100] = VI.R407C;
            a[101] = VI.R410A;
            a[102] = VI.R502;
            a[103] = VI.Standard;
            a[104] = VI.Actual;
            a[105] = VI.OneHalfInch;
            a[106] = VI.OneFourthInch;
            a[107] = VI.Fpt;
            a[108] = VI.Special;
            a[109] = VI.ToBeDetermined;
            a[110] = VI.Left;
            a[111] = VI.Right;
            a[112] = VI.Universal;
            a[113] = VI.Mpt;
            a[114] = VI.Sweat;
            a[115] = VI.Steel;
            a[116] = VI.Brass;
            a[117] = VI.StandardBooster;
            a[118] = VI.Pitched;
            a[119] = VI.SlipAndDrive;
            a[120] = VI.EndPlatesOnly;
            a[121] = VI.InvertedSpFlanges;
            a[122] = VI.SixteenGaGalvSteelStd;
            a[123] = VI.FourteenGaGalvSteel;
            a[124] = VI.SixteenGaStainlessSteel;
            a[125] = VI.PointZeroSixThickCopper;
            a[126] = VI.PointZeroNineThickCopper;
            a[127] = VI.Front;
            a[128] = VI.Back;
            a[129] = VI.Water;
            a[130] = VI.EthyleneGlycol;
            a[131] = VI.PropyleneGlycol;
            a[132] = VI.Custom;
            a[133] = VI.Booster;
            a[134] = VI.FluidFreezingTemp;
            a[135] = VI.RefVelocity;
            a[136] = VI.LeavingFluidTemp;
            a[137] = VI.VentDrainLocation;
            a[138] = VI.EndCap;
            a[139] = VI.TotalCapacity;
            a[140] = VI.Coil;
            a[141] = VI.RefMassFlow;
            a[142] = VI.Size;
            a[143] = VI.LeavingRefTemp;
            a[144] = VI.Auto;
            a[145] = VI.Specify;
            a[146] = VI.SupplyConnDiameter;
            a[147] = VI.ReturnConnDiameter;
            a[148] = VI.IntertwinedAndFace;
            a[149] = VI.Superheat;
            a[150] = VI.VaporTemp;
            a[151] = VI.DesuperheatCapacity;
            a[152] = VI.Coating;
            a[153] = VI.BakedPhenolic;
            a[154] = VI.EpoxyCoat;
            a[155] = VI.Turbulators;
            a[156] = VI.No;
            a[157] = VI.Yes;
            a[158] = VI.TubeInterior;
            a[159] = VI.Smooth;
            a[160] = VI.Rifled;
            a[161] = VI.HotGasReheat;
            a[162] = VI.DistributorOrientation;
            a[163] = VI.Up;
            a[164] = VI.Down;
            a[165] = VI.Out;
            a[166] = VI.IntermediateDrainPan;
            a[167] = VI.EighteenGaGalvSteel;
            a[168] = VI.EighteenGaStainlessSteel;
            a[169] = VI.Distributor;
            a[170] = VI.SubcoolerNumberOfPasses;
            a[171] = VI.SubcoolerNumberOfPassesOut;
            a[172] = VI.SteamPressure;
            a[173] = VI.OperatingConditions;
            a[174] = VI.Summer;
            a[175] = VI.Winter;
            a[176] = VI.ApproxOperatingWeight;
            a[177] = VI.FourCircuitIntertwined;
            a[178] = VI.IntertwineStyle;
            a[179] = VI.Normal;
            a[180] = VI.Dehumidifying;
            a[181] = VI.FinThicknessOut;
            a[182] = VI.Victaulic;
            a[183] = VI.FluidViscosity;
            a[184] = VI.FluidThermalConductivity;
            a[185] = VI.FluidSpecificHeat;
            a[186] = VI.FluidDensity;
            a[187] = VI.FluidTubeWallViscosity;
            a[188] = VI.Other;
            a[189] = VI.AdapterLength;
            a[190] = VI.AdapterLengthOut;
            a[191] = VI.C;
            a[192] = VI.C1;
            a[193] = VI.C2;
            a[194] = VI.Cd;
            a[195] = VI.CdOut;
            a[196] = VI.Ch;
            a[197] = VI.Cl;
            a[198] = VI.DD;
            a[199] = VI.DDOut;
            a[200] = VI.DE;
            a[201] = VI.DEOut;
            a[202] = VI.DPD;
            a[203] = VI.DPDOut;
            a[204] = VI.DPF;
            a[205] = VI.DPFOut;
            a[206] = VI.DPH;
            a[207] = VI.DPHOut;
            a[208] = VI.DPL;
            a[209] = VI.DPLOut;
            a[210] = VI.DS;
            a[211] = VI.DSOut;
            a[212] = VI.DrainPanExtension;
            a[213] = VI.DrainPanExtensionOut;
            a[214] = VI.DuctFlangeLength;
            a[215] = VI.DuctFlangeLengthOut;
            a[216] = VI.E;
            a[217] = VI.Ep1;
            a[218] = VI.Ep1Out;
            a[219] = VI.Ep2;
            a[220] = VI.Ep2Out;
            a[221] = VI.F;
            a[222] = VI.F1;
            a[223] = VI.F2;
            a[224] = VI.Fh;
            a[225] = VI.Fl;
            a[226] = VI.HeaderDiameter;
            a[227] = VI.IntermediateDrainPanOverhang;
            a[228] = VI.IntermediateDrainPanOverhangOut;
            a[229] = VI.L;
            a[230] = VI.LOut;
            a[231] = VI.Max;
            a[232] = VI.MaxOut;
            a[233] = VI.OAD;
            a[234] = VI.Oal;
            a[235] = VI.R;
            a[236] = VI.R1;
            a[237] = VI.R1Out;
            a[238] = VI.R2;
            a[239] = VI.R2Out;
            a[240] = VI.ROut;
            a[241] = VI.S;
            a[242] = VI.S1;
            a[243] = VI.S1Out;
            a[244] = VI.S2;
            a[245] = VI.S2Out;
            a[246] = VI.SOut;
            a[247] = VI.Sp1;
            a[248] = VI.Sp1Out;
            a[249] = VI.Sp2;
            a[250] = VI.Sp2Out;
            a[251] = VI.SplitRatio;
            a[252] = VI.SplitSpecification;
            a[253] = VI.ConnectionBase;
            a[254] = VI.SaddleStub;
            a[255] = VI.Scalloped;
            a[256] = VI.ShipLooseDrainPan;
            a[257] = VI.SixteenGaGalvSteel;
            a[258] = VI.ShipLooseDrainPanDrainLocation;
            a[259] = VI.Bottom;
            a[260] = VI.End;
            a[261] = VI.CustomizeDimensions;
            a[262] = VI.EnteringSaturatedRefrigerantTemp;
            a[263] = VI.RefPressureDropPerDeltaTemp;
            a[264] = VI.CircuitLoad;
            a[265] = VI.SteamTemp;
            a[266] = VI.RequirePerformanceData;
            a[267] = VI.ThreeCircuitFace;
            a[268] = VI.ThreeCircuitIntertwined;
            a[269] = VI.InvertedSupplyEndFlange;
            a[270] = VI.Header;
            a[271] = VI.Collection;
            a[272] = VI.COut;
            a[273] = VI.C1Out;
            a[274] = VI.C2Out;
            a[275] = VI.EAlt;
            a[276] = VI.FAlt;
            a[277] = VI.F1Out;
            a[278] = VI.F2Out;
            a[279] = VI.R3;
            a[280] = VI.R4;
            a[281] = VI.S3;
            a[282] = VI.S4;
            a[283] = VI.R3Out;
            a[284] = VI.R4Out;
            a[285] = VI.S3Out;
            a[286] = VI.S4Out;
            a[287] = VI.FiveSixteenths;
            a[288] = VI.OneInch;
            a[289] = VI.MinTubeWallTemp;
            a[290] = VI.MinFinSurfaceTemp;
            a[291] = VI.IsDry;
            a[292] = VI.DistTubeLength;
            a[293] = VI.DistLeadDiameter;
            a[294] = VI.Desaturation;
            a[295] = VI.ReheatCapacity;
            a[296] = VI.CabinetMaterial;
            a[297] = VI.GalvanizedSteel;
            a[298] = VI.StainlessSteel;
            a[299] = VI.CabinetConstructionStyle;
            a[300] = VI.DoubleWall;
            a[301] = VI.PaintedAndCaulked;
            a[302] = VI.Thermicoil;
            a[303] = VI.PassesAfterTripod;
            a[304] = VI.SubcoolingOut;
            a[305] = VI.AllowTripodCircuiting;
            a[306] = VI.AutoSelectSubcooler;
            a[307] = VI.Tag;
            a[308] = VI.HotWaterBooster;
            a[309] = VI.DistributorExtension;
            a[310] = VI.NitrogenCharge;
            a[311] = VI.CoilInternalVolume;
            return a;
        }
        
        /// <summary>
        /// Returns the list of candidate numbers for the current CoilType. When SortWrapper() is
        /// true and CreateMapping() is false, a ThreeEighths or FiveSixteenths coil gets the
        /// shorter list 10 to 16. Every other case falls through to ReflectValue. A fresh array is
        /// built on each call, so callers may change it.
        /// </summary>
        private double[] PrintValue()
        {
            if ((this.SortWrapper() == true))
            {
                if ((this.CreateMapping() == false))
                {
                    // Both branches return the same seven values, 10 through 16. For ThreeEighths
                    // this cuts ReflectValue's 10 to 20 down to 16 at the top. For FiveSixteenths
                    // it cuts 8 to 20 at both ends.
                    if (this.InstantiateWrapper()[VI.CoilType].AsId == VI.ThreeEighths)
                    {
                        double[] a = new double[7];
                        a[0] = 10;
                        a[1] = 11;
                        a[2] = 12;
                        a[3] = 13;
                        a[4] = 14;
                        a[5] = 15;
                        a[6] = 16;
                        return a;
                    }
                    else if (this.InstantiateWrapper()[VI.CoilType].AsId == VI.FiveSixteenths)
                    {
                        double[] a = new double[7];
                        a[0] = 10;
                        a[1] = 11;
                        a[2] = 12;
                        a[3] = 13;
                        a[4] = 14;
                        a[5] = 15;
                        a[6] = 16;
                        return a;
                    }
                }
            }
            // Reached when either mapping condition fails or the CoilType is neither of the two
            // sizes above. An unlisted CoilType throws here rather than returning an empty list.
            return ReflectValue(this.InstantiateWrapper()[VI.CoilType].AsId);
        }
        
        /// <summary>
        /// Maps a CoilType id to an ascending run of whole numbers with step 1. The runs are
        /// OneInch 4 to 14, FiveEighths 6 to 14, OneHalf 6 to 16, ThreeEighths 10 to 20 and
        /// FiveSixteenths 8 to 20. It is static and reads no instance state, so other code can call
        /// it with any id.
        /// </summary>
        public static double[] ReflectValue(VI res)
        {
            VI a = res;
            switch (a)
            {
                case VI.OneInch:
                    return new double[11] {4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14};
                case VI.FiveEighths:
                    return new double[9] {6, 7, 8, 9, 10, 11, 12, 13, 14};
                case VI.OneHalf:
                    return new double[11] {6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16};
                case VI.ThreeEighths:
                    return new double[11] {10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20};
                case VI.FiveSixteenths:
                    return new double[13] {8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20};
                default:
                    // Any other id, including None, throws. The message joins the configured text
                    // for 23302 with the description of the id.
                    throw new System.Exception((
                                CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(23302) 
                                + SelneRo.Select.Values.ValueId.GetDescription(res)));
            }
        }
        
        /// <summary>
        /// Decides whether a _ProxyMapping entry is acceptable for SortValue. Worked cases without
        /// the issetup2 restriction: entries 1 and 2 always pass and 3 always fails. An entry of 4
        /// passes only when writevis and skipdir are both false. Entries of 5 or more always fail.
        /// </summary>
        private bool TestValue(int removeVAR1At, bool writevis, bool skipdir, bool issetup2)
        {
            // With issetup2 set and m_InterpreterMapping being neither Piped_1 nor its default
            // value, the looser rule below is replaced by accepting only an entry of exactly 1.
            if (((issetup2 == true) 
                        && ((this.m_InterpreterMapping != CoilSelectorAssembly.Configurations.KnownColors.Piped_1) 
                        && (this.m_InterpreterMapping != default(CoilSelectorAssembly.Configurations.KnownColors)))))
            {
                return (removeVAR1At == 1);
            }
            // Entries up to 2 are accepted outright, which includes 0 and negatives. The extra
            // case of 4 is ruled out by either flag.
            return ((removeVAR1At <= 2) 
                        || (((writevis == false) 
                        && ((skipdir == false) 
                        && (removeVAR1At == 4)))));
        }
        
        /// <summary>
        /// Returns an index into _ProxyMapping, searching downward from the last element. The steam
        /// filter and the removeresult2 filter can both apply, in that order. The second filter
        /// starts from wherever the first one stopped.
        /// </summary>
        private int SortValue(SelneRo.Select.Values.VI value, bool createmap, bool resinstall, bool removeresult2)
        {
            int a = (_ProxyMapping.Length - 1);
            // Only the two steam values run the TestValue search. Any other value keeps the last
            // index unless removeresult2 moves it.
            if (((value == SelneRo.Select.Values.VI.StandardSteam) 
                        || (value == SelneRo.Select.Values.VI.SteamDistributing)))
            {
                // Walks down until TestValue accepts the entry, but never below index 0, so index
                // 0 is returned even if it fails. Example with _ProxyMapping {1, 2, 4, 6},
                // SteamDistributing and resinstall false: 6 fails and 4 fails because writevis is
                // true, then 2 passes, giving index 1. The argument order maps createmap to
                // skipdir and resinstall to issetup2.
                while (((this.TestValue(_ProxyMapping[a], (value == SelneRo.Select.Values.VI.SteamDistributing), createmap, resinstall) == false) 
                            && (0 < a)))
                {
                    a = (a - 1);
                }
            }
			
            // Steps further down past every entry greater than 8. Unlike the loop above, this loop
            // has no lower bound on the index.
            if (removeresult2)
            {
                while ((_ProxyMapping[a] > 8))
                {
                    a = (a - 1);
                }
            }
            return a;
        }
        
        /// <summary>
        /// Estimates a connection size in inches from the current rows, fin length, fin height and
        /// total capacity. The capacity value is scaled by 1000 before it is passed on.
        /// CalcBestConnSize fills seven outputs, but only the first two are used.
        /// </summary>
        public double ComputeValue(SelneRo.States.ConsumerInvocation value, SelneRo.Select.Values.VI vis, double helper)
        {
            double a = (value[VI.TotalCapacity].AsMetric * 1000);
            double b = 0;
            double c = 0;
            double e = 0;
            double i = 0;
            double o = 0;
            double s = 0;
            double v = 0;
            // GetMapping(true) is evaluated at call time, so the result depends on the current
            // mapping state as well as on the values read from value.
            this.CalcBestConnSize(value[VI.Rows].AsInt, this.GetMapping(true), value[VI.FinLength].AsMetric, value[VI.FinHeight].AsMetric, a, out b, out c, out e, out i, out o, out s, out v);
            // Takes the larger of the two outputs and converts it from millimetres to inches. For
            // example, outputs of 25.4 and 20 give max 25.4, which converts to 1.
            return SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.MilliMeters, SelneRo.Select.General.UM.Inches, System.Math.Max(b, c));
        }
        
        /// <summary>
        /// Finds a position in attr for temp using a less-or-equal comparison from start index 0.
        /// It returns the element of spec at that same position, so spec must be at least as long
        /// as the positions attr can yield.
        /// </summary>
        private static double VisitValue(double[] spec, double[] attr, double temp, string pred2)
        {
            int a = SelneRo.Maps.SerializerWrapperMap.CompareException(temp, SelneRo.Select.General.CompareOp.Le, attr, 0);
            // A negative position means nothing in attr satisfied the comparison. The exception
            // text wraps pred2 between two configured messages so the failing quantity is named.
            if ((a < 0))
            {
                throw new System.Exception(((CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(33616) 
                                + (pred2 + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(33630)))));
            }
            return spec[a];
        }

        /// <summary>
        /// Keeps the stored SplitRatio string within the choices CountMapping offers, but only
        /// while a split is selected. If the current ratio is missing from a non-empty list, it is
        /// replaced by the first choice.
        /// </summary>
        private void InitValue()
        {
            if ((this.InstantiateWrapper()[VI.Split].AsId != VI.None))
            {
                System.Collections.Generic.List<string> a = new System.Collections.Generic.List<string>();
                this.CountMapping(a);
                // An empty list leaves the ratio unchanged. IndexOf uses ordinal string equality,
                // so a value that differs only in case or spacing counts as missing and is
                // replaced.
                if (((a.Count > 0) 
                            && (a.IndexOf(this.InstantiateWrapper()[VI.SplitRatio].AsString) < 0)))
                {
                    this.InstantiateWrapper()[VI.SplitRatio].AsString = a[0];
                }
            }
        }

        /// <summary>
        /// Checks the current Header choice as if InputStage were 50, then repairs it if the check
        /// fails. Returns true when the header was changed and false when the original choice
        /// passed. The choice is not rechecked after the final replacement.
        /// </summary>
        private bool VerifyValue()
        {
            int a = this.InstantiateWrapper()[VI.InputStage].AsInt;
            bool b;
            try
            {
                // InputStage is set temporarily so that CheckChoiceRule judges the header at that
                // stage. The finally block puts back the saved stage even if the check throws, so
                // callers never see 50 left behind.
                this.InstantiateWrapper()[VI.InputStage].AsInt = 50;
                b = this.CheckChoiceRule(VI.Header, this.InstantiateWrapper()[VI.Header].AsId);
            }
            finally
            {
                this.InstantiateWrapper()[VI.InputStage].AsInt = a;
            }
            if ((b == false))
            {
                // The id is read after the stage is restored, so it is the header that failed the
                // check.
                SelneRo.Select.Values.VI e = this.InstantiateWrapper()[VI.Header].AsId;
                SelneRo.Select.Values.VI[] c = new SelneRo.Select.Values.VI[2];
                c[0] = SelneRo.Select.Values.VI.None;
                c[1] = SelneRo.Select.Values.VI.Standard;
                // A header outside None and Standard is first moved to Standard and checked again.
                // That second call always ends, because Standard is in this array. If Standard
                // also fails, the else branch sets it to None.
                if ((SelneRo.Select.Values.ValueId.InArray(e, c) == false))
                {
                    this.InstantiateWrapper()[VI.Header].AsId = SelneRo.Select.Values.VI.Standard;
                    this.VerifyValue();
                }
                else
                {
                    // A failing None becomes Standard, and a failing Standard becomes None (the
                    // header choices). These replacements are not checked again, and the result
                    // of the recursive call is ignored, so any change reports true.
                    this.InstantiateWrapper()[VI.Header].AsId = ((this.InstantiateWrapper()[VI.Header].AsId == VI.None) 
                                ? VI.Standard
                                : VI.None);
                }
                // Reached on every failed check, whichever branch ran.
                return true;
            }
            // The original header passed, so nothing was changed.
            return false;
        }
    }
}
