/*
 * Sets up the fixed tables that PrinterID reads, and lists the VI identifiers it reports through
 * GetIdsByExternalId. The static constructor fills four static arrays and two flags once, before
 * the type is first used, and calls MockSerializerStatus.LoginTests ahead of all of them. Getter
 * and setter method pairs expose private instance fields directly. Three public methods forward to
 * ReadFilter, NewFilter and ResetFilter. Two nested structs and an enum of fourteen named reasons
 * complete the shared types.
 */
using System;
using System.Runtime.CompilerServices;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using SelneRo.Candidates;
using SelneRo.Select.Values;
using SelneRo.States;

namespace SelneRo.Identifiers
{
	public partial class PrinterID : QueueInvocationCandidate
	{
		/// <summary>
		/// Runs once for the type, before the first static member access or instance creation.
		/// LoginTests is called first, so whatever it does happens before messageFilter,
		/// _ReponseFilter and the tables below get their values.
		/// </summary>
		static PrinterID()
		{
			MockSerializerStatus.LoginTests();
			messageFilter = false;
			_ReponseFilter = false;
			// Eight entries in strictly falling Factor order, from 2.0 down to 0.25. The thirds
			// are stored as rounded doubles, not exact fractions. Any code that scans from the
			// front meets the largest multiplier first, so reordering would change which entry
			// such a scan hits.
			_ParserFilter = new PrinterID.AdvisorIssuerConsumer[]
			{
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.Double, Factor = 2.0 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.OneAndAHalf, Factor = 1.5 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.Full, Factor = 1.0 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.ThreeQuarters, Factor = 0.75 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.TwoThirds, Factor = 0.6666666666666666 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.Half, Factor = 0.5 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.OneThird, Factor = 0.3333333333333333 },
				new PrinterID.AdvisorIssuerConsumer { Fraction = VI.Quarter, Factor = 0.25 }
			};
			// Three ascending breakpoints, 0, 2100 and 10000, the same count as the rows of
			// m_IteratorFilter below.
			_StatusFilter = new double[] { 0.0, 2100.0, 10000.0 };
			// Three rows of six coefficients each. The first and third rows keep zeros in their
			// later slots, so those positions add nothing to any weighted sum taken with them.
			m_IteratorFilter = new double[][]
			{
				new double[] { 0.620576, -0.6666666666666666, 0.0, -0.3333333333333333, 0.0, 0.0 },
				new double[] { 23.9147, -6.2352, 0.329875, -11.359, 2.461, -0.1333 },
				new double[] { -5.2036, 0.073562, -0.01184, 0.0, 0.0, 0.0 }
			};
			// Five ascending values, kept exactly as the literals give them. Because
			// 38.099999999999994 is a different double from the literal 38.1, an equality test
			// against 38.1 would not match.
			_CodeFilter = new double[] { 38.099999999999994, 50.8, 63.5, 76.19999999999999, 101.6 };
		}

