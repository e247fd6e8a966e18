/*
 * Turns the calculated values held in this object's fields into results and stores each one in the
 * wrapper returned by InstantiateWrapper(), under its Values.VI key. Per-coil quantities are
 * multiplied by that wrapper's CoilsPerBank value. It also appends the ids to schedule after the
 * base class's ids and counts steam circuits. The steam pressure drop comes from a correlation
 * chosen by the range of stub. The fluid pressure drop is split into four parts in the shared
 * array _ConfigurationFilter, which produces both the header drop and a percentage profile string.
 * The friction factor used for the tube drop is chosen by Reynolds-number range.
 */
using System;
using System.Collections.Generic;
using SelneRo.Select.General;
using SelneRo.Roles;
using SelneRo.Select;
using Values = SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Wrappers;
using CoilSelectorAssembly.Configurations;
using SelneRo.Candidates;
using CoilSelectorAssembly.Consumers;

namespace SelneRo.Identifiers
{
    public partial class PrinterID : QueueInvocationCandidate
    {
        /// <summary>
        /// Only reads fields and writes wrapper slots, so the outputs reflect whatever the fields
        /// hold when this is called. A slot inside a guard whose condition is false is not touched
        /// and keeps its previous content.
        /// </summary>
        protected virtual void RetrieveOutputs()
        {
            if (CancelFilter())
            {
                // Per-coil flow is scaled to the whole bank, e.g. writer 0.5 with CoilsPerBank 4
                // gives 2.0. The same multiply by CoilsPerBank recurs below for face area,
                // capacities and loadings.
                InstantiateWrapper()[Values.VI.FluidFlowRateOut].AsMetric = writer * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
                InstantiateWrapper()[Values.VI.FluidViscosityOut].AsMetric = _TemplateWrapper;
                InstantiateWrapper()[Values.VI.FluidTubeWallViscosityOut].AsMetric = structWrapper;
                // The stored value is divided by 1000, e.g. 580 is written as 0.58.
                InstantiateWrapper()[Values.VI.FluidThermalConductivityOut].AsMetric = _RuleWrapper / 1000.0;
                InstantiateWrapper()[Values.VI.FluidSpecificHeatOut].AsMetric = m_Property;
                InstantiateWrapper()[Values.VI.FluidDensityOut].AsMetric = candidateWrapper;
                InstantiateWrapper()[Values.VI.LeavingFluidTemp].AsMetric = identifierFilter;
                InstantiateWrapper()[Values.VI.HeaderVelocity].AsMetric = _DatabaseFilter;
            }
            // Written whatever CancelFilter() and SortWrapper() return, unlike the humidity values
            // below.
            InstantiateWrapper()[Values.VI.EnteringWetBulbOut].AsMetric = tokenFilter;
            if (SortWrapper())
            {
                // Fractions become percentages capped at 100, e.g. 0.95 gives 95 and 1.02 gives
                // 100. Only the upper end is clamped.
                InstantiateWrapper()[Values.VI.EnteringRelativeHumidityOut].AsMetric = Math.Min((_ObjectWrapper * 100.0), 100.0);
                InstantiateWrapper()[Values.VI.LeavingRelativeHumidity].AsMetric = Math.Min((containerWrapper * 100.0), 100.0);
                InstantiateWrapper()[Values.VI.SensibleHeatRatio].AsDouble = exporterFilter;
            }
            InstantiateWrapper()[Values.VI.FaceArea].AsMetric = _Serializer * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            InstantiateWrapper()[Values.VI.LogMeanTempDiff].AsMetric = _Tests;
            InstantiateWrapper()[Values.VI.CrossSectionAreaInsideTubes].AsMetric = m_Field;
            InstantiateWrapper()[Values.VI.LoopCount].AsInt = _RegistryFilter;
            InstantiateWrapper()[Values.VI.AirsideDrySurfaceThermalResistance].AsMetric = m_ValWrapper;
            InstantiateWrapper()[Values.VI.AirsideWetSurfaceThermalResistance].AsMetric = _AdapterWrapper;
            InstantiateWrapper()[Values.VI.DryMetalThermalResistance].AsMetric = m_SingletonWrapper;
            InstantiateWrapper()[Values.VI.WetMetalThermalResistance].AsMetric = mockWrapper;
            InstantiateWrapper()[Values.VI.AirMassFlowRate].AsMetric = initializerFilter;
            // Scaled by 1000 and by the coil count, e.g. facadeWrapper 0.8 with 3 coils gives
            // 2400.
            InstantiateWrapper()[Values.VI.AirFlowStandard].AsMetric = facadeWrapper * 1000.0 * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            InstantiateWrapper()[Values.VI.BoundaryDryBulb].AsMetric = _ResolverWrapper;
            InstantiateWrapper()[Values.VI.WetOuterSurfaceArea].AsMetric = m_Account;
            InstantiateWrapper()[Values.VI.CoilCharacteristic].AsMetric = strategy;
            InstantiateWrapper()[Values.VI.TotalDryCapacity].AsMetric = m_ProccesorWrapper * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            InstantiateWrapper()[Values.VI.EnteringAirEnthalpy].AsMetric = m_InvocationWrapper;
            InstantiateWrapper()[Values.VI.EnteringAirDewPoint].AsMetric = _MerchantWrapper;
            InstantiateWrapper()[Values.VI.BoundaryEnthalpy].AsMetric = specificationWrapper;
            InstantiateWrapper()[Values.VI.BoundaryFinSurfaceEnthalpy].AsMetric = _AdvisorWrapper;
            InstantiateWrapper()[Values.VI.BoundaryFinSurfaceTemp].AsMetric = _ProcWrapper;
            InstantiateWrapper()[Values.VI.LeavingFinSurfaceEnthalpy].AsMetric = databaseWrapper;
            InstantiateWrapper()[Values.VI.LeavingFinSurfaceTemp].AsMetric = _ProducerWrapper;
            InstantiateWrapper()[Values.VI.BoundaryFluidTemp].AsMetric = m_StubWrapper;
            InstantiateWrapper()[Values.VI.InnerSurfaceArea].AsMetric = m_Annotation;
            InstantiateWrapper()[Values.VI.LeavingAirEnthalpy].AsMetric = _RepositoryWrapper;
            InstantiateWrapper()[Values.VI.MaximumCapacity].AsMetric = readerWrapper * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            // If the GuessedCapacity slot already holds a PrinterInvocation, it keeps its value
            // and is not overwritten.
            if (!(InstantiateWrapper()[Values.VI.GuessedCapacity] is PrinterInvocation))
            {
                InstantiateWrapper()[Values.VI.GuessedCapacity].AsMetric = parserWrapper * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            }
            InstantiateWrapper()[Values.VI.FluidMeanTemp].AsMetric = _TaskFilter;
            InstantiateWrapper()[Values.VI.OuterSurfaceArea].AsMetric = _Product;
            InstantiateWrapper()[Values.VI.PrimaryOuterSurfaceArea].AsMetric = @base;
            InstantiateWrapper()[Values.VI.SecondaryOuterSurfaceArea].AsMetric = candidate;
            InstantiateWrapper()[Values.VI.SurfaceAreaRatio].AsDouble = _Item;
            InstantiateWrapper()[Values.VI.TotalDryResistance].AsMetric = m_DefinitionWrapper;
            InstantiateWrapper()[Values.VI.TubeWallThermalResistance].AsMetric = _StrategyWrapper;
            InstantiateWrapper()[Values.VI.DryVariableFinThermalResistance].AsMetric = m_GlobalWrapper;
            InstantiateWrapper()[Values.VI.WetVariableFinThermalResistance].AsMetric = fieldWrapper;
            InstantiateWrapper()[Values.VI.FluidThermalResistance].AsMetric = _ComposerWrapper;
            InstantiateWrapper()[Values.VI.RefThermalResistance].AsMetric = m_InstanceWrapper;
            InstantiateWrapper()[Values.VI.SteamThermalResistance].AsMetric = m_ParamsWrapper;
            InstantiateWrapper()[Values.VI.TotalWetCapacity].AsMetric = _ParamWrapper * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            // Both this line and the next scale by 3600 and the coil count, e.g. 0.001 with 2
            // coils gives 7.2.
            InstantiateWrapper()[Values.VI.AirsideCondensate].AsMetric = _BridgeFilter * 3600.0 * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            InstantiateWrapper()[Values.VI.SteamLoading].AsMetric = m_ImporterFilter * 3600.0 * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            InstantiateWrapper()[Values.VI.SteamTempOut].AsMetric = exceptionFilter;
            InstantiateWrapper()[Values.VI.SteamPressureOut].AsMetric = workerWrapper;
            InstantiateWrapper()[Values.VI.SteamPressureDrop].AsMetric = _AlgoWrapper;
            InstantiateWrapper()[Values.VI.SupplyConnSizeOut].AsMetric = m_ServerFilter;
            InstantiateWrapper()[Values.VI.ReturnConnSizeOut].AsMetric = _RecordFilter;
            InstantiateWrapper()[Values.VI.MeanTubeWallTemp].AsMetric = m_ValueFilter;
            InstantiateWrapper()[Values.VI.RefVelocity].AsMetric = m_ObserverFilter;
            InstantiateWrapper()[Values.VI.RefMassFlux].AsMetric = _FilterWrapper;
            // Measure.Convert takes _RefWrapper from UM.Watts into the unit that the TotalCapacity
            // slot reports for Measure.System.MetricSi, so the result matches TotalCapacity before
            // the coil-count multiply. The TotalCapacity slot must be a ParserAttrRole, or the
            // cast throws.
            InstantiateWrapper()[Values.VI.DesuperheatCapacity].AsMetric = Measure.Convert(UM.Watts, ((ParserAttrRole)InstantiateWrapper()[Values.VI.TotalCapacity]).LoginPage()[Measure.System.MetricSi], _RefWrapper) * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
            // With a subcooler, its drop is taken out of the total, e.g. _ServerWrapper 50 and
            // tokenizerWrapper 8 give RefPressureDrop 42. Without one, the subcooler slots are
            // blanked and RefPressureDrop is the full _ServerWrapper.
            if (InitFilter())
            {
                InstantiateWrapper()[Values.VI.SubcoolerCapacity].AsMetric = Measure.Convert(UM.Watts, ((ParserAttrRole)InstantiateWrapper()[Values.VI.TotalCapacity]).LoginPage()[Measure.System.MetricSi], _TagWrapper) * InstantiateWrapper()[Values.VI.CoilsPerBank].AsInt;
                InstantiateWrapper()[Values.VI.SubcoolerLeavingTemp].AsMetric = _PrinterWrapper;
                InstantiateWrapper()[Values.VI.SubcoolerPressureDrop].AsMetric = tokenizerWrapper;
                InstantiateWrapper()[Values.VI.RefPressureDrop].AsMetric = _ServerWrapper - tokenizerWrapper;
            }
            else
            {
                InstantiateWrapper()[Values.VI.SubcoolerCapacity].AsMetric = 0.0;
                InstantiateWrapper()[Values.VI.SubcoolerLeavingTemp].AsString = "";
                InstantiateWrapper()[Values.VI.SubcoolerPressureDrop].AsMetric = 0.0;
                InstantiateWrapper()[Values.VI.RefPressureDrop].AsMetric = _ServerWrapper;
            }
            InstantiateWrapper()[Values.VI.SubcoolingOut].AsMetric = filterFilter;
            // Condensing and evaporating rates both come from m_CallbackWrapper. Desuperheating
            // and superheating both come from _SchemaWrapper.
            InstantiateWrapper()[Values.VI.CondensingFrictionPdRate].AsMetric = m_CallbackWrapper;
            InstantiateWrapper()[Values.VI.DesuperheatingFrictionPdRate].AsMetric = _SchemaWrapper;
            InstantiateWrapper()[Values.VI.SubcoolingFrictionPdRate].AsMetric = _HelperWrapper;
            InstantiateWrapper()[Values.VI.EvaporatingFrictionPdRate].AsMetric = m_CallbackWrapper;
            InstantiateWrapper()[Values.VI.SuperheatingFrictionPdRate].AsMetric = _SchemaWrapper;
            if (!CallFilter())
            {
                // Scaled by 3600 only, with no coil-count multiply, and written only when
                // CallFilter() is false.
                InstantiateWrapper()[Values.VI.RefMassFlow].AsMetric = _PoolFilter * 3600.0;
            }
            if (CallWrapper())
            {
                // Entering and leaving qualities are rounded to two decimal places through
                // EventTestStatus.Round with RoundMethod.AwayFromZero.
                InstantiateWrapper()[Values.VI.EnteringRefVaporQuality].AsDouble = EventTestStatus.Round(m_SetterFilter, 2, RoundMethod.AwayFromZero);
                InstantiateWrapper()[Values.VI.LeavingRefVaporQuality].AsDouble = EventTestStatus.Round(broadcasterFilter, 2, RoundMethod.AwayFromZero);
            }
            InstantiateWrapper()[Values.VI.Compare].AsDouble = _TemplateFilter;
            InstantiateWrapper()[Values.VI.FluidReynoldsNumber].AsDouble = _CreatorWrapper;
            InstantiateWrapper()[Values.VI.FluidPrandtlNumber].AsDouble = m_RegistryWrapper;
            // The ratio is forced to 0 for SpecifyConstructionOnly analysis or when
            // ForgotMapping() is true. Otherwise it divides the values written above as
            // WetOuterSurfaceArea and OuterSurfaceArea, e.g. 12 / 40 gives 0.3.
            if (ForgotMapping() || InstantiateWrapper()[Values.VI.AnalysisMethod].AsId == Values.VI.SpecifyConstructionOnly)
            {
                InstantiateWrapper()[Values.VI.WetToTotalAreaRatio].AsDouble = 0.0;
            }
            else
            {
                InstantiateWrapper()[Values.VI.WetToTotalAreaRatio].AsDouble = m_Account / _Product;
            }
            InstantiateWrapper()[Values.VI.FinHeightOut].AsMetric = exceptionWrapper;
            InstantiateWrapper()[Values.VI.TubesHighOut].AsInt = parameterFilter;
            InstantiateWrapper()[Values.VI.BarometricPressureOut].AsMetric = expressionWrapper;
            InstantiateWrapper()[Values.VI.NumberOfPasses].AsInt = contextFilter;
            // _ProducerWrapper is also the value written as LeavingFinSurfaceTemp, so the minimum
            // never exceeds it.
            InstantiateWrapper()[Values.VI.MinFinSurfaceTemp].AsMetric = Math.Min(m_PrototypeWrapper, _ProducerWrapper);
            InstantiateWrapper()[Values.VI.MinTubeWallTemp].AsMetric = attrFilter;
            if (!VerifyWrapper())
            {
                InstantiateWrapper()[Values.VI.FluidFreezingTemp].AsMetric = _PolicyFilter;
            }
            InstantiateWrapper()[Values.VI.DryMass].AsMetric = m_InterceptorFilter;
            InstantiateWrapper()[Values.VI.OperatingMass].AsMetric = m_HelperFilter;
            // Divided by 1,000,000 before storing.
            InstantiateWrapper()[Values.VI.CoilInternalVolume].AsMetric = _SchemaFilter / 1000000.0;
            // The first true guard among CancelFilter(), VisitWrapper(), CallWrapper() and
            // RevertWrapper() picks the formula. If none holds, the slot is left unchanged.
            if (CancelFilter())
            {
                InstantiateWrapper()[Values.VI.InternalHeatTransferCoefficient].AsMetric = wrapperWrapper;
            }
            else
            {
                if (VisitWrapper())
                {
                    // _Item and _Product are the values written as SurfaceAreaRatio and
                    // OuterSurfaceArea. m_InstanceWrapper is the value written as
                    // RefThermalResistance.
                    InstantiateWrapper()[Values.VI.InternalHeatTransferCoefficient].AsMetric = _Item * _Product / ((m_InstanceWrapper * _Attribute) + (_ItemWrapper * m_Instance));
                }
                else
                {
                    if (CallWrapper())
                    {
                        // Area-weighted harmonic combination of prototype over area (_Product -
                        // _Mock) and _Producer over area _Mock. For example, _Product 10, _Mock 2,
                        // prototype 4 and _Producer 8 give 10 / (8/4 + 2/8) = 10 / 2.25 ≈ 4.44.
                        InstantiateWrapper()[Values.VI.InternalHeatTransferCoefficient].AsMetric = _Product / (((_Product - _Mock) / prototype) + (_Mock / _Producer));
                    }
                    else
                    {
                        if (RevertWrapper())
                        {
                            InstantiateWrapper()[Values.VI.InternalHeatTransferCoefficient].AsMetric = _WatcherWrapper;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Virtual, so a derived class can return a different pressure-drop type in place of
        /// ProxyIssuerConsumer.
        /// </summary>
        protected virtual Type GetTubePressureDropClass()
        {
            return typeof(ProxyIssuerConsumer);
        }

        /// <summary>
        /// The base ids are added first and these 76 follow in this fixed order. AddRange does not
        /// remove any duplicate already in the list.
        /// </summary>
        public override void GetScheduleIds(List<Values.VI> i)
        {
            base.GetScheduleIds(i);
            i.AddRange(new Values.VI[76]
            {
            Values.VI.Application,
            Values.VI.FinAndTubeDesign,
            Values.VI.TubesHighOut,
            Values.VI.Rows,
            Values.VI.FinLength,
            Values.VI.FinHeightOut,
            Values.VI.FaceArea,
            Values.VI.NumberOfCircuitsOut,
            Values.VI.NumberOfPasses,
            Values.VI.TubeMaterial,
            Values.VI.TubeWallThickness,
            Values.VI.FinMaterial,
            Values.VI.FinThickness,
            Values.VI.FinSpacing,
            Values.VI.Connections,
            Values.VI.SupplyConnSizeOut,
            Values.VI.ReturnConnSizeOut,
            Values.VI.Quantity,
            Values.VI.CoilsPerBank,
            Values.VI.DryMass,
            Values.VI.OperatingMass,
            Values.VI.CoilInternalVolume,
            Values.VI.AnalysisMethod,
            Values.VI.TotalCapacity,
            Values.VI.SensibleCapacity,
            Values.VI.LogMeanTempDiff,
            Values.VI.EnteringDryBulb,
            Values.VI.EnteringWetBulbOut,
            Values.VI.EnteringRelativeHumidityOut,
            Values.VI.LeavingDryBulb,
            Values.VI.LeavingWetBulb,
            Values.VI.LeavingRelativeHumidity,
            Values.VI.AirsideCondensate,
            Values.VI.FaceVelocityOut,
            Values.VI.AirFlowOut,
            Values.VI.AirPressureDrop,
            Values.VI.AirMassFlowRate,
            Values.VI.Altitude,
            Values.VI.BarometricPressureOut,
            Values.VI.AirFoulingFactor,
            Values.VI.FluidType,
            Values.VI.FluidConc,
            Values.VI.FluidFoulingFactor,
            Values.VI.FluidViscosityOut,
            Values.VI.FluidThermalConductivityOut,
            Values.VI.FluidSpecificHeatOut,
            Values.VI.FluidDensityOut,
            Values.VI.FluidVelocity,
            Values.VI.EnteringFluidTemp,
            Values.VI.LeavingFluidTemp,
            Values.VI.FluidDeltaTemp,
            Values.VI.FluidPressureDrop,
            Values.VI.HeaderPressureDrop,
            Values.VI.FluidPressureDropProfile,
            Values.VI.FluidFlowRateOut,
            Values.VI.FluidMeanTemp,
            Values.VI.HeaderVelocity,
            Values.VI.SteamLoading,
            Values.VI.SteamTempOut,
            Values.VI.SteamPressureOut,
            Values.VI.SteamPressureDrop,
            Values.VI.Refrigerant,
            Values.VI.SuctionTemp,
            Values.VI.LiquidTemp,
            Values.VI.VaporTemp,
            Values.VI.RefVelocity,
            Values.VI.RefMassFlow,
            Values.VI.RefMassFlux,
            Values.VI.RefPressureDrop,
            Values.VI.EnteringRefVaporQuality,
            Values.VI.LeavingRefVaporQuality,
            Values.VI.SubcoolingOut,
            Values.VI.SubcoolerCapacity,
            Values.VI.SubcoolerLeavingTemp,
            Values.VI.SubcoolerPressureDrop,
            Values.VI.DesuperheatCapacity
            });
        }

        protected virtual int GetSteamCircuitCount()
        {
            // Integer division truncates, e.g. 25 tubes high × 3 rows = 75, and with divisor 2
            // that gives 37 circuits.
            return ((GetTubesHighInput() * InstantiateWrapper()[Values.VI.Rows].AsInt) / GetCircuitDivisor());
        }

        private int GetCircuitDivisor()
        {
            // Steam-distributing coils and opposite-end connections count every tube row pair as a
            // circuit (divisor 1). All other cases halve the count.
            if (InstantiateWrapper()[Values.VI.Application].AsId == Values.VI.SteamDistributing || InstantiateWrapper()[Values.VI.Connections].AsId == Values.VI.OppositeEnd)
            {
                return 1;
            }
            return 2;
        }

        private double CalculateSteamPressureDrop()
        {
            double pressureDrop;
            // m_ImporterFilter is the value output (scaled) as SteamLoading. m_SystemFilter is
            // what CalculateFluidPressureDrop passes as circuitCount.
            double loadPerCircuit = m_ImporterFilter / ((double)m_SystemFilter * 1.26E-4);
            if (InstantiateWrapper()[Values.VI.Connections].AsId == Values.VI.DualSupply)
            {
                // Dual-supply connections take 60% of the load and opposite-end connections take
                // 90%, e.g. 100 becomes 60 or 90. Any other connection keeps the full value.
                loadPerCircuit *= 0.6;
            }
            else
            {
                if (InstantiateWrapper()[Values.VI.Connections].AsId == Values.VI.OppositeEnd)
                {
                    loadPerCircuit *= 0.9;
                }
            }
            // stub is the value passed as tubeInnerDiameter elsewhere. Both ranges are exclusive,
            // so a stub of exactly 16.5 or 22.0 falls through to the interpolated branch.
            if (stub > 13.5 && stub < 16.5)
            {
                // exp(1.5485·ln L + 3.2941) equals e^3.2941·L^1.5485. It is scaled by
                // m_ComparatorWrapper/25.4, by 6.89476, and by contextFilter (the NumberOfPasses
                // output). It is also multiplied by steam vapor viscosity looked up at
                // exceptionFilter, the SteamTempOut value.
                pressureDrop = Math.Exp(1.5485 * Math.Log(loadPerCircuit) + 3.2941) * m_ComparatorWrapper / 25.4 * 6.89476 * (double)contextFilter * TaskExceptionWrapper.ListAdvisor(Values.VI.R718WaterSteam, MockRepository.VaporDynamicViscosity, MockRepository.DewTemp, exceptionFilter);
            }
            else
            {
                if (stub > 22.0 && stub < 26.0)
                {
                    // A pure power law in the load, given the same scaling as the first branch
                    // apart from the viscosity factor.
                    pressureDrop = 0.000102215 * Math.Pow(loadPerCircuit, 1.17411);
                    pressureDrop *= m_ComparatorWrapper / 25.4 * (double)contextFilter * 6.89476;
                }
                else
                {
                    // RestartInfo evaluates each curve from its four constants at loadPerCircuit.
                    // MoveInfo then pairs 0.655 with lowCurve and 1.03 with highCurve, using
                    // m_Getter/25.4. Unlike the other branches, this one does not multiply by
                    // contextFilter.
                    double lowCurve = EventTestStatus.RestartInfo(27.46, 0.00062, 32.38, 0.00143, loadPerCircuit);
                    double highCurve = EventTestStatus.RestartInfo(76.85, 0.00069, 89.17, 0.00148, loadPerCircuit);
                    double ratePerLength = EventTestStatus.MoveInfo(0.655, lowCurve, 1.03, highCurve, m_Getter / 25.4) * 12.0;
                    ratePerLength *= 3.127572 / Math.Pow(0.3048, 4.0);
                    pressureDrop = ratePerLength * m_ComparatorWrapper / 1000.0;
                }
            }
            // Every branch ends with this multiply by steam vapor volume at exceptionFilter.
            return pressureDrop * TaskExceptionWrapper.ListAdvisor(Values.VI.R718WaterSteam, MockRepository.VaporVolume, MockRepository.DewTemp, exceptionFilter);
        }

        /// <summary>
        /// The base body reads the fields candidateWrapper, exceptionWrapper and _PageFilter.
        /// CalculateFluidPressureDrop passes those same fields as density, finHeight and velocity,
        /// so an override reading the parameters sees identical values.
        /// </summary>
        protected virtual double GetFluidHeaderPressureDrop(double tubeInnerDiameter, double frictionFactor, double flowRate, double finHeight, double finLength, double headerDiameter, double density, double velocity, int circuitCount)
        {
            // Flow divided by the header's circular area, with the diameter halved and divided by
            // 1000. For example, flowRate 2 and headerDiameter 50 give 2 / (1000·π·0.025²) ≈ 1.02.
            double headerVelocity = flowRate / (1000.0 * Math.Pow(headerDiameter / 2.0 / 1000.0, 2.0) * Math.PI);
            double pressureDrop = 2.0;
            // The loss coefficient starts at 2 and grows as the header gets narrower relative to
            // (203.2 + exceptionWrapper).
            pressureDrop += 2.76E-2 * (203.2 + exceptionWrapper) / headerDiameter;
            pressureDrop *= candidateWrapper * Math.Pow(headerVelocity, 2.15) / 2000.0;
            // A second term based on _PageFilter raised to 2.13 is added to the header term.
            return pressureDrop + 6.3 * candidateWrapper * Math.Pow(_PageFilter, 2.13) / 2000.0;
        }

        /// <summary>
        /// Builds one entry per component: a letter followed by its rounded percentage of total.
        /// ImporterMessageConfig.InvokeGlobal(3792) separates entries, with no separator after the
        /// last. For example, 60, 20, 20 and 0 with total 100 give T60, R20, H20 and C0. Components
        /// longer than four would overrun prefixes.
        /// </summary>
        private void SetFluidPressureDropProfile(double[] components, double total)
        {
            char[] prefixes = new char[4]
            {
            'T',
            'R',
            'H',
            'C'
            };
            string profile = "";
            for (int i = 0; i < components.Length; i++)
            {
                double percent = 100.0 * components[i] / total;
                // Math.Round(double) rounds midpoints to even, so 12.5% shows as 12.
                profile = profile + prefixes[i] + Math.Round(percent);
                if (i < components.Length - 1)
                {
                    profile += ImporterMessageConfig.InvokeGlobal(3792);
                }
            }
            InstantiateWrapper()[Values.VI.FluidPressureDropProfile].AsString = profile;
        }

        /// <summary>
        /// Uses _CreatorWrapper, the FluidReynoldsNumber output, for the friction factor and hands
        /// that factor back through item. The drop has the form
        /// f·factoryWrapper·candidateWrapper·_PageFilter²/(2·stub).
        /// </summary>
        protected virtual double GetFluidTubeAndReturnBendPressureDrop(out double item)
        {
            item = GetFrictionFactor(_CreatorWrapper);
            return item * factoryWrapper * candidateWrapper * _PageFilter * _PageFilter / (2.0 * stub);
        }

        /// <summary>
        /// _ConfigurationFilter must hold at least four entries. Slot 0 gets the tube share, slot 1
        /// the return-bend share, slot 2 the header drop and slot 3 starts at zero.
        /// </summary>
        private double CalculateFluidPressureDrop()
        {
            double frictionFactor;
            double fluidTubeAndReturnBendPressureDrop = GetFluidTubeAndReturnBendPressureDrop(out frictionFactor);
            // For example, _ConfigWrapper 600, algoFilter 4 and factoryWrapper 12 give 2400 /
            // 12000 = 0.2. That sends 80% of the tube drop to slot 0 and 20% to slot 1.
            double returnBendFraction = _ConfigWrapper * (double)algoFilter / (factoryWrapper * 1000.0);
            _ConfigurationFilter[0] = (1.0 - returnBendFraction) * fluidTubeAndReturnBendPressureDrop;
            _ConfigurationFilter[1] = returnBendFraction * fluidTubeAndReturnBendPressureDrop;
            double headerDiameter = GetHeaderDiameter(BitsErrorCondition.HeaderDiameter);
            double fluidHeaderPressureDrop = GetFluidHeaderPressureDrop(stub, frictionFactor, writer, exceptionWrapper, _ConfigWrapper, headerDiameter, candidateWrapper, _PageFilter, m_SystemFilter);
            _ConfigurationFilter[2] = fluidHeaderPressureDrop;
            _ConfigurationFilter[3] = 0.0;
            // The array is passed by ref, so AdjustCalculatedFpdComponents may change entries or
            // replace the array. The total, profile and HeaderPressureDrop are all taken after
            // this call, so they include any adjustment.
            AdjustCalculatedFpdComponents(ref _ConfigurationFilter, m_Getter, _CreatorWrapper);
            double total = _ConfigurationFilter[0] + _ConfigurationFilter[1] + _ConfigurationFilter[2] + _ConfigurationFilter[3];
            SetFluidPressureDropProfile(_ConfigurationFilter, total);
            InstantiateWrapper()[Values.VI.HeaderPressureDrop].AsMetric = _ConfigurationFilter[2];
            return total;
        }

        /// <summary>
        /// The laminar and Blasius branches meet at 1187, where both give about 0.0539, so the
        /// switch causes no jump. For example, Re 10000 gives 0.3164 / 10 = 0.03164. Reynolds
        /// numbers of 3,000,000 or more throw an exception with a message taken from
        /// ImporterMessageConfig.
        /// </summary>
        private static double GetFrictionFactor(double reynoldsNumber)
        {
            if (reynoldsNumber < 1187.0)
            {
                return 64.0 / reynoldsNumber;
            }
            if (reynoldsNumber < 100000.0)
            {
                return 0.3164 / Math.Pow(reynoldsNumber, 0.25);
            }
            if (reynoldsNumber < 3000000.0)
            {
                return 0.0032 + 0.221 / Math.Pow(reynoldsNumber, 0.237);
            }
            throw new Exception(ImporterMessageConfig.InvokeGlobal(7848));
        }
    }
}
