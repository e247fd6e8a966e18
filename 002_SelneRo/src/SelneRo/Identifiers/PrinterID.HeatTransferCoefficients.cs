/*
 * Checks that coil temperatures are consistent, evaluates tube-side film coefficients and related
 * correlation values, and solves a temperature–enthalpy balance iteratively. It also lists the
 * input ids for each input group, rewrites one section of the stored user-calculation text, and
 * copies computed results back into the value table. The methods share the class's fields: the
 * checks and correlations read fields such as attrFilter, _PolicyFilter, _CreatorWrapper,
 * _StatusFilter and m_IteratorFilter. WriteFilter runs after those fields hold results and
 * publishes them through InstantiateWrapper().
 */
using System;
using System.Text;
using SelneRo.Listeners;
using SelneRo.Serialization;
using SelneRo.States;
using SelneRo.Candidates;
using SelneRo.Roles;
using SelneRo.Select.Values;
using SelneRo.Select.General;
using CoilSelectorAssembly.Configurations;
using System.Xml.Serialization;
using CoilSelectorAssembly.Exceptions;
using PelmeBex.Select.General;

namespace SelneRo.Identifiers
{
	public partial class PrinterID : QueueInvocationCandidate
	{
		/// <summary>
		/// Runs only when VerifyWrapper() is false. If attrFilter is below specificationFilter the
		/// case is treated as cooling, and attrFilter must exceed _PolicyFilter by more than
		/// k_dT_C. For example, attrFilter 10 and _PolicyFilter 9 pass the first test, but 10 -
		/// 1.67 = 8.33 &lt;= 9 fails the second, so the second message is thrown. Otherwise the
		/// case is heating, and specificationFilter must be above _PolicyFilter.
		/// </summary>
		public void AssetFilter() {
			const double k_dT = 3.0;
			// Converted as a range, so there is no 32-degree offset: a 3 °F difference becomes
			// about 1.67 °C.
			double k_dT_C = Measure.Convert( UM.FahrenheitRange, UM.CelsiusRange, k_dT);

			if( !VerifyWrapper() ) {
				if( attrFilter < specificationFilter ) {		// cooling
					if( attrFilter <= _PolicyFilter ) {		// tubeWallTemp <= FluidLeavingTemp
						string sMsg = ImporterMessageConfig.InvokeGlobal(6746);
						throw new System.Exception( 
							string.Format( sMsg,
								Measure.Convert( UM.Celsius, UM.Fahrenheit, attrFilter ),
								attrFilter,
								Measure.Convert( UM.Celsius, UM.Fahrenheit, _PolicyFilter ),
								_PolicyFilter) );
					}

					// tubeWallTemp-k_dT <= FluidLeavingTemp
					if( attrFilter - k_dT_C <= _PolicyFilter ) {
						string sMsg = ImporterMessageConfig.InvokeGlobal(6974);
 						throw new System.Exception(
							string.Format( sMsg,
								Measure.Convert( UM.Celsius, UM.Fahrenheit, attrFilter ),
								attrFilter,
								Measure.Convert( UM.Celsius, UM.Fahrenheit, _PolicyFilter ),
								_PolicyFilter) );
					}
				}
				else if( specificationFilter <= _PolicyFilter ) {	// heating
					throw new System.Exception( 
						string.Format( ImporterMessageConfig.InvokeGlobal(7270),
						Measure.Convert( UM.Celsius, UM.Fahrenheit, _PolicyFilter ),			// fluidLeavingTemp
						_PolicyFilter) );									// fluidLeavingTemp
				}
			}
		}

		/// <summary>
		/// The tolerance shrinks with the cube of _RegistryFilter/count. For example, 10/20 gives
		/// 0.015 * 0.125 = 0.001875. With count 0 the double division gives infinity for a positive
		/// numerator, so any finite residual counts as converged.
		/// </summary>
		protected virtual bool CheckIfConverged( int count, double residual ) {
			return( residual <= 0.015 * Math.Pow(Convert.ToDouble(_RegistryFilter) / count, 3) );
		}

