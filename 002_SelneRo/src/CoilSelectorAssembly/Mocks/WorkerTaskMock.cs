/*
 * Feeds the current selection's values into three formula objects and reads computed numbers back.
 * The three are built and loaded in the constructor. PublishReg stores the observer, writes cells
 * of the first object, runs its formulas and returns five results. AwakeReg writes cells of the
 * other two objects, runs their formulas, and adds local weight-style terms from CalcReg and
 * DestroyReg. ConcatReg converts one selection value into a PrototypeID for a given cell. Every
 * helper reads the selection through RemoveReg, so rulesInvocation must be set before any of them
 * runs.
 */
using System;
using System.Linq;
using SelneRo.Structs;
using CoilSelectorAssembly.Rules;
using CoilSelectorAssembly.Resolver;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Configurations;
using SelneRo.Filters;
using SelneRo.Identifiers;
using SelneRo.Roles;
using SelneRo.Maps;
using SelneRo.Serialization;
using SelneRo.Select.Values;
using SelneRo.Select.General;

using MeasureSystem = SelneRo.Select.General.Measure.System;

namespace CoilSelectorAssembly.Mocks
{
    internal class WorkerTaskMock
    {
        /// <summary>
        /// Set by PublishReg, AwakeReg or RegisterReg; RemoveReg casts it to
        /// InterpreterIssuerConsumer, so the stored observer must be that type or every helper call
        /// throws InvalidCastException.
        /// </summary>
        private Observer rulesInvocation;
        private ProccesorIdentifierResolver registryInvocation;
        private ServiceSpecification _ConnectionInvocation;
        private ComposerExceptionStruct m_ParameterInvocation;

