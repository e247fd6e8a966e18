/*
 * Scales the base coil model's tube-side heat-transfer and pressure-drop results by factors that
 * depend on the TubeInterior value, and adjusts the stored outputs after a run. Each override
 * reads a mass flux and the interior setting, asks DefineValue, CheckValue or LogoutValue for a
 * factor, and multiplies the base class result by it. Those factors also depend on shared fields
 * and on StopValue, ReflectWrapper and CancelFilter. The backsolve hooks and RetrieveOutputs act
 * differently when SortWrapper is true. MapValue separately filters a list of value ids against
 * two arrays and throws if any id is in neither.
 */
namespace CoilSelectorAssembly.Consumers
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public partial class InterpreterIssuerConsumer : SelneRo.Identifiers.PrinterID, SelneRo.Select.ProductItems.IProductItem
    {

        /// <summary>
        /// Walks the list from the last index down, so if RunTest drops the entry at an index, the
        /// indices still to visit do not shift. At the first id that InvokeValue flags as invalid,
        /// it stops and makes a second full pass to collect the names of every flagged id for the
        /// exception message.
        /// </summary>
        private void MapValue(CoilSelectorAssembly.Configurations.HelperTokenConfig key)
        {
            bool invalid = false;
            for (int index = key.Count - 1; index >= 0; index--)
            {
                bool remove = InvokeValue(key[index], out invalid);
                if (invalid)
                {
                    break;
                }
                if (remove)
                {
                    key.RunTest(index);
                }
            }
            if (invalid)
            {
                List<string> invalidNames = new List<string>();
                for (int i = key.Count - 1; i >= 0; i--)
                {
                    InvokeValue(key[i], out invalid);
                    if (invalid)
                    {
                        invalidNames.Add(SelneRo.Select.Values.ValueId.ToXml(key[i]));
                    }
                }
                throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(33472) + PelmeBex.Select.General.StrLib.Join(invalidNames, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(19738)));
            }
        }

        /// <summary>
        /// Sorts an id into three groups. Ids in _StructMapping return false, and this check runs
        /// first, so an id in both arrays is kept. Ids only in authenticationMapping return true.
        /// Ids in neither return false and set selection to true.
        /// </summary>
        public bool InvokeValue(SelneRo.Select.Values.VI key, out bool selection)
        {
            selection = false;
            if (SelneRo.Select.Values.ValueId.InArray(key, _StructMapping))
            {
                return false;
            }
            if (SelneRo.Select.Values.ValueId.InArray(key, authenticationMapping))
            {
                return true;
            }
            selection = true;
            return false;
        }

        /// <summary>
        /// True only for a Condenser application when m_InterpreterMapping is exactly zero.
        /// </summary>
        public bool InterruptValue()
        {
            return ((this.m_InterpreterMapping == 0) && (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId == SelneRo.Select.Values.VI.Condenser));
        }

        /// <summary>
        /// For a condenser with m_InterpreterMapping non-zero, this is always true. When it is
        /// zero, InterruptValue is true, so the result also needs AutoSelectSubcooler set to No.
        /// Any other application gives false.
        /// </summary>
        public bool MoveValue()
        {
            return ((this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId == SelneRo.Select.Values.VI.Condenser) && (!this.InterruptValue() || (this.InstantiateWrapper()[SelneRo.Select.Values.VI.AutoSelectSubcooler].AsId == SelneRo.Select.Values.VI.No)));
        }

        protected override double GetRefHeatTransferMultiplier()
        {
            // Converts _FilterWrapper from kg/(s·m²) to lb/(s·ft²), then multiplies by 3600 and
            // divides by 1000. A converted value of 1.0 becomes 3.6. The film-coefficient
            // overrides below use m_AttrWrapper instead.
            double massFlux = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerSecondSquareMeter, SelneRo.Select.General.UM.PoundsPerSecondSquareFoot, this._FilterWrapper) * (60.0 * 60.0) / 1000.0;
            return (this.DefineValue(this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeInterior].AsId, massFlux) * base.GetRefHeatTransferMultiplier());
        }

        protected override double GetRefStraightTubeFrictionPressureDropMultiplier()
        {
            double massFlux = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerSecondSquareMeter, SelneRo.Select.General.UM.PoundsPerSecondSquareFoot, this._FilterWrapper) * (60.0 * 60.0) / 1000.0;
            // Uses the friction factor from CheckValue, whereas the straight-tube total below uses
            // LogoutValue.
            return (this.CheckValue(this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeInterior].AsId, massFlux) * base.GetRefStraightTubeFrictionPressureDropMultiplier());
        }

        protected override double GetRefStraightTubePressureDropMultiplier()
        {
            double massFlux = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerSecondSquareMeter, SelneRo.Select.General.UM.PoundsPerSecondSquareFoot, this._FilterWrapper) * (60.0 * 60.0) / 1000.0;
            return (this.LogoutValue(this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeInterior].AsId, massFlux) * base.GetRefStraightTubePressureDropMultiplier());
        }

        /// <summary>
        /// Picks a factor by tube interior. The token argument is used only in the Rifled and
        /// default branches; Turbulators relies on _CreatorWrapper and the fluid in m_Parser.
        /// Whatever branch runs, the last step applies an extra 1.77 when ReflectWrapper is true
        /// and StopValue is not FiveSixteenths.
        /// </summary>
        private double DefineValue(SelneRo.Select.Values.VI spec, double token)
        {
            double multiplier;
            SelneRo.Select.Values.VI interior = spec;
            switch (interior)
            {
                case SelneRo.Select.Values.VI.Turbulators:
                    if (this.m_Parser == SelneRo.Select.Values.VI.Water)
                    {
                        // Water uses three ranges. Below 4400 it uses a cubic, from 4400 to 18000
                        // inclusive a quartic scaled by 1.74, and above that a constant. At
                        // _CreatorWrapper = 0 the cubic gives 0.174.
                        if (this._CreatorWrapper < 4400.0)
                        {
                            multiplier = ((((1.337086E-11 * this._CreatorWrapper) - 2.745887E-07) * this._CreatorWrapper) + 0.001465382) * this._CreatorWrapper + 0.174;
                            break;
                        }
                        if (this._CreatorWrapper > 18000.0)
                        {
                            multiplier = 2.16048809724;
                        }
                        else
                        {
                            multiplier = 1.74 * (((((-4.198701E-17 * this._CreatorWrapper) + 1.499752E-12) * this._CreatorWrapper - 6.751949E-09) * this._CreatorWrapper - 0.00017245) * this._CreatorWrapper + 2.194466);
                        }
                        break;
                    }
                    // Both glycols share one curve: a quadratic below 900, a quartic up to 4100
                    // and a constant above. Every range is then scaled by 1.74, so 0 gives 0.1 ×
                    // 1.74 = 0.174 and anything over 4100 gives about 1.7505.
                    if (SelneRo.Select.Values.ValueId.InArray(this.m_Parser, new SelneRo.Select.Values.VI[] { SelneRo.Select.Values.VI.EthyleneGlycol, SelneRo.Select.Values.VI.PropyleneGlycol }))
                    {
                        if (this._CreatorWrapper < 900.0)
                        {
                            multiplier = 1.07881E-06 * this._CreatorWrapper * this._CreatorWrapper + 0.1;
                        }
                        else if (this._CreatorWrapper > 4100.0)
                        {
                            multiplier = 1.00600975;
                        }
                        else
                        {
                            multiplier = (((((-6.176978E-14 * this._CreatorWrapper) + 8.121241E-10) * this._CreatorWrapper - 3.74331E-06) * this._CreatorWrapper + 0.006859432) * this._CreatorWrapper - 2.719081);
                        }
                        multiplier *= 1.74;
                        break;
                    }
                    // Other fluids use a constant 1.5 above 5100 and a cubic otherwise, starting
                    // at 0.1742127 for zero.
                    if (this._CreatorWrapper > 5100.0)
                    {
                        multiplier = 1.5;
                        break;
                    }
                    multiplier = (((8.542488E-13 * this._CreatorWrapper) - 5.715757E-08) * this._CreatorWrapper + 0.0005292249) * this._CreatorWrapper + 0.1742127;
                    break;

                case SelneRo.Select.Values.VI.Rifled:
                    // When ReflectWrapper or CancelFilter is true, FiveSixteenths uses a quartic
                    // in token below 350 and a line from 350 up. At 350 the line gives 1.814305.
                    // Any other size gets 1.45.
                    if (this.ReflectWrapper() || this.CancelFilter())
                    {
                        if (this.StopValue() == SelneRo.Select.Values.VI.FiveSixteenths)
                        {
                            if (token < 350.0)
                            {
                                multiplier = ((((-7.3956E-11 * Math.Pow(token, 4.0)) + (1.1346E-07 * Math.Pow(token, 3.0))) - (6.2675E-05 * Math.Pow(token, 2.0))) + (0.013204 * token)) + 1.1192;
                            }
                            else
                            {
                                multiplier = (-0.0013677 * token) + 2.293;
                            }
                        }
                        else
                        {
                            multiplier = 1.45;
                        }
                        break;
                    }
                    // Token is raised to a negative power here, so it must be positive.
                    if (this.StopValue() == SelneRo.Select.Values.VI.FiveSixteenths)
                    {
                        multiplier = 1.5256 * Math.Pow(token, -0.0103);
                        break;
                    }
                    // The refrigerant sets the base factor to 1.63 or 1.3, and the m_UtilsWrapper
                    // / m_SystemFilter ratio then scales it. R410A below 1788 gives 1.63 × 1.45 =
                    // 2.3635, and another refrigerant at or above 1788 gives 1.3 × 1.3 = 1.69.
                    if ((this.m_Status == SelneRo.Select.Values.VI.R407C) || (this.m_Status == SelneRo.Select.Values.VI.R410A))
                    {
                        multiplier = 1.63;
                    }
                    else
                    {
                        multiplier = 1.3;
                    }
                    if (((this.m_UtilsWrapper / this.m_SystemFilter) >= 1788.0))
                    {
                        multiplier *= 1.3;
                        break;
                    }
                    multiplier *= 1.45;
                    break;

                default:
                    // Only FiveSixteenths without CancelFilter and with ReflectWrapper departs
                    // from 1.0. It uses a cubic below 377.5 and 1.29 from there up.
                    if (this.StopValue() == SelneRo.Select.Values.VI.FiveSixteenths && !this.CancelFilter())
                    {
                        if (this.ReflectWrapper())
                        {
                            if (token < 377.5)
                            {
                                multiplier = ((1.442E-08 * Math.Pow(token, 3.0)) - (1.704E-05 * Math.Pow(token, 2.0))) + (0.006696 * token) + 0.4132;
                            }
                            else
                            {
                                multiplier = 1.29;
                            }
                        }
                        else
                        {
                            multiplier = 1.0;
                        }
                    }
                    else
                    {
                        multiplier = 1.0;
                    }
                    break;
            }
            // This step also covers the Rifled and default branches. A default interior of another
            // size with ReflectWrapper becomes 1.77, and the Rifled value of 1.45 becomes 2.5665.
            if (this.ReflectWrapper() && this.StopValue() != SelneRo.Select.Values.VI.FiveSixteenths)
            {
                multiplier *= 1.77;
            }
            return multiplier;
        }

        /// <summary>
        /// Every interior except Smooth gets the linear factor, Turbulators included, but only for
        /// FiveSixteenths without CancelFilter. With pred = 1000 the factor is 1.7237 − 0.099536 =
        /// 1.624164.
        /// </summary>
        private double CheckValue(SelneRo.Select.Values.VI task, double pred)
        {
            double multiplier;
            if (this.StopValue() == SelneRo.Select.Values.VI.FiveSixteenths && !this.CancelFilter())
            {
                if (task == SelneRo.Select.Values.VI.Smooth)
                {
                    multiplier = 1.0;
                }
                else
                {
                    multiplier = (-9.9536E-05 * pred) + 1.7237;
                }
            }
            else
            {
                multiplier = 1.0;
            }
            return multiplier;
        }

        /// <summary>
        /// Gives the straight-tube pressure-drop factor. Interiors other than Turbulators and
        /// Rifled always get 1.0.
        /// </summary>
        private double LogoutValue(SelneRo.Select.Values.VI value, double result)
        {
            double multiplier;
            SelneRo.Select.Values.VI interior = value;
            switch (interior)
            {
                case SelneRo.Select.Values.VI.Turbulators:
                    // Below 597 the factor is 1.0. At 597 the log formula gives about 1.0007, so
                    // the two pieces nearly meet. At _CreatorWrapper = 1000 it gives 1.87 /
                    // (1/1.919 + 0.3) ≈ 2.28.
                    if (this._CreatorWrapper < 597.0)
                    {
                        multiplier = 1.0;
                        break;
                    }
                    multiplier = 1.87 / (1.0 / ((-2.484 * Math.Log(1.0 / this._CreatorWrapper)) - 15.24) + 0.3);
                    break;

                case SelneRo.Select.Values.VI.Rifled:
                    // For FiveSixteenths without CancelFilter, the factor is floored at 1.0 and
                    // then scaled by 1.1, so it is never below 1.1. Every other Rifled case gets
                    // 1.32.
                    if (this.StopValue() == SelneRo.Select.Values.VI.FiveSixteenths && !this.CancelFilter())
                    {
                        if (this.ReflectWrapper())
                        {
                            multiplier = 1.0;
                        }
                        else
                        {
                            multiplier = 2.9583 * Math.Pow(result, -0.1577);
                        }
                        multiplier = Math.Max(1.0, multiplier) * 1.1;
                    }
                    else
                    {
                        multiplier = 1.32;
                    }
                    break;

                default:
                    multiplier = 1.0;
                    break;
            }
            return multiplier;
        }

        protected override double GetTubeSideNonWaterFilmHeatTransferCoef(double var1, double reg, double state, double item2, double attr3, double instance4, double last5, double ivk6, double reg7, double ord8, double var19, double token10)
        {
            // Uses m_AttrWrapper, not _FilterWrapper, for the mass flux, with the same unit
            // conversion and ×3600/1000 scaling as the refrigerant multipliers.
            double massFlux = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerSecondSquareMeter, SelneRo.Select.General.UM.PoundsPerSecondSquareFoot, this.m_AttrWrapper) * (60.0 * 60.0) / 1000.0;
            return (base.GetTubeSideNonWaterFilmHeatTransferCoef(var1, reg, state, item2, attr3, instance4, last5, ivk6, reg7, ord8, var19, token10) * this.DefineValue(this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeInterior].AsId, massFlux));
        }

        protected override double GetTubeSideWaterFilmHeatTransferCoef(double value, double reg, double helper, double reference2, double reference3, double token4, double result5, double value6, double last7, double map8)
        {
            // Applies the same DefineValue factor as the non-water coefficient, computed from the
            // same m_AttrWrapper flux.
            double massFlux = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.KiloGramsPerSecondSquareMeter, SelneRo.Select.General.UM.PoundsPerSecondSquareFoot, this.m_AttrWrapper) * (60.0 * 60.0) / 1000.0;
            return (base.GetTubeSideWaterFilmHeatTransferCoef(value, reg, helper, reference2, reference3, token4, result5, value6, last7, map8) * this.DefineValue(this.InstantiateWrapper()[SelneRo.Select.Values.VI.TubeInterior].AsId, massFlux));
        }

        /// <summary>
        /// When SortWrapper is true, the base pressure-drop loading is skipped entirely.
        /// </summary>
        protected override void LoadDeltaPForBacksolve()
        {
            if (!this.SortWrapper())
            {
                base.LoadDeltaPForBacksolve();
            }
        }

        protected override void LoadInputs()
        {
            base.LoadInputs();
        }

        /// <summary>
        /// Sets m_TokenizerTest on the AssetMapping result before the base iteration runs. The cast
        /// throws InvalidCastException if that object is not an ExpressionTest.
        /// </summary>
        protected override void LoadJGuessForBacksolveIteration(double config)
        {
            ((CoilSelectorAssembly.Mocks.ExpressionTest)this.AssetMapping()).m_TokenizerTest = true;
            base.LoadJGuessForBacksolveIteration(config);
        }

        protected override void RetrieveOutputs()
        {
            base.RetrieveOutputs();
            // For an Unknown correlation under SortWrapper, m_ServerTest replaces the wet
            // heat-transfer factor. _Decorator is first divided by the old wet pressure-drop
            // factor, and only then is that factor recomputed from AirPressureDrop, so the order
            // of these lines matters.
            if (((this.InstantiateWrapper()[SelneRo.Select.Values.VI.Correlation].AsId == SelneRo.Select.Values.VI.Unknown) && this.SortWrapper()))
            {
                this.InstantiateWrapper()[SelneRo.Select.Values.VI.AirsideHeatTransferWetFactor].AsDouble = ((CoilSelectorAssembly.Mocks.ExpressionTest)this.AssetMapping()).m_ServerTest;
                this._Decorator = this._Decorator / this.InstantiateWrapper()[SelneRo.Select.Values.VI.AirsidePressureDropWetFactor].AsDouble;
                this.InstantiateWrapper()[SelneRo.Select.Values.VI.AirsidePressureDropWetFactor].AsDouble = this.InstantiateWrapper()[SelneRo.Select.Values.VI.AirPressureDrop].AsMetric / this._Decorator;
            }
            // Stores the fluid temperature change as a magnitude, so entering 12 and leaving 7
            // give 5 either way round.
            if ((this.CancelFilter() || (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId == SelneRo.Select.Values.VI.Desaturation)))
            {
                this.InstantiateWrapper()[SelneRo.Select.Values.VI.FluidDeltaTempOut].AsMetric = Math.Abs(this.InstantiateWrapper()[SelneRo.Select.Values.VI.EnteringFluidTemp].AsMetric - this.InstantiateWrapper()[SelneRo.Select.Values.VI.LeavingFluidTemp].AsMetric);
            }
            switch (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId)
            {
                case SelneRo.Select.Values.VI.Condenser:
                case SelneRo.Select.Values.VI.HotGasReheat:
                    // Sets the leaving temperature to the condensing temperature minus subcooling,
                    // so 45 and 5 give 40.
                    this.InstantiateWrapper()[SelneRo.Select.Values.VI.LeavingRefTemp].AsDouble = this.InstantiateWrapper()[SelneRo.Select.Values.VI.CondensingTemp].AsDouble - this.InstantiateWrapper()[SelneRo.Select.Values.VI.Subcooling].AsDouble;
                    break;

                case SelneRo.Select.Values.VI.DirectExpansion:
                    // Writes a percentage: with m_MapperWrapper 5, predicateWrapper 8 and
                    // visitorWrapper 11, the result is 100 × 3 / 6 = 50.
                    this.InstantiateWrapper()[SelneRo.Select.Values.VI.RefPressureDropPerDeltaTemp].AsDouble = (100.0 * (predicateWrapper - m_MapperWrapper)) / (visitorWrapper - m_MapperWrapper);
                    this.InstantiateWrapper()[SelneRo.Select.Values.VI.EnteringSaturatedRefrigerantTemp].AsMetric = predicateWrapper;
                    // Converts m_ClassWrapper from watts to tons of cooling and divides it by
                    // m_SystemFilter.
                    this.InstantiateWrapper()[SelneRo.Select.Values.VI.CircuitLoad].AsDouble = SelneRo.Select.General.Measure.Convert(SelneRo.Select.General.UM.Watts, SelneRo.Select.General.UM.TonsCooling, this.m_ClassWrapper)/m_SystemFilter;
                    break;
            }

            UpdateValue(this.InstantiateWrapper());
            // A direct-expansion coil with any header other than None reports a supply connection
            // size of zero.
            if ((this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId == SelneRo.Select.Values.VI.DirectExpansion) && (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Header].AsId != SelneRo.Select.Values.VI.None))
            {
                this.InstantiateWrapper()[SelneRo.Select.Values.VI.SupplyConnSizeOut].AsDouble = 0.0;
            }
        }

        protected override void CalcConnSizes()
        {
            base.CalcConnSizes();
            // Runs after the base sizing. When MapInfo holds for the supply size against 0.0 but
            // not for the return size, _RecordFilter is copied into m_ServerFilter. The mirrored
            // case copies the other way, and for that direction ReflectWrapper also qualifies.
            if ((SelneRo.States.EventTestStatus.MapInfo(this.InstantiateWrapper()[SelneRo.Select.Values.VI.SupplyConnSize].AsDouble, 0.0) && !SelneRo.States.EventTestStatus.MapInfo(this.InstantiateWrapper()[SelneRo.Select.Values.VI.ReturnConnSize].AsDouble, 0.0)) && (this.CancelFilter() || (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId == SelneRo.Select.Values.VI.Desaturation)))
            {
                this.m_ServerFilter = this._RecordFilter;
            }
            else if ((!SelneRo.States.EventTestStatus.MapInfo(this.InstantiateWrapper()[SelneRo.Select.Values.VI.SupplyConnSize].AsDouble, 0.0) && SelneRo.States.EventTestStatus.MapInfo(this.InstantiateWrapper()[SelneRo.Select.Values.VI.ReturnConnSize].AsDouble, 0.0)) && (this.ReflectWrapper() || this.CancelFilter() || (this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId == SelneRo.Select.Values.VI.Desaturation)))
            {
                this._RecordFilter = this.m_ServerFilter;
            }
        }

        /// <summary>
        /// Resolves SameEndOnly and Any from the parity of NumberOfPasses: 3 passes give
        /// OppositeEnd and 4 give SameEnd. A negative odd count also leaves a non-zero remainder,
        /// so it gives OppositeEnd. Every other Connections value is copied to ConnectionsOut
        /// unchanged.
        /// </summary>
        public static void UpdateValue(SelneRo.States.ConsumerInvocation def)
        {
            SelneRo.Select.Values.VI id = def[SelneRo.Select.Values.VI.Connections].AsId;
            switch (id)
            {
                case SelneRo.Select.Values.VI.SameEndOnly:
                case SelneRo.Select.Values.VI.Any:
                    if ((def[SelneRo.Select.Values.VI.NumberOfPasses].AsInt % 2) != 0)
                    {
                        id = SelneRo.Select.Values.VI.OppositeEnd;
                    }
                    else
                    {
                        id = SelneRo.Select.Values.VI.SameEnd;
                    }
                    break;
            }
            def[SelneRo.Select.Values.VI.ConnectionsOut].AsId = id;
        }

        /// <summary>
        /// Under SortWrapper, the correlation on the AssetMapping object is forced to Custom
        /// instead of running the base fin setup.
        /// </summary>
        protected override void SetUpFinDesignForBacksolve()
        {
            if (this.SortWrapper())
            {
                this.AssetMapping().InstantiateWrapper()[SelneRo.Select.Values.VI.Correlation].AsId = SelneRo.Select.Values.VI.Custom;
            }
            else
            {
                base.SetUpFinDesignForBacksolve();
            }
        }

        /// <summary>
        /// Passes the ids from GetIdsByExternalId straight through.
        /// </summary>
        public SelneRo.Select.Values.VI[] RestartValue()
        {
            return this.GetIdsByExternalId();
        }
    }
}