		/// <summary>
		/// Both branches build a dimensionless argument from the temperature difference,
		/// sqrt(2*numerator/(dV*denominator)) and the ratio upperValue/lowerValue. The result is
		/// then formed from m_Parameter or FactoryOrderException functions of that argument. dV is
		/// the value stored under valueId, scaled by 1000.
		/// </summary>
		public double SetFilter(bool isLaminar, double lowerValue, double upperValue, double numerator, double denominator, VI valueId ) {
			double dReturn;
			double dV = SetterMappingSerializer.WriteInvocation( valueId ) * 1000.0;
			double dT_liq = upperValue - lowerValue;	// temp difference for liquid

			if( isLaminar ) {		// laminar
				// With lowerValue 2 and upperValue 4 the ratio is 2, so iteratif_calc =
				// 2*2*s/(3*1) ≈ 1.33s, where s is the square root. tempRatio is then 1.33s * 2^1.5
				// ≈ 3.77s.
				double iteratif_calc = 2.0 * dT_liq *	Math.Sqrt( 2.0 * numerator / (dV * denominator) ) / (3.0 * (upperValue/lowerValue - 1));
				double tempRatio = iteratif_calc * Math.Pow(upperValue / lowerValue, 1.5);
				double f = 
					-m_Parameter.PopToken( -2.0/3.0, tempRatio) / m_Parameter.PopToken( 2.0/3.0, tempRatio ) ;
				double Gr = 4.0 / (3.0 * iteratif_calc * ( 1.0 - Math.Pow( tempRatio/iteratif_calc, 4.0/3.0 ) ));	// Gr(Tc)
				Gr = Gr * ( m_Parameter.PopToken( -2.0/3.0, iteratif_calc ) + f * m_Parameter.PopToken( 2.0/3.0, iteratif_calc) ) /
					( m_Parameter.PopToken( 1.0/3.0, iteratif_calc) + f * m_Parameter.PopToken( -1.0/3.0, iteratif_calc) );
				dReturn = Gr;
			}
			else {		// turbulent
				// With the same inputs (2 and 4), iteration_calc = 2s and r_iteration = 4s.
				double iteration_calc = dT_liq * Math.Sqrt( 2.0 * numerator / (dV * denominator) ) / (upperValue/lowerValue - 1);
				double r_iteration = iteration_calc * upperValue / lowerValue;
				// Arguments above 44 return 0.0 before any FactoryOrderException function is
				// evaluated at r_iteration.
				if( r_iteration > 44 ) {
					return 0.0;
				}
				
				double Cv_per_Cal = FactoryOrderException.CompareToken( r_iteration ) / FactoryOrderException.StartToken( r_iteration );
				double Gr = 2.0 / (iteration_calc * ( 1 - Math.Pow( r_iteration / iteration_calc, 2 ) ));
				Gr = Gr * ( FactoryOrderException.CompareToken( iteration_calc) - Cv_per_Cal * FactoryOrderException.StartToken( iteration_calc) ) /
				( FactoryOrderException.ViewToken( iteration_calc) + Cv_per_Cal * FactoryOrderException.ListToken( iteration_calc) );		// Cf(Tc)
				dReturn = Gr;
			}

			return dReturn;
		}
	