		/// <summary>
		/// Builds a new array on every call, so a caller can change its copy without affecting
		/// other callers. The order, from Notes to CoilInternalVolume, is fixed by this listing,
		/// and a new identifier is only reported once it is added here.
		/// </summary>
		protected override VI[] GetIdsByExternalId()
		{
			return new VI[]
			{
				VI.Notes,
				VI.RatingNotes,
				VI.AirsideHeatTransferWetFactor,
				VI.AirsidePressureDropWetFactor,
				VI.WaffleHeightReynoldsNumber,
				VI.TwoTimesFinSpacingReynoldsNumber,
				VI.CollarOdReynoldsNumber,
				VI.Correlation,
				VI.Generic,
				VI.CCWang,
				VI.Rich,
				VI.MirthAndRamadhyani,
				VI.Custom,
				VI.UserCalculation,
				VI.FinProfile,
				VI.Herringbone,
				VI.Flat,
				VI.Louver,
				VI.Slit,
				VI.SmoothWavyA,
				VI.SmoothWavyB,
				VI.WaffleHeight,
				VI.ProjectedFinPatternLength,
				VI.LouverHeight,
				VI.LouverPitch,
				VI.SlitHeight,
				VI.SlitWidth,
				VI.NumberOfSlitsPerRow,
				VI.TubeOutsideDiameter,
				VI.TransverseTubePitch,
				VI.LongitudinalTubePitch,
				VI.Size,
				VI.Specify,
				VI.Auto,
				VI.AnalysisMethod,
				VI.CounterFlowLmtd,
				VI.SpecifyConstructionOnly,
				VI.RefFlowPattern,
				VI.Compute,
				VI.Annular,
				VI.Application,
				VI.HotWater,
				VI.ColdWater,
				VI.DirectExpansion,
				VI.Condenser,
				VI.StandardSteam,
				VI.SteamDistributing,
				VI.FinAndTubeDesign,
				VI.TubesHigh,
				VI.FinHeight,
				VI.FinLength,
				VI.TubeWallThickness,
				VI.AirFlow,
				VI.MeasuredAt,
				VI.Standard,
				VI.Actual,
				VI.Altitude,
				VI.BarometricPressure,
				VI.FaceVelocity,
				VI.EnteringDryBulb,
				VI.EnteringWetBulb,
				VI.EnteringRelativeHumidity,
				VI.Rows,
				VI.MaxDroppedTubesPercent,
				VI.NumberOfCircuits,
				VI.FinThickness,
				VI.Connections,
				VI.SameEndOnly,
				VI.Any,
				VI.SameEnd,
				VI.OppositeEnd,
				VI.DualSupply,
				VI.FinSpacingLimit,
				VI.AirPressureDropLimit,
				VI.ReturnBendEquivalentLength,
				VI.FinMaterial,
				VI.AluminumAlloy1100TemperO,
				VI.AluminumAlloy3003TemperO,
				VI.AluminumAlloy3003TemperH18,
				VI.CopperC11000,
				VI.CopperC12200,
				VI.RedBrass85and15PercentC23000,
				VI.Cupronickel90and10PercentC70600,
				VI.Cupronickel70and30PercentC71500,
				VI.AdmiraltyC44300C44400C44500,
				VI.SteelCarbonSae1020,
				VI.StainlessSteel304and304Land316and316L,
				VI.StainlessSteel410and420,
				VI.StainlessSteel347and321,
				VI.FinSpacing,
				VI.TubeMaterial,
				VI.FluidFoulingFactor,
				VI.FluidType,
				VI.Water,
				VI.EthyleneGlycol,
				VI.PropyleneGlycol,
				VI.Other,
				VI.FluidConc,
				VI.FluidViscosity,
				VI.FluidThermalConductivity,
				VI.FluidSpecificHeat,
				VI.FluidDensity,
				VI.FluidTubeWallViscosity,
				VI.EnteringFluidTemp,
				VI.FluidFlowRate,
				VI.FluidDeltaTemp,
				VI.FluidPressureDropLimit,
				VI.Override,
				VI.Refrigerant,
				VI.R22,
				VI.R134a,
				VI.R404A,
				VI.R407C,
				VI.R410A,
				VI.R717Ammonia,
				VI.SuctionTemp,
				VI.LiquidTemp,
				VI.SteamPressure,
				VI.SteamTemp,
				VI.ReturnConnSize,
				VI.SupplyConnSize,
				VI.Superheat,
				VI.TargetCapacity,
				VI.TargetLeavingDryBulb,
				VI.TargetLeavingWetBulb,
				VI.AirFlowOut,
				VI.FaceVelocityOut,
				VI.NumberOfCircuitsOut,
				VI.NumberOfPasses,
				VI.FinHeightOut,
				VI.TubesHighOut,
				VI.BarometricPressureOut,
				VI.CrossSectionAreaInsideTubes,
				VI.FluidTubeWallViscosityOut,
				VI.FluidViscosityOut,
				VI.FluidThermalConductivityOut,
				VI.FluidSpecificHeatOut,
				VI.FluidDensityOut,
				VI.LeavingDryBulb,
				VI.LeavingWetBulb,
				VI.EnteringWetBulbOut,
				VI.EnteringRelativeHumidityOut,
				VI.LeavingRelativeHumidity,
				VI.TotalCapacity,
				VI.SensibleCapacity,
				VI.FaceArea,
				VI.FluidVelocity,
				VI.LeavingFluidTemp,
				VI.LogMeanTempDiff,
				VI.AirsideWetSurfaceThermalResistance,
				VI.DryVariableFinThermalResistance,
				VI.WetVariableFinThermalResistance,
				VI.FluidThermalResistance,
				VI.RefThermalResistance,
				VI.SteamThermalResistance,
				VI.AirsideDrySurfaceThermalResistance,
				VI.DryMetalThermalResistance,
				VI.WetMetalThermalResistance,
				VI.ColburnJFactor,
				VI.FrictionFactor,
				VI.SensibleHeatRatio,
				VI.LoopCount,
				VI.FluidReynoldsNumber,
				VI.FluidPrandtlNumber,
				VI.FluidFlowRateOut,
				VI.SupplyConnSizeOut,
				VI.ReturnConnSizeOut,
				VI.AirMassFlowRate,
				VI.AirsideCondensate,
				VI.BoundaryDryBulb,
				VI.WetOuterSurfaceArea,
				VI.CoilCharacteristic,
				VI.TotalDryCapacity,
				VI.EnteringAirEnthalpy,
				VI.EnteringAirDewPoint,
				VI.BoundaryEnthalpy,
				VI.BoundaryFinSurfaceEnthalpy,
				VI.BoundaryFinSurfaceTemp,
				VI.LeavingFinSurfaceEnthalpy,
				VI.LeavingFinSurfaceTemp,
				VI.BoundaryFluidTemp,
				VI.InnerSurfaceArea,
				VI.InternalHeatTransferCoefficient,
				VI.LeavingAirEnthalpy,
				VI.MaximumCapacity,
				VI.GuessedCapacity,
				VI.FluidMeanTemp,
				VI.FluidPressureDrop,
				VI.HeaderPressureDrop,
				VI.FluidPressureDropProfile,
				VI.OuterSurfaceArea,
				VI.PrimaryOuterSurfaceArea,
				VI.SecondaryOuterSurfaceArea,
				VI.SurfaceAreaRatio,
				VI.WetToTotalAreaRatio,
				VI.TotalDryResistance,
				VI.TubeWallThermalResistance,
				VI.TotalWetCapacity,
				VI.SteamLoading,
				VI.SteamTempOut,
				VI.SteamPressureOut,
				VI.SteamPressureDrop,
				VI.AirPressureDrop,
				VI.RefPressureDrop,
				VI.RefVelocity,
				VI.RefMassFlow,
				VI.EnteringRefVaporQuality,
				VI.LeavingRefVaporQuality,
				VI.MeanTubeWallTemp,
				VI.MinFinSurfaceTemp,
				VI.MinTubeWallTemp,
				VI.FluidFreezingTemp,
				VI.DryMass,
				VI.OperatingMass,
				VI.IsDry,
				VI.AirFoulingFactor,
				VI.CoilInternalVolume
			};
		}

