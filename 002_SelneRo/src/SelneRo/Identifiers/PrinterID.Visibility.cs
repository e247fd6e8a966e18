/*
 * Builds the list of value ids that a PrinterID exposes for a given visibility context, and
 * handles a few related state chores: copying filter fields between instances, lazily building a
 * table that maps not-done reasons to messages, and pushing fin settings into the companion object
 * returned by AssetMapping(). Every reading goes through InstantiateWrapper() indexed by a VI id.
 * Small predicate methods test Application, AnalysisMethod and Size, and GetVisibleIds combines
 * them with the context to decide which groups of ids to add. For the design whose name matches
 * message 3040, GetVisibleIds calls PrintWrapper before it asks the companion for its own visible
 * ids, so the companion is populated before that query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelneRo.Select;
using ProductItems = SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Candidates;
using CoilSelectorAssembly.Configurations;
using SelneRo.Listeners;
using CoilSelectorAssembly.Messages;

namespace SelneRo.Identifiers
{
    public partial class PrinterID : QueueInvocationCandidate
    {
        /// <summary>
        /// Reads InputStage as an int. The value 110 is handled separately: it returns the inverse
        /// of overridevisitor, so it is true by default. Any other stage is compared against
        /// v_counter. For example, stage 3 with v_counter 2 gives true, and with v_counter 4 gives
        /// false.
        /// </summary>
        protected bool UpdateWrapper(int v_counter, bool overridevisitor = false)
        {
            int quit = InstantiateWrapper()[VI.InputStage].AsInt;

            if (quit == 110)
            {
                return !overridevisitor;
            }
            else
            {
                return (quit >= v_counter);
            }
        }

        protected override void RequestHashBCoef()
        {
            // Passes a fixed numeric id straight to ReflectWatcher; nothing else happens here.
            ReflectWatcher(402255421);
        }

        public override void Assign(CoilSelectorAssembly.Mocks.ContextTaskMock spec)
        {

            // Base state is assigned first, and then the three filter fields are taken from the
            // same source.
            base.Assign(spec);

            // The cast goes through object, so spec must really be a PrinterID at runtime or the
            // cast throws InvalidCastException.
            PrinterID coil = (PrinterID)(object)spec;

            m_UtilsFilter = coil.m_UtilsFilter;
            _CallbackFilter = coil._CallbackFilter;
            tokenizerFilter = coil.tokenizerFilter;
        }

        public override void RefreshCalculatedValues()
        {
            base.RefreshCalculatedValues(); 

            // Runs after the base refresh, so Notes ends up holding whatever RatingNotes contains
            // once the base has finished.
            InstantiateWrapper()[VI.Notes].AsString = InstantiateWrapper()[VI.RatingNotes].AsString;

        }
        
        /// <summary>
        /// Fills the static connection table on the first call only. Later calls find it non-null
        /// and do nothing, so the message strings are fixed at the moment of that first call.
        /// </summary>
        private static void RestartWrapper()
        {            
            if (connection == null)
            {                
                connection = new Dictionary<GarrorixCoilNotDoneReason, String>();

                // Each reason is added exactly once; Dictionary.Add would throw if a key were
                // repeated.
                connection.Add(GarrorixCoilNotDoneReason.QsIsNan, ImporterMessageConfig.InvokeGlobal(3060));
                connection.Add(GarrorixCoilNotDoneReason.FluidProps, ImporterMessageConfig.InvokeGlobal(3082));
                connection.Add(GarrorixCoilNotDoneReason.SteamPressureDrop, ImporterMessageConfig.InvokeGlobal(3108));
                connection.Add(GarrorixCoilNotDoneReason.Lmtd, ImporterMessageConfig.InvokeGlobal(3150));
                connection.Add(GarrorixCoilNotDoneReason.EnteringSurfaceTemp, ImporterMessageConfig.InvokeGlobal(3162));
                connection.Add(GarrorixCoilNotDoneReason.LeavingSurfaceTemp, ImporterMessageConfig.InvokeGlobal(3208));
                connection.Add(GarrorixCoilNotDoneReason.BoundarySurfaceTemp, ImporterMessageConfig.InvokeGlobal(3252));
                connection.Add(GarrorixCoilNotDoneReason.InvalidSurfaceEnthalpy, ImporterMessageConfig.InvokeGlobal(3298));
                connection.Add(GarrorixCoilNotDoneReason.NotConverged, ImporterMessageConfig.InvokeGlobal(3350));
                connection.Add(GarrorixCoilNotDoneReason.InsufficientLoopCount, ImporterMessageConfig.InvokeGlobal(3380));
                connection.Add(GarrorixCoilNotDoneReason.DeterminingIfCoilIsDryWet, ImporterMessageConfig.InvokeGlobal(3430));
                connection.Add(GarrorixCoilNotDoneReason.RefPressureDropTooHigh, ImporterMessageConfig.InvokeGlobal(3494));
                connection.Add(GarrorixCoilNotDoneReason.InsufficientAreaForDesuperheating, ImporterMessageConfig.InvokeGlobal(3550));
                connection.Add(GarrorixCoilNotDoneReason.SubcoolingNotConverged, ImporterMessageConfig.InvokeGlobal(3626));
            }
        }

        

        /// <summary>
        /// Virtual, so a derived class can return a different type; this one returns
        /// DecoratorValue.
        /// </summary>
        public virtual Type GetCoilDesignClass()
        {
            return typeof(DecoratorValue);
        }

        public override HelperTokenConfig GetVisibleIds(ProductItems.VisibilityContext visContext)
        {
            // Starts from the base list and only adds to it. The only removal in this method is
            // UserCalculation, further down.
            HelperTokenConfig visIds = base.GetVisibleIds(visContext);

            // Read once up front and used later to decide whether FluidConc is shown.
            VI fluidType = InstantiateWrapper()[VI.FluidType].AsId;

            visIds.Add(VI.FinAndTubeDesign);

            // These inputs are added in every context, with no condition.
            visIds.AddRange(new VI[] { VI.AirFlow, VI.MeasuredAt, VI.FaceVelocity, VI.Size, VI.AnalysisMethod, VI.Application, VI.TubesHigh, VI.FinHeight, VI.FinLength, VI.TubeWallThickness, VI.EnteringDryBulb, VI.FinThickness, VI.FinMaterial, VI.TubeMaterial, VI.Comment, VI.ReturnBendEquivalentLength, VI.Connections, VI.CoilsPerBank, VI.AirFoulingFactor,VI.Altitude,VI.BarometricPressure });

            // Rows and FinSpacing are shown when Size is Specify, or in any Output context. Inside
            // that, MaxDroppedTubesPercent and NumberOfCircuits are left out when RevertWrapper is
            // true.
            if (ComputeWrapper() || visContext == ProductItems.VisibilityContext.Output)
            {
                visIds.AddRange(new VI[] { VI.Rows, VI.FinSpacing });

                if (!RevertWrapper())
                {
                    visIds.AddRange(new VI[] { VI.MaxDroppedTubesPercent, VI.NumberOfCircuits });
                }
            }

            // Target fields appear only when the size is not user-specified and a correlation is
            // known. TargetLeavingWetBulb is further gated by SortWrapper.
            if (!ComputeWrapper() && InstantiateWrapper()[VI.Correlation].AsId != VI.Unknown)
            {
                visIds.AddRange(new VI[] { VI.TargetCapacity, VI.TargetLeavingDryBulb, VI.AirPressureDropLimit, VI.FinSpacingLimit});

                if (SortWrapper())
                {
                    visIds.Add(VI.TargetLeavingWetBulb);
                }
            }

            // Entering wet bulb and humidity are listed only for NonInputXml, and only when
            // SortWrapper holds.
            if (SortWrapper() && visContext == ProductItems.VisibilityContext.NonInputXml)
            {
                visIds.AddRange(new VI[] { VI.EnteringWetBulb, VI.EnteringRelativeHumidity });
            }


            // Subcooler geometry is shown whenever DefineFilter holds; circuits and passes-out are
            // added only for Output.
            if (DefineFilter())
            {
                visIds.AddRange(new VI[] { VI.SubcoolerTubesInFace, VI.SubcoolerNumberOfPasses });
                
                if (visContext == ProductItems.VisibilityContext.Output)
                {
                    visIds.AddRange(new VI[] { VI.SubcoolerCircuits, VI.SubcoolerNumberOfPassesOut });
                }
            }

            // In the refrigerant branch, VisitWrapper is tested first. If it and ReflectWrapper
            // were both true, only the first group of temperatures would be added.
            if (CallWrapper())
            {
                visIds.AddRange(new VI[] { VI.Refrigerant, VI.RefFlowPattern });

                if (VisitWrapper())
                {
                    visIds.AddRange(new VI[] { VI.Superheat, VI.SuctionTemp, VI.LiquidTemp });
                }
                else if (ReflectWrapper())
                {
                    visIds.AddRange(new VI[] { VI.CondensingTemp, VI.SuctionTemp, VI.VaporTemp, VI.PassesAfterTripod });
                }

                if (visContext == ProductItems.VisibilityContext.NonInputXml)
                {
                    visIds.Add(VI.Subcooling);
                }

                if (CallFilter())
                {
                    visIds.Add(VI.RefMassFlow);
                }
            }

            // ReturnConnSize is shown whenever RevertWrapper is false. SupplyConnSize is also left
            // out when VisitWrapper is true.
            if (!RevertWrapper())
            {
                visIds.Add(VI.ReturnConnSize);
                if (!VisitWrapper())
                    visIds.Add(VI.SupplyConnSize);
            }

            // The steam inputs need both RevertWrapper and NonInputXml. If RevertWrapper holds in
            // another context, control falls through to the CancelFilter fluid branch instead.
            if (RevertWrapper() && visContext == ProductItems.VisibilityContext.NonInputXml)
            {
                visIds.AddRange(new VI[] { VI.SteamPressure, VI.SteamTemp });
            }
            else if (CancelFilter())
            {
                visIds.AddRange(new VI[] { VI.FluidFoulingFactor, VI.FluidThermalResistance, VI.FluidType, VI.FluidFlowRate, VI.EnteringFluidTemp, VI.LeavingFluidTemp, VI.FluidDeltaTemp});

                //only need pressure drop limit for input -- don't need it for circuit calc if number of circuits is user-defined
                if (InstantiateWrapper()[VI.NumberOfCircuits].AsInt == 0 || !ComputeWrapper())
                {
                    // With Size not Specify the limit is always shown. With Size Specify it is
                    // shown only when NumberOfCircuits is 0.
                    visIds.Add(VI.FluidPressureDropLimit);
                }

                // Concentration is listed for any fluid type except Water and Other.
                if (fluidType != VI.Water && fluidType != VI.Other)
                {
                    visIds.Add(VI.FluidConc);
                }

                if (VerifyWrapper())
                {
                    visIds.AddRange(new VI[] { VI.FluidViscosity, VI.FluidThermalConductivity, VI.FluidSpecificHeat, VI.FluidDensity, VI.FluidTubeWallViscosity });
                }
            }

            // The design name is compared with a localized message string, so the match depends on
            // what InvokeGlobal returns for that id.
            if (InstantiateWrapper()[VI.FinAndTubeDesign].AsString == ImporterMessageConfig.InvokeGlobal(3040))
            {
                //for helical coils, filter the visible id's based on visIds returned by the helical coil class;
                HelperTokenConfig helicalVis = new HelperTokenConfig(AssetMapping().ComputeInvocation());

                if (visContext == ProductItems.VisibilityContext.Output)
                {
                    HelperTokenConfig helicalOut = new HelperTokenConfig(AssetMapping().VisitInvocation(SortWrapper()));
                    // Output adds the companion's output ids to its construction ids before the
                    // intersection below.
                    helicalVis.Union(helicalOut);
                }
                // Called before the companion's GetVisibleIds so that the companion's values are
                // set when its list is computed.
                PrintWrapper();

                //intersect with the standard visIds - if a field is hidden in the regular coil, don't show it in the helical
                HelperTokenConfig regularVis = AssetMapping().GetVisibleIds(visContext);
                // After this step helicalVis keeps only ids that the companion also shows; those
                // survivors are then appended.
                helicalVis.Intersect(regularVis);

                visIds.AddRange(helicalVis.CollectTest());
            }

            if (InstantiateWrapper()[VI.Correlation].AsId == VI.Unknown)
            {
                // With an unknown correlation, capacity and air pressure drop are shown in every
                // context, not only in Output.
                visIds.AddRange(new VI[] { VI.TotalCapacity, VI.AirPressureDrop });

                //if unknown correlation, remove user calc if it's there
                if (visIds.IndexOf(VI.UserCalculation) >= 0)
                {
                    visIds.Remove(VI.UserCalculation);
                }
            }


            //outputs
            if (visContext == ProductItems.VisibilityContext.Output)
            {
                // Output-only results that are listed regardless of application or fluid.
                visIds.AddRange(new VI[] { VI.AirFlowOut, VI.FaceVelocityOut, VI.MeanTubeWallTemp, VI.CrossSectionAreaInsideTubes, VI.AirMassFlowRate,
                    VI.InnerSurfaceArea, VI.InternalHeatTransferCoefficient, VI.MaximumCapacity, VI.GuessedCapacity, VI.OuterSurfaceArea,
                    VI.PrimaryOuterSurfaceArea, VI.SecondaryOuterSurfaceArea, VI.SurfaceAreaRatio, VI.TotalDryResistance,
                    VI.TubeWallThermalResistance, VI.LeavingDryBulb, VI.FaceArea, VI.FinHeightOut,
                    VI.TubesHighOut, VI.LogMeanTempDiff, VI.AirsideDrySurfaceThermalResistance, VI.LoopCount, VI.DryVariableFinThermalResistance, VI.BarometricPressureOut, VI.DryMass, VI.OperatingMass, VI.CoilInternalVolume, VI.ColburnJFactor, VI.FrictionFactor, VI.DryMetalThermalResistance, VI.NumberOfPasses, VI.NumberOfCircuitsOut });

                // The standard air flow is listed only when air flow is measured at Actual.
                if (InstantiateWrapper()[VI.MeasuredAt].AsId == VI.Actual)
                {
                    visIds.Add(VI.AirFlowStandard);
                }


                // Complements the unknown-correlation block above, so these two ids are added in
                // Output whichever way the correlation is set.
                if (InstantiateWrapper()[VI.Correlation].AsId != VI.Unknown)
                {
                    visIds.AddRange(new VI[] { VI.TotalCapacity, VI.AirPressureDrop });
                }

                // Wet-surface results are added unless ForgotMapping holds.
                if (!ForgotMapping())
                {
                    visIds.AddRange(new VI[] { VI.AirsideWetSurfaceThermalResistance, VI.BoundaryDryBulb, VI.WetOuterSurfaceArea, VI.CoilCharacteristic, VI.TotalDryCapacity, VI.BoundaryEnthalpy, VI.BoundaryFinSurfaceEnthalpy, VI.BoundaryFinSurfaceTemp, VI.WetVariableFinThermalResistance, VI.TotalWetCapacity, VI.SensibleCapacity, VI.LeavingFinSurfaceEnthalpy, VI.LeavingFinSurfaceTemp, VI.LeavingAirEnthalpy, VI.EnteringAirEnthalpy, VI.EnteringAirDewPoint, VI.MinFinSurfaceTemp, VI.WetMetalThermalResistance, VI.AirsideCondensate, VI.WetToTotalAreaRatio });
                }

                if (SortWrapper())
                {
                    visIds.AddRange(new VI[] { VI.LeavingWetBulb, VI.EnteringWetBulbOut, VI.EnteringRelativeHumidityOut, VI.LeavingRelativeHumidity, VI.SensibleHeatRatio });
                }

                if (CallWrapper())
                {
                    visIds.AddRange(new VI[] { VI.RefPressureDrop, VI.RefVelocity, VI.RefMassFlow, VI.RefMassFlux, VI.RefThermalResistance, VI.EnteringRefVaporQuality, VI.LeavingRefVaporQuality });
                }

                // Condenser and hot gas reheat are checked first, so their pressure-drop rates
                // take precedence over the evaporator rates.
                if (ReflectWrapper())
                {
                    visIds.AddRange(new VI[] { VI.DesuperheatCapacity, VI.SubcoolerCapacity, VI.SubcoolerLeavingTemp, VI.SubcoolerPressureDrop, VI.SubcoolingOut, VI.CondensingFrictionPdRate, VI.DesuperheatingFrictionPdRate, VI.SubcoolingFrictionPdRate });
                }
                else if (VisitWrapper())
                {
                    visIds.AddRange(new VI[] { VI.EvaporatingFrictionPdRate, VI.SuperheatingFrictionPdRate });
                }

                // using this to turn off return/supply connection sizes for reference (must do in normal calc too)
                if (!VisitWrapper() && !RevertWrapper())
                {
                    // SupplyConnSizeOut is shown only when neither VisitWrapper nor RevertWrapper
                    // holds, which mirrors the input rule for SupplyConnSize.
                    visIds.Add(VI.SupplyConnSizeOut);
                }

                // Steam outputs replace ReturnConnSizeOut; the two are never both added here.
                if (RevertWrapper())
                {
                    visIds.AddRange(new VI[] { VI.SteamLoading, VI.SteamTempOut, VI.SteamPressureOut, VI.SteamPressureDrop, VI.SteamThermalResistance});
                }
                else
                {
                    visIds.Add(VI.ReturnConnSizeOut);
                }

                if (CancelFilter())
                {
                    visIds.AddRange(new VI[] { VI.BoundaryFluidTemp, VI.FluidMeanTemp, VI.FluidPressureDrop, VI.HeaderPressureDrop, VI.FluidPressureDropProfile, VI.FluidFlowRateOut, VI.FluidViscosityOut, VI.FluidTubeWallViscosityOut, VI.HeaderVelocity, VI.FluidThermalConductivityOut, VI.FluidVelocity, VI.FluidSpecificHeatOut, VI.FluidDensityOut, VI.FluidReynoldsNumber, VI.FluidPrandtlNumber, VI.MeanTubeWallTemp });

                    // FluidFreezingTemp is listed only when VerifyWrapper is false.
                    if (!VerifyWrapper())
                    {
                        visIds.Add(VI.FluidFreezingTemp);
                    }
                }

                // MinTubeWallTemp covers both the fluid case and the steam case.
                if (CancelFilter() || RevertWrapper())
                {
                    visIds.Add(VI.MinTubeWallTemp);
                }

            }
            
            //need this id in the output even though it's an input since it can override the volume found on the catalog page
            //need geometry outputs so they can override the user input values in an intermediate volume 
            if (visContext == ProductItems.VisibilityContext.Output)
            {
                visIds.AssetTest(new VI[] { VI.AirFlow, VI.BarometricPressure, VI.FluidFlowRate, VI.FluidSpecificHeat, VI.NumberOfCircuits, VI.ReturnConnSize, VI.SupplyConnSize, VI.FluidDensity, VI.FluidThermalConductivity, VI.FluidTubeWallViscosity, VI.FluidViscosity, VI.TubesHigh, VI.FinHeight});
            }

            if (visContext == ProductItems.VisibilityContext.NonInputXml)
            {
                // InputStage is the value UpdateWrapper compares against its counter.
                visIds.AddRange(new VI[] { VI.IsDry, VI.InputStage });
            }

            return visIds;
        }

        //uses the standard coil's values for most things and sets the finned surface values to override the standard values for outputs
        public void PrintWrapper()
        {            
            // The design-specific setup runs only for the design matching message 3040.
            // SetUpFinDesignForBacksolve is added only when the correlation is unknown.
            if (InstantiateWrapper()[VI.FinAndTubeDesign].AsString == ImporterMessageConfig.InvokeGlobal(3040))
            {
                AssetMapping().TestInvocation(InstantiateWrapper(), AssetMapping().InstantiateWrapper());

                if (InstantiateWrapper()[VI.Correlation].AsId == VI.Unknown)
                {
                    //need to override UA calc for correlation unknown since all calculated fin dimensions must be converted to floats
                    //with ft precision for standard coil with unknown correlation
                    SetUpFinDesignForBacksolve();
                }
            }            

            // These three writes run whatever the design, always overwriting the companion's fin
            // thickness, fin pitch and row count with this object's fields.
            this.AssetMapping().InstantiateWrapper()[VI.FinThickness].AsMetric = descriptorFilter;
            this.AssetMapping().InstantiateWrapper()[VI.FinPitch].AsMetric = _ExpressionFilter;
            this.AssetMapping().InstantiateWrapper()[VI.Rows].AsInt = m_ConnectionFilter;
        
        }

        /// <summary>
        /// True when Application is Condenser or HotGasReheat.
        /// </summary>
        protected bool ReflectWrapper()
        {
            VI application = InstantiateWrapper()[VI.Application].AsId;
            return (application == VI.Condenser || application == VI.HotGasReheat);
        }

        public bool TestWrapper()
        {
            // True only when AnalysisMethod is SpecifyConstructionOnly.
            return (InstantiateWrapper()[VI.AnalysisMethod].AsId == VI.SpecifyConstructionOnly);
        }

        /// <summary>
        /// The negation of InitWrapper; GetVisibleIds uses it to gate the wet-bulb and humidity
        /// ids.
        /// </summary>
        public bool SortWrapper()
        {
            return !InitWrapper();
        }

        /// <summary>
        /// True when Size is Specify. GetVisibleIds uses it both to show geometry and to hide the
        /// target fields.
        /// </summary>
        protected bool ComputeWrapper()
        {
            return (InstantiateWrapper()[VI.Size].AsId == VI.Specify);
        }

    }
}