		/// <summary>
		/// Scans _StatusFilter from its last entry down and takes the first index whose entry
		/// _CreatorWrapper exceeds. For example, with {0, 10, 20} and 15 it picks index 1. That
		/// index selects a six-coefficient row of m_IteratorFilter. The exponent is a quadratic in
		/// ln(_CreatorWrapper) plus a second quadratic times ln(ratioDividend/ratioDivisor). The
		/// parameters named unused are never read.
		/// </summary>
		protected virtual double GetTubeSideWaterFilmHeatTransferCoef(
			double factorA,
			double ratioDivisor,
			double factorB, 
			double unused1,
			double ratioDividend,
			double unused2,
			double viscosityRatioDivisor,
			double viscosityRatioDividend,
			double unused3,
			double prandtlNumber ) {
			// Holds the natural log of _CreatorWrapper, not a temperature. Both quadratics below
			// are written in this log.
			double avgFilmTemp = Math.Log( _CreatorWrapper );
			int fluidTemperature = -1;
			for( int i = _StatusFilter.Length-1; i >= 0; --i ) {
				if( _CreatorWrapper > _StatusFilter[i] ) {
					fluidTemperature = i;
					break;
				}
			}

			// Thrown when _CreatorWrapper is not above any entry, so no coefficient row applies.
			if( fluidTemperature == -1 ) {
				throw new Exception( ImporterMessageConfig.InvokeGlobal(7438) );
			}

			double yurek = m_IteratorFilter[fluidTemperature][0] +
				m_IteratorFilter[fluidTemperature][1] * avgFilmTemp +
				m_IteratorFilter[fluidTemperature][2] * avgFilmTemp * avgFilmTemp +
				( m_IteratorFilter[fluidTemperature][3] +
					m_IteratorFilter[fluidTemperature][4] * avgFilmTemp +
					m_IteratorFilter[fluidTemperature][5] * avgFilmTemp * avgFilmTemp ) * 
					Math.Log( ratioDividend / ratioDivisor);

			// The exponentiated fit is divided by Pr^(2/3) and by the viscosity ratio to the 0.14
			// power, then scaled by 1000, factorA and factorB.
			double heatTransferCoef = Math.Exp( yurek );
			double fhtc = heatTransferCoef /
				(Math.Pow(prandtlNumber,2.0/3.0) * 
					Math.Pow(viscosityRatioDividend / viscosityRatioDivisor,0.14 ));

			return 1000.0 * fhtc * factorA * factorB;
		}
		/// <summary>
		/// Computes a Nusselt number from Reynolds, Prandtl and the viscosity ratio, then converts
		/// it to a film coefficient by multiplying by conductivity/diameter. The parameters named
		/// unused are never read.
		/// </summary>
		protected virtual double GetTubeSideNonWaterFilmHeatTransferCoef(
			double unused1,
			double unused2,
			double bulkViscosity, 
			double wallViscosity,
			double unused3,
			double conductivity,
			double unused4,
			double diameter,
			double length,
			double unused5,
			double reynolds,
			double prandtl ) {
			double fhtc_1 = 0.0;
			double fhtc_2 = 0.0;

			if( reynolds <= 2400.0 ) {
				// Sieder–Tate laminar form. It is also computed up to Re 2400 so the blend below
				// has its laminar end.
				fhtc_1 = 1.86 * Math.Pow( reynolds * prandtl * diameter / length, 1.0/3.0) *
					Math.Pow( bulkViscosity / wallViscosity, 0.14 );
			}
			
			if( reynolds > 2000.0 && reynolds <= 10000.0 ) {
				// For Re 5000, f = 1/(1.58*8.517 - 3.28)^2 ≈ 1/10.18^2 ≈ 0.00966. Computing from
				// Re 2000 overlaps the laminar range, so both values exist for the blend.
				double f = 1.0 / Math.Pow( 1.58 * Math.Log(reynolds) - 3.28, 2.0 );
				fhtc_2 = f/2.0 * (reynolds-1000.0) * prandtl / (1.0 + 12.7 * Math.Sqrt(f/2) *
					(Math.Pow( prandtl, 2.0/3.0) - 1.0 ) );
			}

			double fhtc;
			if( reynolds <= 2000.0 ) {
				fhtc = fhtc_1;
			}
			else if( reynolds <= 2400.0 ) {
				// Blends between the laminar value at Re 2000 and the transition value at Re 2400;
				// the position passed is reynolds.
				fhtc = EventTestStatus.MoveInfo( 2000.0, fhtc_1, 2400.0, fhtc_2, reynolds);
			}
			else if( reynolds <= 10000.0 ) {
				fhtc = fhtc_2;
			}
			else if( prandtl > 0.7 && prandtl < 16700.0 ) {
				fhtc = 0.027 * Math.Pow(reynolds, 0.8) * Math.Pow( prandtl, 1.0/3.0) * 
					Math.Pow( bulkViscosity / wallViscosity, 0.14 );
			}
			else
			{
				throw new Exception( ImporterMessageConfig.InvokeGlobal(7490));
			}

			return( fhtc * conductivity / diameter );
		}

