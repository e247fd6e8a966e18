/*
 * Builds, for one coil item, the set of value keys that should be shown, by appending VI
 * identifiers to a caller-supplied HelperTokenConfig. RateValue first adds an unconditional base
 * block. It then adds further keys according to the item's own predicate methods and to current
 * selections read through InstantiateWrapper()[key].AsId. The VisibilityContext argument changes
 * the result: Output adds the calculated result keys, only Input gets NumberOfCircuits, and
 * NonInputXml and Output both get BestModel and InputStage. Nothing is ever removed from spec, so
 * the result is the union of every branch taken. A local flag computed in the split section steers
 * later choices between single and paired keys.
 */
namespace CoilSelectorAssembly.Consumers
{
    using System;
    using System.Runtime.InteropServices;
    using CoilSelectorAssembly.Configurations;
    using SelneRo.Dispatcher;
    using SelneRo.Identifiers;
    using SelneRo.Listeners;
    using SelneRo.Select.ProductItems;
    using SelneRo.Select.Values;
    using SelneRo.States;

    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        /// <summary>
        /// Appends to spec without clearing it, so a caller wanting only this item's keys has to
        /// pass it empty. Several keys can be reached by more than one branch, so the same key may
        /// be added twice.
        /// </summary>
        private void RateValue(HelperTokenConfig spec, VisibilityContext reg)
        {
            // Set only in the split section below, when InterruptMapping returns one of four
            // TagMapping values. It is later read to pick F1/F2 over F, to allow
            // ReturnAdapterOffset2, and to pick F1Out/F2Out over FAlt, so that section has to run
            // before those checks.
            bool orderSplitCircs = false;

            HelperTokenConfig helperTokenConfig = spec;
            // These fourteen keys are added for every item in every context, before any condition
            // is tested.
            helperTokenConfig.AddRange(
                VI.Style,
                VI.Application,
                VI.FinHeight,
                VI.FinLength,
                VI.FinThickness,
                VI.TubeWallThickness,
                VI.TubeInterior,
                VI.AirFlow,
                VI.MeasuredAt,
                VI.EnteringDryBulb,
                VI.RequirePerformanceData,
                VI.AirFoulingFactor,
                VI.Altitude,
                VI.SpecialInstructions);

            // The two branches exclude each other. With ViewMapping true the cabinet keys appear
            // and Casing does not; otherwise Casing is the only key added here.
            if (ViewMapping())
            {
                HelperTokenConfig helperToken_0 = spec;
                helperToken_0.AddRange(VI.CabinetMaterial, VI.DuctFlangeLength, VI.DrainPanExtension, VI.CabinetConstructionStyle);

                // PaintedAndCaulked is listed only when its current value is already Yes, so the
                // key stays hidden while it holds any other value.
                if (InstantiateWrapper()[VI.PaintedAndCaulked].AsId == VI.Yes)
                {
                    spec.Add(VI.PaintedAndCaulked);
                }
            }
            else
            {
                // Later checks still read InstantiateWrapper()[VI.Casing] when this key is not
                // shown. Most of them sit under !ViewMapping, which matches this branch, but the
                // output Sp1Out/Sp2Out check does not.
                spec.Add(VI.Casing);
            }

            // Turbulators depends only on PostMapping, independent of the construction and split
            // choices around it.
            if (PostMapping())
            {
                spec.Add(VI.Turbulators);
            }

            if (StartMapping())
            {
                spec.Add(VI.Split);
                // SplitRatio follows Split only when the split selection is something other than
                // None.
                if (InstantiateWrapper()[VI.Split].AsId != VI.None)
                {
                    spec.Add(VI.SplitRatio);
                }

                // Any TagMapping value not listed falls through with no key added, leaving
                // orderSplitCircs false.
                switch (InterruptMapping())
                {                    
                    case TagMapping.WetBottom:
                    case TagMapping.LaminateDown:
                    case TagMapping.LaminateUp:
                    case TagMapping.PlasterTurbulators:
                        spec.Add(VI.IntertwineStyle);
                        orderSplitCircs = true;
                        break;
                }
            }

            if (InvokeAttr())
            {
                spec.Add(VI.VentDrainType);
                // Diameter and location appear once a vent drain type other than None is chosen.
                // Each Special selection then adds its own companion key.
                if (InstantiateWrapper()[VI.VentDrainType].AsId != VI.None)
                {
                    HelperTokenConfig helperToken_0 = spec;
                    helperToken_0.AddRange(VI.VentDrainDiameter, VI.VentDrainLocation);

                    if (InstantiateWrapper()[VI.VentDrainType].AsId == VI.Special)
                    {
                        spec.Add(VI.VentDrainTypeSpecial);
                    }

                    if (InstantiateWrapper()[VI.VentDrainLocation].AsId == VI.Special)
                    {
                        spec.Add(VI.VentDrainLocationSpecial);
                    }
                }
            }

            // Dimension keys. The block runs for either predicate, but the nested !ViewMapping
            // section limits connection, end plate and spacing keys to items where ViewMapping is
            // false.
            if (PopMapping() || ViewMapping()) //Dimensions
            {
                HelperTokenConfig helperToken_0 = spec;
                helperToken_0.AddRange(VI.ReturnConnSize, VI.Size, VI.ConnectionHand, VI.CoilsPerBank);

                if (!ViewMapping())
                {
                    HelperTokenConfig helperToken_1 = spec;
                    helperToken_1.AddRange(VI.Connections, VI.RightAngleConnections, VI.CustomizeDimensions, VI.Cd);
                    // End plate keys are hidden for SlipAndDrive casing only.
                    if (InstantiateWrapper()[VI.Casing].AsId != VI.SlipAndDrive)
                    {
                        HelperTokenConfig helperToken_2 = spec;
                        helperToken_2.AddRange(VI.Ep1, VI.Ep2);
                    }

                    if (ConnectMapping())
                    {
                        // PushAttr(true) acts as a count. A count of 1 adds the unnumbered S, and
                        // 2 to 4 add S1 up to that number, e.g. 3 gives S1, S2, S3. Any other
                        // value, zero included, adds nothing.
                        switch (PushAttr(true))
                        {
                            case 4:
                                {
                                    HelperTokenConfig helperToken_3 = spec;
                                    helperToken_3.AddRange(VI.S1, VI.S2, VI.S3, VI.S4);
                                }
                                break;

                            case 3:
                                {
                                    HelperTokenConfig helperToken_3 = spec;
                                    helperToken_3.AddRange(VI.S1, VI.S2, VI.S3);
                                }
                                break;

                            case 2:
                                {
                                    HelperTokenConfig helperToken_3 = spec;
                                    helperToken_3.AddRange(VI.S1, VI.S2);
                                }
                                break;

                            case 1:
                                {
                                    HelperTokenConfig helperToken_4 = spec;
                                    helperToken_4.AddRange(VI.S);
                                }
                                break;
                        }

                        // Same count scheme as above, read with false and producing R keys, e.g. 1
                        // gives R and 4 gives R1 to R4.
                        switch (PushAttr(false))
                        {
                            case 4:
                                {
                                    HelperTokenConfig helperToken_5 = spec;
                                    helperToken_5.AddRange(VI.R1, VI.R2, VI.R3, VI.R4);
                                }
                                break;

                            case 3:
                                {
                                    HelperTokenConfig helperToken_6 = spec;
                                    helperToken_6.AddRange(VI.R1, VI.R2, VI.R3);
                                }
                                break;

                            case 2:
                                {
                                    HelperTokenConfig helperToken_7 = spec;
                                    helperToken_7.AddRange(VI.R1, VI.R2);
                                }
                                break;

                            case 1:
                                {
                                    HelperTokenConfig helperToken_8 = spec;
                                    helperToken_8.AddRange(VI.R);
                                }
                                break;
                        }
                    }

                    // ConnectMapping is tested again because this check sits outside the preceding
                    // block. L needs both ConnectMapping and CustomizeDimensions set to Yes.
                    if (ConnectMapping() && InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes)
                    {
                        spec.Add(VI.L);
                    }

                    // Max is dropped for Desaturation among inputs, while the output MaxOut
                    // further down checks only PatchAttr.
                    if (!PatchAttr() && InstantiateWrapper()[VI.Application].AsId != VI.Desaturation)
                    {
                        spec.Add(VI.Max);
                    }

                    // Input spacing keys need a casing that is neither EndPlatesOnly nor
                    // SlipAndDrive.
                    if (InstantiateWrapper()[VI.Casing].AsId != VI.EndPlatesOnly && InstantiateWrapper()[VI.Casing].AsId != VI.SlipAndDrive)
                    {
                        HelperTokenConfig helperToken_9 = spec;
                        helperToken_9.AddRange(VI.Sp1, VI.Sp2);
                    }
                }

                // The choice here is three-way: AdapterLength when PushMapping holds, else C1/C2
                // when QueryAttr holds, else the single C.
                if (OrderMapping())
                {
                    if (PushMapping())
                    {
                        spec.Add(VI.AdapterLength);
                    }
                    else
                    {
                        if (QueryAttr())
                        {
                            HelperTokenConfig helperToken_10 = spec;
                            helperToken_10.AddRange(VI.C1, VI.C2);
                        }
                        else
                        {
                            spec.Add(VI.C);
                        }
                    }
                }

                if (CalcMapping())
                {
                    // With ChangeMapping the offset keys take the place of E and F entirely.
                    // Otherwise E depends on a positive supply count, and F is split by
                    // orderSplitCircs.
                    if (ChangeMapping())
                    {
                        spec.Add(VI.OverrideAdapterOffsets);
                        if (InstantiateWrapper()[VI.OverrideAdapterOffsets].AsId == VI.Yes)
                        {
                            spec.Add(VI.ReturnAdapterOffset1);
                            // When VisitWrapper is false, SupplyAdapterOffset1 is added. When it
                            // is true, ReturnAdapterOffset2 is added only for the split tag cases,
                            // so with neither condition only ReturnAdapterOffset1 shows.
                            if (!VisitWrapper())
                            {
                                spec.Add(VI.SupplyAdapterOffset1);
                            }
                            else
                            {
                                if (orderSplitCircs)
                                {
                                    spec.Add(VI.ReturnAdapterOffset2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A count of 0 or below hides E. Any positive count shows it, even one
                        // above 4 that the S switch ignores.
                        if (PushAttr(true) > 0)
                        {
                            spec.Add(VI.E);
                        }

                        if (orderSplitCircs)
                        {
                            HelperTokenConfig helperToken_11 = spec;
                            helperToken_11.AddRange(VI.F1, VI.F2);
                        }
                        else
                        {
                            spec.Add(VI.F);
                        }
                    }
                }

                // Auto sizing asks for leaving conditions and load targets. The wet-bulb and
                // sensible pair is skipped when CreateMapping is true, and the output Load check
                // tests SensibleLoad under the same condition.
                if (InstantiateWrapper()[VI.Size].AsId == VI.Auto)
                {
                    HelperTokenConfig helperToken_7 = spec;
                    helperToken_7.AddRange(VI.LeavingDryBulb, VI.TotalLoad);

                    if (!CreateMapping())
                    {
                        HelperTokenConfig helperToken_8 = spec;
                        helperToken_8.AddRange(VI.LeavingWetBulb, VI.SensibleLoad);
                    }
                }

                if (!VisitWrapper())
                {
                    spec.Add(VI.SupplyConnSize);
                }

                // Distributor placement inputs here pair with the Distributor, DistLeadDiameter
                // and DistTubeLength outputs added under the same predicate in Output.
                if (SetupMapping())
                {
                    HelperTokenConfig helperToken_7 = spec;
                    helperToken_7.AddRange(VI.DistributorOrientation, VI.DistributorExtension);
                }

                if (CallWrapper())
                {
                    spec.Add(VI.NitrogenCharge);
                }

                // Compares the instance field against two KnownColors members; ConnectionBase
                // needs one of them plus ConnectMapping.
                if (m_InterpreterMapping == KnownColors.NonInputExcel || m_InterpreterMapping == KnownColors.Normal)
                {
                    if (ConnectMapping())
                    {
                        spec.Add(VI.ConnectionBase);
                    }
                }
            }

            if (ExcludeMapping())
            {
                // NumberOfCircuits is an input key only. Output and NonInputXml never get it here,
                // though Output adds NumberOfCircuitsOut.
                if (reg == VisibilityContext.Input)
                {
                    spec.Add(VI.NumberOfCircuits);
                }
            }

            if (CompareMapping())
            {
                HelperTokenConfig helperToken_0 = spec;
                helperToken_0.AddRange(VI.VaporTemp, VI.CondensingTemp, VI.SubcoolingOut);
                // RefMassFlow can also be added by the Output VisitWrapper and CompareMapping
                // branches, so it may reach spec more than once.
                if (InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
                {
                    spec.Add(VI.RefMassFlow);
                }
            }

            if (InstantiateWrapper()[VI.Application].AsId == VI.Condenser)
            {
                // Subcooling shows when LogoutFilter returns 0, or when AutoSelectSubcooler is Yes
                // and InterruptValue holds. For example, a nonzero LogoutFilter with
                // AutoSelectSubcooler No hides it.
                if (LogoutFilter() == 0 || (InstantiateWrapper()[VI.AutoSelectSubcooler].AsId == VI.Yes && InterruptValue()))
                {
                    spec.Add(VI.Subcooling);
                }

                if (InterruptValue())
                {
                    spec.Add(VI.AutoSelectSubcooler);
                    // A circuit count of zero or below, or Auto sizing, adds
                    // AllowTripodCircuiting.
                    if (InstantiateWrapper()[VI.NumberOfCircuits].AsInt <= 0 || InstantiateWrapper()[VI.Size].AsId == VI.Auto)
                    {
                        spec.Add(VI.AllowTripodCircuiting);
                    }
                }

                // MoveValue true puts SubcoolerTubesInFace among inputs. Output adds the same key
                // only when MoveValue is false, so the two paths never both add it.
                if (MoveValue())
                {
                    HelperTokenConfig helperToken_0 = spec;
                    helperToken_0.AddRange(VI.SubcoolerNumberOfPasses, VI.SubcoolerTubesInFace);
                }
            }

            // Application drives the medium-specific inputs. Condenser adds nothing here because
            // its keys came from the block above, and unlisted applications also add nothing.
            switch (InstantiateWrapper()[VI.Application].AsId)
            {
                case VI.ChilledWater:
                case VI.HotWater:
                case VI.Desaturation:
                case VI.HotWaterBooster:
                    {
                        HelperTokenConfig helperToken_1 = spec;
                        helperToken_1.AddRange(VI.FluidType, VI.FluidConc, VI.EnteringFluidTemp, VI.FluidDeltaTemp,
                            VI.FluidFlowRate, VI.FluidPressureDropLimit, VI.FluidFoulingFactor);

                        // FluidFreezingTemp is an input only for Other fluid. The Output switch
                        // adds it for every other fluid type, so for a fluid application in Output
                        // exactly one of the two paths adds it.
                        if (InstantiateWrapper()[VI.FluidType].AsId == VI.Other)
                        {
                            spec.Add(VI.FluidFreezingTemp);
                        }
                    }
                    break;

                case VI.StandardSteam:
                case VI.SteamDistributing:
                    spec.Add(VI.SteamPressure);
                    break;

                case VI.DirectExpansion:
                    {
                        HelperTokenConfig helperToken_2 = spec;
                        helperToken_2.AddRange(VI.LiquidTemp, VI.Superheat);
                    }
                    break;

                case VI.Condenser:
                    break;
            }

            // Drain pan keys; the ship-loose and overhang inputs are limited to items where
            // ViewMapping is false.
            if (SortWrapper())
            {
                HelperTokenConfig helperToken_4 = spec;
                helperToken_4.AddRange(VI.EnteringWetBulb, VI.IntermediateDrainPan);
                
                if (!ViewMapping())
                {
                    spec.Add(VI.ShipLooseDrainPan);
                    if (ValidateAttr())
                    {
                        spec.Add(VI.ShipLooseDrainPanDrainLocation);
                    }

                    // Drain pan dimensions need both CustomizeDimensions set to Yes and
                    // ValidateAttr.
                    if (InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes && ValidateAttr())
                    {
                        HelperTokenConfig helperToken_5 = spec;
                        helperToken_5.AddRange(VI.DPL, VI.DPD, VI.DPH, VI.DPF, VI.DE, VI.DS);
                    }

                    //If IDP is set as anything else but None
                    if (InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.None)
                    {
                        spec.Add(VI.IntermediateDrainPanOverhang);
                    }
                }
            }

            if (CallWrapper())
            {
                HelperTokenConfig helperToken_4 = spec;
                helperToken_4.AddRange(VI.Refrigerant, VI.SuctionTemp);
            }

            // Construction keys are inputs for dimensioned items, but every Output request also
            // lists them regardless of the predicates.
            if (PopMapping() || ViewMapping() || reg == VisibilityContext.Output)
            {
                HelperTokenConfig helperToken_5 = spec;
                helperToken_5.AddRange(VI.CoilType, VI.FinType, VI.FinMaterial, VI.CasingMaterial, VI.ConnectionMaterial, VI.ConnectionType, VI.Coating);
                // Header additionally needs DeleteMapping, even when the construction keys above
                // are shown.
                if (DeleteMapping())
                {
                    spec.Add(VI.Header);
                }
            }

            // Rows shows for a Specify size on a dimensioned item, in any Output request, or
            // whenever AddMapping holds. FinSpacing below uses the same test without AddMapping.
            if (((PopMapping() || ViewMapping()) && InstantiateWrapper()[VI.Size].AsId == VI.Specify) ||
               (reg == VisibilityContext.Output || AddMapping()))
            {
                spec.Add(VI.Rows);
            }

            if (((PopMapping() || ViewMapping()) && InstantiateWrapper()[VI.Size].AsId == VI.Specify) ||
                reg == VisibilityContext.Output)
            {
                spec.Add(VI.FinSpacing);
            }

            // In this method only the Application switch above adds FluidType, so this check has
            // to stay after that switch. A spec passed in already holding FluidType would also
            // pass.
            if (spec.Contains(VI.FluidType))
            {
                if (InstantiateWrapper()[VI.FluidType].AsId == VI.Other)
                {
                    HelperTokenConfig helperToken_5 = spec;
                    helperToken_5.AddRange(VI.FluidViscosity, VI.FluidThermalConductivity, VI.FluidSpecificHeat, VI.FluidDensity, VI.FluidTubeWallViscosity);
                }
            }

            // Calculated result keys; everything to the end of this block is skipped for Input and
            // NonInputXml.
            if (reg == VisibilityContext.Output)
            {
                HelperTokenConfig helperToken_5 = spec;
                helperToken_5.AddRange(
                    VI.Capacity,
                    VI.Coil,
                    VI.EnteringAirTemp,
                    VI.LeavingAirTemp,
                    VI.TotalCapacity,
                    VI.AirPressureDrop,
                    VI.FaceArea,
                    VI.FaceVelocity,
                    VI.SupplyConnSizeOut,
                    VI.ReturnConnSizeOut,
                    VI.ConnectionsOut,
                    VI.FinThicknessOut,
                    VI.Weight,
                    VI.LeavingDryBulbOut,
                    VI.NumberOfCircuitsOut,
                    VI.NumberOfPasses,
                    VI.CoilInternalVolume);

                HelperTokenConfig helperToken_6 = spec;
                helperToken_6.AddRange(
                    VI.Ep1Out,
                    VI.Ep2Out,
                    VI.AdapterLengthOut,
                    VI.Ch,
                    VI.Cl,
                    VI.Fh,
                    VI.Fl,
                    VI.Oal);

                // EnteringSaturatedRefrigerantTemp is also added for DirectExpansion further down,
                // so both paths can add it.
                if (VisitWrapper())
                {
                    HelperTokenConfig helperToken_7 = spec;
                    helperToken_7.AddRange(VI.RefMassFlow, VI.EnteringSaturatedRefrigerantTemp);
                }

                if (InstantiateWrapper()[VI.Application].AsId == VI.Condenser)
                {
                    spec.Add(VI.SubcoolerNumberOfPassesOut);
                    // PassesAfterTripod uses the same InterruptValue test that offered
                    // AllowTripodCircuiting among inputs.
                    if (InterruptValue())
                    {
                        spec.Add(VI.PassesAfterTripod);
                    }

                    if (!MoveValue())
                    {
                        spec.Add(VI.SubcoolerTubesInFace);
                    }
                }

                if (ViewMapping())
                {
                    HelperTokenConfig helperToken_7 = spec;
                    helperToken_7.AddRange(VI.OAD, VI.DuctFlangeLengthOut, VI.DrainPanExtensionOut);
                }

                // ApproxOperatingWeight appears when CancelFilter holds or the application is
                // Desaturation.
                if (CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
                {
                    spec.Add(VI.ApproxOperatingWeight);
                }

                if (StartMapping() && InstantiateWrapper()[VI.Split].AsId != VI.None)
                {
                    spec.Add(VI.SplitSpecification);
                }

                if (SetupMapping())
                {
                    HelperTokenConfig helperToken_7 = spec;
                    helperToken_7.AddRange(VI.Distributor, VI.DistLeadDiameter, VI.DistTubeLength);
                }

                // The input C keys need OrderMapping and no PushMapping, but COut or C1Out/C2Out
                // are added for every Output request.
                if (QueryAttr())
                {
                    HelperTokenConfig helperToken_8 = spec;
                    helperToken_8.AddRange(VI.C1Out, VI.C2Out);
                }
                else
                {
                    spec.Add(VI.COut);
                }

                // Declared once and reassigned to spec before each AddRange in the rest of the
                // block.
                HelperTokenConfig helperToken_9;

                if (PopMapping() || ViewMapping()) //Dimensions
                {
                    if (InstantiateWrapper()[VI.Size].AsId == VI.Auto)
                    {
                        // Load is added when EventTestStatus.MapInfo returns false for TotalLoad
                        // against 0, or, without CreateMapping, for SensibleLoad against 0. The
                        // SensibleLoad half is skipped in the same case where SensibleLoad was not
                        // offered as an input.
                        if (!EventTestStatus.MapInfo(InstantiateWrapper()[VI.TotalLoad].AsDouble, 0) || (!CreateMapping() && !EventTestStatus.MapInfo(InstantiateWrapper()[VI.SensibleLoad].AsDouble, 0)))
                        {
                            spec.Add(VI.Load);
                        }
                    }
                }

                // Output counterpart of the input application switch. Each medium gets its result
                // keys, and unlisted applications add none.
                switch (InstantiateWrapper()[VI.Application].AsId)
                {
                    case VI.ChilledWater:
                    case VI.HotWater:
                    case VI.Desaturation:
                    case VI.HotWaterBooster:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.FluidVelocity, VI.FluidPressureDrop, VI.FluidDeltaTempOut, VI.FluidFlowRateOut,
                                VI.LeavingFluidTemp, VI.Fluid);
                            
                            if (InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
                            {
                                spec.Add(VI.ReheatCapacity);
                            }

                            // Opposite test to the input branch, so FluidFreezingTemp is an output
                            // only for known fluids.
                            if (InstantiateWrapper()[VI.FluidType].AsId != VI.Other)
                            {
                                spec.Add(VI.FluidFreezingTemp);
                            }

                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.HeaderVelocity, VI.FluidReynoldsNumber, VI.FluidPrandtlNumber, VI.MeanTubeWallTemp);
                        }
                        break;

                    case VI.StandardSteam:
                    case VI.SteamDistributing:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.SteamLoading, VI.SteamTemp);
                            spec.Add(VI.SteamPressureDrop);
                        }
                        break;

                    case VI.DirectExpansion:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.CircuitLoad, VI.RefPressureDropPerDeltaTemp, VI.EnteringSaturatedRefrigerantTemp);
                        }
                        break;

                    case VI.Condenser:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.SubcoolerCircuits, VI.SubcoolerCircFaceTubes, VI.SubcoolerCapacity, VI.SubcoolerLeavingTemp, VI.SubcoolerPressureDrop);
                        }
                        break;
                }
                // Refrigerant results for the same predicate that added VaporTemp and
                // CondensingTemp as inputs; RefMassFlow may already be present.
                if (CompareMapping())
                {
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.RefMassFlow, VI.LeavingRefTemp, VI.DesuperheatCapacity);
                }

                if (SortWrapper())
                {
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.SensibleCapacity, VI.LeavingWetBulbOut);
                    // Drain pan output dimensions need only ValidateAttr, while the input
                    // dimensions also required CustomizeDimensions set to Yes.
                    if (ValidateAttr())
                    {
                        HelperTokenConfig helperToken_11 = spec;
                        helperToken_11.AddRange(VI.DPLOut, VI.DPDOut, VI.DPHOut, VI.DPFOut, VI.DEOut, VI.DSOut, VI.DD, VI.DDOut);
                    }

                    if (InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.None)
                    {
                        spec.Add(VI.IntermediateDrainPanOverhangOut);
                    }
                }

                if (CallWrapper())
                {
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.RefPressureDrop, VI.RefVelocity);
                }

                // Same count scheme as the input S keys, but each case from 1 to 4 also adds EAlt,
                // e.g. a count of 2 gives EAlt, S1Out, S2Out. Other counts add neither.
                switch (PushAttr(true))
                {
                    case 4:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.EAlt, VI.S1Out, VI.S2Out, VI.S3Out, VI.S4Out);
                        }
                        break;

                    case 3:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.EAlt, VI.S1Out, VI.S2Out, VI.S3Out);
                        }
                        break;

                    case 2:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.EAlt, VI.S1Out, VI.S2Out);
                        }
                        break;

                    case 1:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.EAlt, VI.SOut);
                        }
                        break;
                }

                switch (PushAttr(false))
                {
                    case 4:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.R1Out, VI.R2Out, VI.R3Out, VI.R4Out);
                        }
                        break;

                    case 3:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.R1Out, VI.R2Out, VI.R3Out);
                        }
                        break;

                    case 2:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.R1Out, VI.R2Out);
                        }
                        break;

                    case 1:
                        {
                            helperToken_9 = spec;
                            helperToken_9.AddRange(VI.ROut);
                        }
                        break;
                }

                // Reuses the flag from the split section: paired F1Out/F2Out for the four split
                // tag cases, else FAlt.
                if (orderSplitCircs)
                {                    
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.F1Out, VI.F2Out);
                }
                else
                {
                    spec.Add(VI.FAlt);
                }

                // HeaderDiameter and LOut need only ConnectMapping, whereas the input L also
                // required CustomizeDimensions set to Yes.
                if (ConnectMapping())
                {
                    spec.Add(VI.HeaderDiameter);
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.LOut);
                }

                if (!PatchAttr())
                {
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.MaxOut);
                }

                // Output spacing is hidden only for EndPlatesOnly casing without ViewMapping.
                // SlipAndDrive, which hid the input Sp keys, still shows these.
                if (InstantiateWrapper()[VI.Casing].AsId != VI.EndPlatesOnly || ViewMapping())
                {
                    helperToken_9 = spec;
                    helperToken_9.AddRange(VI.Sp1Out, VI.Sp2Out);
                }
            }

            // Placed outside the Output block, so NonInputXml requests get BestModel and
            // InputStage without any result keys.
            if (reg == VisibilityContext.NonInputXml || reg == VisibilityContext.Output)
            {
                HelperTokenConfig helperToken_12 = spec;
                helperToken_12.AddRange(VI.BestModel, VI.InputStage);
            }
        }
    }
}