		/// <summary>
		/// SpecialName marks each of these methods as having a name with special meaning to tools.
		/// NewMapping and ResetMapping read and write _CallbackFilter directly, with no range or
		/// NaN check.
		/// </summary>
		[SpecialName]
		protected double NewMapping()
		{
			return this._CallbackFilter;
		}

		[SpecialName]
		protected void ResetMapping(double res)
		{
			this._CallbackFilter = res;
		}

		/// <summary>
		/// ResolveMapping and FlushMapping do the same for tokenizerFilter, so a value passed to
		/// FlushMapping comes back unchanged from ResolveMapping.
		/// </summary>
		[SpecialName]
		protected double ResolveMapping()
		{
			return this.tokenizerFilter;
		}

		[SpecialName]
		protected void FlushMapping(double ident)
		{
			this.tokenizerFilter = ident;
		}

		/// <summary>
		/// Returns whatever ReadFilter produces, with no caching or checks at this level.
		/// </summary>
		[SpecialName]
		public DecoratorValue AssetMapping()
		{
			return this.ReadFilter();
		}

		/// <summary>
		/// Forwards to NewFilter, while DisableMapping below passes its flag to ResetFilter. The
		/// two calls need not read and write the same state.
		/// </summary>
		[SpecialName]
		public bool ForgotMapping()
		{
			return this.NewFilter();
		}

		[SpecialName]
		public void DisableMapping(bool containsdef)
		{
			this.ResetFilter(containsdef);
		}

		/// <summary>
		/// WriteMapping and SearchMapping read and write m_UtilsFilter directly; despite its name,
		/// WriteMapping is the getter.
		/// </summary>
		[SpecialName]
		public bool WriteMapping()
		{
			return this.m_UtilsFilter;
		}

		[SpecialName]
		public void SearchMapping(bool vreguired)
		{
			this.m_UtilsFilter = vreguired;
		}

		public struct ListenerTaskMock
		{
			/// <summary>
			/// Joins four labels, fetched by numeric key from ImporterMessageConfig.InvokeGlobal,
			/// with the field values in declaration order. The values are formatted with the
			/// current culture, so the decimal separator in m_BaseFilter can differ from machine to
			/// machine.
			/// </summary>
			public override string ToString()
			{
				return string.Concat(new string[]
				{
					ImporterMessageConfig.InvokeGlobal(22356),
					this.m_FieldFilter.ToString(),
					ImporterMessageConfig.InvokeGlobal(22374),
					this._ObjectFilter.ToString(),
					ImporterMessageConfig.InvokeGlobal(22388),
					this.m_ContainerFilter.ToString(),
					ImporterMessageConfig.InvokeGlobal(22402),
					this.m_BaseFilter.ToString()
				});
			}

			public int m_FieldFilter;

			public int _ObjectFilter;

			public int m_ContainerFilter;

			public double m_BaseFilter;
		}

		/// <summary>
		/// Ties one VI fraction to its numeric multiplier. Being private, it is reachable only from
		/// PrinterID code, such as the _ParserFilter table.
		/// </summary>
		private struct AdvisorIssuerConsumer
		{
			public VI Fraction;

			public double Factor;
		}

		/// <summary>
		/// Fourteen members with implicit values from 0 (QsIsNan) to 13 (SubcoolingNotConverged).
		/// Inserting a member shifts the numbers of every member after it, which matters wherever
		/// these values are stored or compared as integers.
		/// </summary>
		public enum GarrorixCoilNotDoneReason
		{
			QsIsNan,
			FluidProps,
			SteamPressureDrop,
			Lmtd,
			EnteringSurfaceTemp,
			LeavingSurfaceTemp,
			BoundarySurfaceTemp,
			InvalidSurfaceEnthalpy,
			NotConverged,
			InsufficientLoopCount,
			DeterminingIfCoilIsDryWet,
			RefPressureDropTooHigh,
			InsufficientAreaForDesuperheating,
			SubcoolingNotConverged
		}
	}
}