		/// <summary>
		/// Solves T = startTemp + factor*(target - h(T)) by linearizing h around the current T as
		/// yr + dHdT*T, which yields the closed-form Tguess. A NaN starting temperature is replaced
		/// by the midpoint of startTemp and endTemp; endTemp is not used otherwise. It stops when
		/// successive temperatures differ by less than 0.001. It returns false once an eleventh
		/// pass is made, leaving temperature at the last evaluated value.
		/// </summary>
		private bool ForgotFilter(double factor, double startTemp, double target, double state, double endTemp, ref double temperature, out double enthalpy ) {
			bool bReturn = true;
			if( double.IsNaN(temperature) ) {
				temperature = (startTemp + endTemp) / 2.0;	// C
			}

			int index = 0;
			double Tguess = temperature;
			do {
				temperature = Tguess;
				enthalpy = MethodOrderException.EnableDatabase(temperature, state);
				// The out argument replaces the enthalpy assigned on the previous line, so yr and
				// the returned enthalpy use IncludeDatabase's value.
				double dHdT = MethodOrderException.IncludeDatabase(temperature, state, out enthalpy);
				double yr = enthalpy - dHdT * temperature;
				Tguess = (factor * target + startTemp - yr * factor)/(1+dHdT*factor);
				++index;
				
				if( index > 10 ) {
					bReturn = false;
					return bReturn;
				}
			} while( !(Math.Abs(temperature-Tguess) < 0.001) );	// C

			return bReturn;
		}

        public override bool CanProduceSchedule()
        {
            return true;
        }

		public override bool CanSelect()
		{
			return true;
		}
		/// <summary>
		/// True for the four listed _Configuration values and false for every other value.
		/// </summary>
		private bool DisableFilter() {
			switch( _Configuration ) {
			case SAPIErrorCodes.CorrelationManagement:
			case SAPIErrorCodes.CorrelationComplete:
			case SAPIErrorCodes.CorrelationFailed:
			case SAPIErrorCodes.CorrelationDisabled:
				return true;
			default:
				return false;
			}
		}

		public override VI[] GetInputGroupIds() {
			return new VI[] {
				VI.General, 
				VI.FinAndTubeDesign, 
				VI.Air, 
				VI.Refrigerant, 
				VI.Steam, 
				VI.Fluid, 
				VI.SelectionParameters, 
				VI.ConstructionDetails
			};
		}

		/// <summary>
		/// Maps each group from GetInputGroupIds to its input ids; an unrecognized group returns an
		/// empty array. The FinAndTubeDesign list starts with the group's own id, followed by the
		/// ids from ReadFilter().ComputeInvocation(). The Refrigerant list likewise includes
		/// VI.Refrigerant itself.
		/// </summary>
		public override VI[] GetInputIdsByGroupId( VI groupId ) {
			VI v = groupId;
			if( v == VI.General ) {
				return new VI[] { VI.Application, VI.AnalysisMethod };
			}
			else if( v == VI.FinAndTubeDesign ) {
				VI[] als = new VI[]{ VI.FinAndTubeDesign};
				return ValueId.CombineArrays( als, ReadFilter().ComputeInvocation());
			}
			else if( v == VI.Air ) {
				return new VI[] { VI.AirFlow, VI.MeasuredAt, VI.Altitude,
					VI.FaceVelocity, VI.BarometricPressure, VI.EnteringDryBulb,
					VI.EnteringWetBulb, VI.EnteringRelativeHumidity, VI.AirFoulingFactor };
			}
			else if( v == VI.Refrigerant ) {
				return new VI[] { VI.Refrigerant, VI.RefMassFlow, VI.LiquidTemp,
					VI.SuctionTemp, VI.VaporTemp, VI.CondensingTemp, VI.Subcooling,
					VI.Superheat, VI.RefFlowPattern };
			}
			else if( v == VI.Steam ) {
				return new VI[] { VI.SteamPressure, VI.SteamTemp };
			}
			else if( v == VI.Fluid ) {
				return new VI[] { VI.FluidType, VI.FluidConc, VI.FluidViscosity, VI.FluidTubeWallViscosity,
					VI.FluidThermalConductivity, VI.FluidSpecificHeat, VI.FluidDensity,
					VI.EnteringFluidTemp, VI.FluidDeltaTemp, VI.FluidFlowRate, VI.FluidPressureDropLimit,
					VI.FluidFoulingFactor };
			}
			else if( v == VI.SelectionParameters ) {
				return new VI[] { VI.Size, VI.TotalCapacity, VI.TargetCapacity, VI.TargetLeavingDryBulb,
					VI.TargetLeavingWetBulb, VI.AirPressureDrop, VI.AirPressureDropLimit, VI.Rows,
					VI.TubesHigh, VI.FinHeight, VI.FinLength, VI.FinSpacing,
					VI.FinSpacingLimit, VI.Connections, VI.MaxDroppedTubesPercent, VI.PassesAfterTripod, 
					VI.SubcoolerTubesInFace, VI.SubcoolerNumberOfPasses, VI.NumberOfCircuits,
                    VI.Quantity, VI.CoilsPerBank};
			}
			else if( v == VI.ConstructionDetails ) {
				return new VI[] { VI.FinMaterial, VI.FinThickness, VI.TubeMaterial, VI.TubeWallThickness,
					VI.SupplyConnSize, VI.ReturnConnSize };
			}
			else {
				return new VI[0];
			}
		}
	