        protected InterpreterIssuerConsumer RemoveReg()
        {
            return (InterpreterIssuerConsumer)this.rulesInvocation;
        }
        protected void RegisterReg(InterpreterIssuerConsumer reference)
        {
            this.rulesInvocation = reference;
        }
        protected ProccesorIdentifierResolver IncludeReg()
        {
            return this.registryInvocation;
        }
        protected ServiceSpecification EnableReg()
        {
            return this._ConnectionInvocation;
        }
        protected ComposerExceptionStruct InstantiateReg()
        {
            return this.m_ParameterInvocation;
        }
        /// <summary>
        /// Returns FluidDensityOut only when CancelFilter is true and RequirePerformanceData is
        /// Yes; because &amp;&amp; short-circuits, the indexer is not read when CancelFilter is
        /// false. Otherwise the value comes from ConfigurationAttr.CallRepository for Water in the
        /// given measure system.
        /// </summary>
        private double PushReg(MeasureSystem first)
        {
            if (this.RemoveReg().CancelFilter() && this.RemoveReg().InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes)
            {
                return this.RemoveReg().InstantiateWrapper()[VI.FluidDensityOut].AsDouble;
            }

            double num = 70;

            return ConfigurationAttr.CallRepository(first, VI.Water, 100, num, true);
        }
        /// <summary>
        /// Returns 0 when IntermediateDrainPan is None. Otherwise width = first + overhang, with
        /// overhang 0 for Thermicoil style. Then num = ((FinLength*width + 2*FinLength +
        /// 2*width)/144 * factor + 5.325)/16, where factor is 34.37 for EighteenGaStainlessSteel
        /// and 33.6 otherwise. Example: FinLength 48, first 20, no overhang: (960+96+40)/144 =
        /// 7.611; *33.6 = 255.73; +5.325 = 261.06; /16 = 16.32.
        /// </summary>
        private double CalcReg(double first)
        {
            double num = 0.0;
            double num5 = 0.0;
            if (this.RemoveReg().InstantiateWrapper()[VI.Style].AsId == VI.Thermicoil)
            {
                num5 = 0;
            }
            else
            {
                num5 = this.RemoveReg().InstantiateWrapper()[VI.IntermediateDrainPanOverhangOut].AsDouble;
            }
            if (this.RemoveReg().InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.None)
            {
                double num9 = this.RemoveReg().InstantiateWrapper()[VI.FinLength].AsDouble;
                double num10 = first + num5;
                // The "* 1" factors do not change the value; this is L*W + 2L + 2W over 144.
                double num11 = ((num9 * num10) + (((num9 * 1) * 2) * 1) + (((num10 * 1) * 2) * 1)) / 144;
                if (this.RemoveReg().InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.EighteenGaStainlessSteel)
                {
                    num = num11 * 33.6;
                }
                else
                {
                    num = num11 * 34.37;
                }
                num = num + 5.3249999999999993;
                num = num / 16;
            }
            return num;
        }
        /// <summary>
        /// Pure static formula. When no__item is 2 it uses the long polynomial plus num8*num9; for
        /// any other value it uses a short polynomial in result, serv and spec2 only. def3, cfg4
        /// and x5_start have no effect in that branch. Example with other no__item, result 24, serv
        /// 60, spec2 1: 6.3067 + 20.9810 + 1.0193 + 0.3593 + 2.8450 + 6.1617 = 37.67.
        /// </summary>
        public static double ChangeReg(int no__item, double result, double serv, double spec2, double def3, double cfg4, int x5_start)
        {
            double input = result;
            double c = serv;
            double maximum = spec2;
            if (no__item == 2)
            {
                double num8 = (0.0175 * (4.9 + (5 * maximum)))
 + (0.01844 * ((26.25 + (3.75 * maximum))));
                // Math.Round uses banker's rounding here. Example: input 24, x5_start 4 gives
                // divisor 32 - 1.2 - 2.4 = 28.4; c 60 gives 60/28.4 - 1 = 1.11, which rounds to 1,
                // so num9 = 3. The divisor shrinks as input and x5_start grow.
                double num9 = 2 + Math.Round((c / (32 - (input * 0.05) - (x5_start * 0.6)) - 1));
                return (((((((((((0.0668 * input * maximum)
 + (0.0808 * c * maximum)) + (0.0738 * input * def3)) + (0.0808 * def3 * maximum)) + (0.0738 * input * cfg4)) + (0.0808 * maximum * cfg4)) + (0.3434 * input)) + (0.7689 * c)) + (0.4677 * maximum)) + (1.0471 * def3)) + (0.9789 * cfg4)) + (0.3122 * maximum) + 7.4845 + (num8 * num9);
            }
            return (((0.2627798 * input) + (0.34968285 * c)) + (1.019286775 * maximum)) + (0.0149723 * maximum * input) + (0.047417 * maximum * c) + 6.16166305;


        }
        /// <summary>
        /// The order is required: the observer must be stored before ManageReg reads it, and
        /// formulas must run after the inputs are written. Only then do cells 24 to 28 of column 2
        /// hold results for this call.
        /// </summary>
        public void PublishReg(Observer item, double attr, out double template, out double setup2, out double t3, out double connection4, out double reference5)
        {
            this.rulesInvocation = item;
            this.ManageReg(attr);
            this.InstantiateReg().RunFormulas();
            template = this.InstantiateReg()[0, 2, 24].StopPage();
            setup2 = this.InstantiateReg()[0, 2, 25].StopPage();
            t3 = this.InstantiateReg()[0, 2, 26].StopPage();
            connection4 = this.InstantiateReg()[0, 2, 27].StopPage();
            reference5 = this.InstantiateReg()[0, 2, 28].StopPage();
        }
        /// <summary>
        /// Non-zero only for Thermicoil style. The argument order matters: FinHeight goes in as
        /// result, FinLength as serv, the caller's value as spec2, COut as def3, MaxOut as cfg4 and
        /// Rows as x5_start. DoubleWall construction selects ChangeReg's two-branch formula.
        /// </summary>
        private double DestroyReg(double value)
        {
            double result;

            if (this.RemoveReg().InstantiateWrapper()[VI.Style].AsId == VI.Thermicoil)
            {
                double value2 = this.RemoveReg().InstantiateWrapper()[VI.FinHeight].AsDouble;
                double value3 = this.RemoveReg().InstantiateWrapper()[VI.FinLength].AsDouble;
                double value4 = this.RemoveReg().InstantiateWrapper()[VI.MaxOut].AsDouble;
                double value5 = this.RemoveReg().InstantiateWrapper()[VI.COut].AsDouble;
                int value6 = this.RemoveReg().InstantiateWrapper()[VI.Rows].AsInt;


                int num3 = this.RemoveReg().InstantiateWrapper()[VI.CabinetConstructionStyle].AsId == VI.DoubleWall ? 2 : 1;
                result = ChangeReg(num3, value2, value3, value, value5, value4, value6);
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// The measure system is read statically before the observer is swapped in. QueryReg must
        /// fill both formula objects before each runs its formulas. res adds cell 577 of column 6
        /// to the CalcReg and DestroyReg terms. config2 is computed from the unrounded res plus
        /// cell 18 times PushReg. Only after that is res itself rounded, so config2 can differ from
        /// rounded res plus the rounded product.
        /// </summary>
        public void AwakeReg(Observer param, double selection, out double res, out double config2)
        {
            MeasureSystem system = Observer.InsertWrapper();
            this.rulesInvocation = param;
            this.QueryReg(selection);
            this.EnableReg().RunFormulas();

            this.IncludeReg().RunFormulas();


            res = this.EnableReg()[0, 6, 577].StopPage() + this.CalcReg(selection) + this.DestroyReg(selection);
            config2 = Math.Round(res + (this.IncludeReg()[0, 2, 18].StopPage() * this.PushReg(system)));
            res = Math.Round(res);
        }

        /// <summary>
        /// Each formula object is created, configured with ConcatWatcher(0, …) and loaded before
        /// use. Only the ServiceSpecification gets true as the second argument.
        /// </summary>
        public WorkerTaskMock()
        {
            SelneRo.States.MockSerializerStatus.LoginTests();
            this.m_ParameterInvocation = new ComposerExceptionStruct();
            this.InstantiateReg().ConcatWatcher(0, false);
            this.InstantiateReg().LoadValues();

            this._ConnectionInvocation = new ServiceSpecification();
            this.EnableReg().ConcatWatcher(0, true);
            this.EnableReg().LoadValues();

            this.registryInvocation = new ProccesorIdentifierResolver();
            this.IncludeReg().ConcatWatcher(0, false);
            this.IncludeReg().LoadValues();
        }
        /// <summary>
        /// Writes one selection value into cell [0, indexOf_cont, flags_tag] of value2. The
        /// named-id branches are tested first, so those ids are never converted through the plain
        /// double/int type checks even if their values are numeric. flag starts true and is cleared
        /// by the lookup helpers or by an unsupported value type. A cleared flag throws with the
        /// value's lowercased description and report string, and nothing is written.
        /// </summary>
        private void ConcatReg(VI first, int indexOf_cont, int flags_tag, WrapperValueFilter value2)
        {
            PrototypeID prototypeID = new PrototypeID();
            bool flag = true;
            if (first == VI.Application)
            {
                prototypeID = new PrototypeID(IndexerValue.ViewInvocation(this.RemoveReg().InstantiateWrapper()[first].AsId, out flag));
            }
            else if (ValueId.InArray(first, new VI[]
			{
				VI.CoilType,
				VI.NumberOfCircuitsOut,
				VI.FinMaterial
			}))
            {
                prototypeID = new PrototypeID(IndexerValue.PopInvocation(this.RemoveReg(), first, out flag));
                // A PopInvocation result equal to one specific text is replaced by another text
                // before it is stored.
                if (prototypeID.ToString() == ImporterMessageConfig.InvokeGlobal(41540))
                {
                    prototypeID = new PrototypeID(ImporterMessageConfig.InvokeGlobal(118470));
                }
            }

            else if (ValueId.InArray(first, new VI[]
			{
				VI.Split,
				VI.Connections,
				VI.CasingMaterial,
				VI.CasingThickness,
				VI.ConnectionSize,
				VI.Ep,
				VI.Sp
			}))
            {
                prototypeID = this.LoginReg(first);
            }
            else if (this.RemoveReg().InstantiateWrapper()[first] is ParserAttrRole)
            {
                // Numeric values of the ParserAttrRole kind are stored as doubles.
                // DescriptorMappingSerializer values are stored as ints below, which truncates
                // nothing because AsInt is read directly.
                prototypeID = new PrototypeID(this.RemoveReg().InstantiateWrapper()[first].AsDouble);
            }
            else
            {
                if (!(this.RemoveReg().InstantiateWrapper()[first] is DescriptorMappingSerializer))
                {
                    flag = false;
                }
                else
                {
                    prototypeID = new PrototypeID(this.RemoveReg().InstantiateWrapper()[first].AsInt);
                }
            }
            if (!flag)
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(118478) + this.RemoveReg().InstantiateWrapper()[first].Description.ToLower() + ImporterMessageConfig.InvokeGlobal(2804) + this.RemoveReg().InstantiateWrapper()[first].AsReportString);
            }
            value2[0, indexOf_cont, flags_tag] = prototypeID;
        }
        /// <summary>
        /// Fills column 2, cells 3 to 11, of the first formula object. Cell 9 is the caller's value
        /// rather than a selection field.
        /// </summary>
        private void ManageReg(double first)
        {
            this.CloneReg(VI.Fh, 2, 3);
            this.CloneReg(VI.Fl, 2, 4);
            this.CloneReg(VI.COut, 2, 5);
            this.CloneReg(VI.MaxOut, 2, 6);
            this.CloneReg(VI.Sp1Out, 2, 7);
            this.CloneReg(VI.Sp2Out, 2, 8);
            this.InstantiateReg()[0, 2, 9] = new PrototypeID(first);
            this.CloneReg(VI.DuctFlangeLengthOut, 2, 10);
            this.CloneReg(VI.LOut, 2, 11);
        }
        /// <summary>
        /// Application is saved and temporarily remapped: Desaturation is treated as ChilledWater
        /// and HotWaterBooster as HotWater. Every write below, including cell 577 and the cell-15
        /// decision, sees the remapped value. The finally block restores the original even when a
        /// conversion or check throws.
        /// </summary>
        private void QueryReg(double task)
        {
            VI id = this.RemoveReg().InstantiateWrapper()[VI.Application].AsId;
            try
            {
                if (id == VI.Desaturation)
                {
                    this.RemoveReg().InstantiateWrapper()[VI.Application].AsId = VI.ChilledWater;
                }
                else if (id == VI.HotWaterBooster)
                {
                    this.RemoveReg().InstantiateWrapper()[VI.Application].AsId = VI.HotWater;
                }
                if (this.RemoveReg().InstantiateWrapper()[VI.TubeInterior].AsId == VI.Rifled)
                {
                    // Cell 575 gets one text for Rifled tubes and the other otherwise. LoginReg
                    // uses the same pair of texts for Split and Connections.
                    this.EnableReg()[0, 2, 575] = new PrototypeID(ImporterMessageConfig.InvokeGlobal(112990));
                }
                else
                {
                    this.EnableReg()[0, 2, 575] = new PrototypeID(ImporterMessageConfig.InvokeGlobal(27932));
                }
                this.EnableReg()[0, 2, 576] = new PrototypeID(1);
                this.CountReg(VI.Application, 2, 577);
                this.CountReg(VI.CoilType, 2, 578);
                this.CountReg(VI.Rows, 2, 579);
                this.CountReg(VI.NumberOfCircuitsOut, 2, 580);
                this.CountReg(VI.FinSpacing, 2, 581);
                this.CountReg(VI.FinHeight, 2, 582);
                this.CountReg(VI.FinLength, 2, 583);
                this.CountReg(VI.TubeWallThickness, 2, 584);
                this.CountReg(VI.FinMaterial, 2, 585);
                this.CountReg(VI.FinThicknessOut, 2, 586);
                this.EnableReg()[0, 2, 589] = new PrototypeID(task);
                this.CountReg(VI.CasingMaterial, 2, 590);
                this.CountReg(VI.CasingThickness, 2, 591);
                // CasingMaterial and CasingThickness are written twice, to cells 590/592 and
                // 591/593, with identical values.
                this.CountReg(VI.CasingMaterial, 2, 592);
                this.CountReg(VI.CasingThickness, 2, 593);
                this.CountReg(VI.Ep, 2, 597);
                this.CountReg(VI.Sp, 2, 598);
                this.CountReg(VI.Connections, 2, 601);
                this.CountReg(VI.Split, 2, 605);
                this.CountReg(VI.ConnectionSize, 2, 612);
                // All five column-5 texts in cells 508 to 512 must match their expected strings,
                // ignoring case, or the call aborts. This runs after LoadValues and the writes
                // above, but before any formulas are run.
                if (!this.EnableReg()[0, 5, 508].RatePage().Equals(ImporterMessageConfig.InvokeGlobal(109046), StringComparison.OrdinalIgnoreCase) || !this.EnableReg()[0, 5, 509].RatePage().Equals(ImporterMessageConfig.InvokeGlobal(41840), StringComparison.OrdinalIgnoreCase) || !this.EnableReg()[0, 5, 510].RatePage().Equals(ImporterMessageConfig.InvokeGlobal(41840), StringComparison.OrdinalIgnoreCase) || !this.EnableReg()[0, 5, 511].RatePage().Equals(ImporterMessageConfig.InvokeGlobal(41846), StringComparison.OrdinalIgnoreCase) || !this.EnableReg()[0, 5, 512].RatePage().Equals(ImporterMessageConfig.InvokeGlobal(41846), StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(118544));
                }

                // Column 5 and column 6 of cells 227, 230 and 231 receive the two mappings for
                // three sizes: five-eighths, one-half and three-eighths.
                this.EnableReg()[0, 5, 227] = new PrototypeID(InterpreterIssuerConsumer.CallMapping(VI.FiveEighths));
                this.EnableReg()[0, 6, 227] = new PrototypeID(InterpreterIssuerConsumer.VerifyMapping(VI.FiveEighths));
                this.EnableReg()[0, 5, 230] = new PrototypeID(InterpreterIssuerConsumer.CallMapping(VI.OneHalf));
                this.EnableReg()[0, 6, 230] = new PrototypeID(InterpreterIssuerConsumer.VerifyMapping(VI.OneHalf));
                this.EnableReg()[0, 5, 231] = new PrototypeID(InterpreterIssuerConsumer.CallMapping(VI.ThreeEighths));
                this.EnableReg()[0, 6, 231] = new PrototypeID(InterpreterIssuerConsumer.VerifyMapping(VI.ThreeEighths));

                this.PrepareReg(VI.CoilType, 2, 10);
                this.PrepareReg(VI.Rows, 2, 11);
                this.PrepareReg(VI.FinHeight, 2, 12);
                this.PrepareReg(VI.FinLength, 2, 13);
                this.PrepareReg(VI.HeaderDiameter, 2, 14);
                // Cell 15 becomes 0 when ConnectMapping is false, 1 for SteamDistributing or
                // DirectExpansion, and 2 otherwise. Because of the remapping above, Desaturation
                // lands in the 2 case.
                if (!this.RemoveReg().ConnectMapping())
                {
                    this.IncludeReg()[0, 2, 15] = new PrototypeID(0);
                }
                else if (this.RemoveReg().InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing || this.RemoveReg().InstantiateWrapper()[VI.Application].AsId == VI.DirectExpansion)
                {
                    this.IncludeReg()[0, 2, 15] = new PrototypeID(1);
                }
                else
                {
                    this.IncludeReg()[0, 2, 15] = new PrototypeID(2);
                }
                
            }
            finally
            {
                this.RemoveReg().InstantiateWrapper()[VI.Application].AsId = id;
            }
        }
        /// <summary>
        /// CoilType bypasses ConcatReg and is stored as the numeric form of its id. ConcatReg would
        /// instead use the PopInvocation lookup and text substitution. All other ids go through
        /// ConcatReg into the ProccesorIdentifierResolver.
        /// </summary>
        private void PrepareReg(VI config, int version_col, int min_rule)
        {
            if (config == VI.CoilType)
            {
                this.IncludeReg()[0, version_col, min_rule] = new PrototypeID(ValueId.ToDouble(this.RemoveReg().InstantiateWrapper()[config].AsId));
                return;
            }
            this.ConcatReg(config, version_col, min_rule, this.IncludeReg());
        }
        /// <summary>
        /// Routes a value into the ComposerExceptionStruct used by PublishReg.
        /// </summary>
        private void CloneReg(VI instance, int bstart, int dir_high)
        {
            this.ConcatReg(instance, bstart, dir_high, this.InstantiateReg());
        }
        /// <summary>
        /// Routes a value into the ServiceSpecification used by AwakeReg.
        /// </summary>
        private void CountReg(VI setup, int visitorstart, int lengthfield)
        {
            this.ConcatReg(setup, visitorstart, lengthfield, this.EnableReg());
        }
        /// <summary>
        /// Derives cell values for ids that have no direct stored form. Any id not handled here
        /// throws, so ConcatReg must only send the ids listed in its third branch.
        /// </summary>
        private PrototypeID LoginReg(VI res)
        {
            PrototypeID result;

            switch (res)
            {

                case VI.Split:
                    if (this.RemoveReg().InstantiateWrapper()[res].AsId == VI.None)
                    {
                        result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(27932));
                    }
                    else
                    {
                        result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(112990));
                    }
                    break;
                case VI.Connections:
                    // Both conditions are needed: OppositeEnd or DualSupply connections get the
                    // first text only when the style is not Thermicoil.
                    if (ValueId.InArray(this.RemoveReg().InstantiateWrapper()[res].AsId, new VI[]
					{
						VI.OppositeEnd,
						VI.DualSupply
					}) && this.RemoveReg().InstantiateWrapper()[VI.Style].AsId != VI.Thermicoil)