		/// <summary>
		/// Edits the UserCalculation text in place. It locates a start marker built around section,
		/// then an end marker searched from that position. It throws, naming section, if either
		/// marker is missing.
		/// </summary>
		private void CollectFilter( string section, double value ) {
			string invocation = (AssetMapping().InstantiateWrapper()[VI.UserCalculation] as PrinterInvocation).AsString;
            string find = ImporterMessageConfig.InvokeGlobal(1820) + section + ImporterMessageConfig.InvokeGlobal(3792);
			
			int iMeasVel = StrLib.Pos( find, invocation );
			
			int iEnd;
			if( iMeasVel >= 0 ) {
				iEnd = StrLib.PosAfter( ImporterMessageConfig.InvokeGlobal(7736), invocation, iMeasVel );
			}
			else {
				iEnd = -1;
			}
			
			if( iMeasVel < 0 || iEnd < 0 ) {
				throw new Exception( ImporterMessageConfig.InvokeGlobal(7742) + section +
					ImporterMessageConfig.InvokeGlobal(7796));
			}

            // Keeps the text up to and including the start marker, inserts a fixed fragment and
            // the formatted value, and resumes at the end marker. Any text between the two markers
            // is replaced.
            invocation = StrLib.StrBefore(invocation, iMeasVel + find.Length) +
                ImporterMessageConfig.InvokeGlobal(7822) +
					string.Format( ImporterMessageConfig.InvokeGlobal(7832), value ) +
				StrLib.StrAfter( invocation, iEnd);

			(AssetMapping().InstantiateWrapper()[VI.UserCalculation] as PrinterInvocation).AsString = invocation;
		}


		/// <summary>
		/// Publishes the computed fields. Pressure drop is written only when CancelFilter() holds.
		/// Total capacity and air pressure drop are written only when a correlation is set, while
		/// sensible capacity is always written. Both capacities subtract n_MnT, convert from watts
		/// to the SI unit of the TotalCapacity role and multiply by CoilsPerBank. For example, 5000
		/// W - 200 W with 2 coils gives 9600 W in that unit.
		/// </summary>
		protected void WriteFilter() {
			if( CancelFilter() ) {
				InstantiateWrapper()[VI.FluidPressureDrop].AsMetric = m_SystemWrapper;
			}
			InstantiateWrapper()[VI.FluidVelocity].AsMetric = _PageFilter;
			InstantiateWrapper()[VI.LeavingDryBulb].AsMetric = _IndexerWrapper;
			InstantiateWrapper()[VI.LeavingWetBulb].AsMetric = _IssuerFilter;

			double n_MnT = 0.0;
			if( InitFilter() ) {
				n_MnT = _TagWrapper;
			}

			if( InstantiateWrapper()[VI.Correlation].AsId != VI.Unknown ) {
				InstantiateWrapper()[VI.TotalCapacity].AsMetric = Measure.Convert( UM.Watts,
					(InstantiateWrapper()[VI.TotalCapacity] as ParserAttrRole).LoginPage()[Measure.System.MetricSi],
					m_ClassWrapper - n_MnT) * InstantiateWrapper()[VI.CoilsPerBank].AsInt;
				
				InstantiateWrapper()[VI.AirPressureDrop].AsMetric = _Decorator;
			}
			InstantiateWrapper()[VI.SensibleCapacity].AsMetric = Measure.Convert( UM.Watts,
				(InstantiateWrapper()[VI.TotalCapacity] as ParserAttrRole).LoginPage()[Measure.System.MetricSi],
				m_ProcessWrapper - n_MnT) * InstantiateWrapper()[VI.CoilsPerBank].AsInt;
		}
	}
}