                    {
                        result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(112990));
                    }
                    else
                    {
                        result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(27932));
                    }
                    break;
                case VI.CasingMaterial:
                    switch (this.RemoveReg().InstantiateWrapper()[res].AsId)
                    {
                        case VI.PointZeroNineThickCopper:
                        case VI.PointZeroSixThickCopper:
                            result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(40108));
                            break;
                        case VI.EighteenGaStainlessSteel:
                        case VI.SixteenGaStainlessSteel:
                            result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(8474));
                            break;
                        default:
                            result = new PrototypeID(ImporterMessageConfig.InvokeGlobal(118658));
                            break;
                    }
                    break;
                // Thickness follows CasingMaterial, not the CasingThickness value itself. Any
                // material not listed, SixteenGaStainlessSteel included, yields 16.
                case VI.CasingThickness:
                    switch (this.RemoveReg().InstantiateWrapper()[VI.CasingMaterial].AsId)
                    {
                        case VI.FourteenGaGalvSteel:
                            result = new PrototypeID(14);
                            break;
                        case VI.PointZeroSixThickCopper:
                            result = new PrototypeID(0.06);
                            break;
                        case VI.PointZeroNineThickCopper:
                            result = new PrototypeID(0.09);
                            break;
                        case VI.EighteenGaGalvSteel:
                        case VI.EighteenGaStainlessSteel:
                            result = new PrototypeID(18);
                            break;
                        default:
                            result = new PrototypeID(16);
                            break;
                    }
                    break;
                case VI.ConnectionSize:
                    {
                        // Uses the larger of supply and return sizes; for example, 1.5 and 2 give
                        // 2. A non-zero size is checked against the limit from DefineMapping,
                        // computed from header presence, connection type and coil type. When
                        // CompareException returns -1 for that pair, the call throws with the size
                        // formatted away from zero.
                        double num = this.RemoveReg().InstantiateWrapper()[VI.SupplyConnSizeOut].AsDouble;
                        double num2 = this.RemoveReg().InstantiateWrapper()[VI.ReturnConnSizeOut].AsDouble;
                        result = new PrototypeID(Math.Max(num, num2));
                        if (result.StopPage() != 0.0 && SerializerWrapperMap.CompareException(result.StopPage(), CompareOp.Eq, InterpreterIssuerConsumer.DefineMapping((this.RemoveReg().InstantiateWrapper()[VI.Header].AsId != VI.None), this.RemoveReg().InstantiateWrapper()[VI.ConnectionType].AsId, this.RemoveReg().InstantiateWrapper()[VI.CoilType].AsId), 0.0) == -1)
                        {
                            throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(118664), this.RemoveReg().InstantiateWrapper()[VI.ReturnConnSizeOut].FormatForMessage(result.StopPage(), RoundMethod.AwayFromZero)));
                        }
                        // Applied after the check, so a zero size skips validation and is then
                        // raised to 0.75, as is any size up to 0.75.
                        if (result.StopPage() <= 0.75)
                        {
                            result = new PrototypeID(0.75);
                        }
                        break;
                    }
                case VI.Ep:
                    // Ep and Sp are the plain averages of their two output values; for example, 3
                    // and 5 give 4.
                    result = new PrototypeID((this.RemoveReg().InstantiateWrapper()[VI.Ep1Out].AsDouble + this.RemoveReg().InstantiateWrapper()[VI.Ep2Out].AsDouble) / 2.0);
                    break;
                case VI.Sp:
                    result = new PrototypeID((this.RemoveReg().InstantiateWrapper()[VI.Sp1Out].AsDouble + this.RemoveReg().InstantiateWrapper()[VI.Sp2Out].AsDouble) / 2.0);
                    break;
                default:
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(118756) + ValueId.GetDescription(res));
            }
            return result;
        }
    }
}
