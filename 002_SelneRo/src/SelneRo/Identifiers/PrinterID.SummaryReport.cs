/*
 * Adds five jobs to a PrinterID: filling two size fields from candidates until a check passes,
 * laying out a grouped summary report, getting airside thermal resistance by rating a second
 * candidate, working out an entering wet-bulb when none is stored, and building comparison and log
 * text. Most methods read and write the value list from InstantiateWrapper(). ChangeFilter also
 * writes back into that list and into fields. The report methods cooperate: MakeItemSummaryReport
 * walks the groups from GetReportGroupIds in order and asks GetReportIdsByGroupId for each group's
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.Dispatcher;
using SelneRo.Candidates;
using CoilSelectorAssembly.Rules;
using CoilSelectorAssembly.Configurations;
using SelneRo.Serialization;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Database;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Mocks;
using SelneRo.States;
using SelneRo.Select;
using PelmeBex.Select.General;

namespace SelneRo.Identifiers
{
	public partial class PrinterID : QueueInvocationCandidate
	{
		protected virtual void CalcConnSizes()
		{
			// Pick the rate passed to CalcBestConnSize. The RevertWrapper branch scales
			// m_ImporterFilter by 3600.
			Double queueCandidate;
			if (CallWrapper())
				queueCandidate = m_ClassWrapper;
			else if (RevertWrapper())
				queueCandidate = m_ImporterFilter * 3600;
			else
				queueCandidate = writer;

			Double valueError, dispatchError, finalAssetValue, observe, tokenInvocation;
			// Besides the two chosen values, this returns five candidates. The loop below tries
			// them in order.
			CalcBestConnSize( this.InstantiateWrapper()[VI.Rows].AsInt, this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt,
				m_ComparatorWrapper, exceptionWrapper, queueCandidate, out _CallbackFilter, out tokenizerFilter,
				out valueError, out dispatchError, out finalAssetValue, out observe, out tokenInvocation);

			// A size still at zero counts as unset. Only unset sizes are filled here and later
			// raised by the loop.
			Boolean AssetFilter = m_ServerFilter == 0;
			Boolean regExpException = _RecordFilter == 0;

			if (regExpException) _RecordFilter = this.ResolveMapping();
			if (AssetFilter) m_ServerFilter = this.NewMapping();

			Boolean invokeException;
			// DeletePolicy is the upper limit for candidates. It stays 99 only when both sizes
			// were unset. Otherwise the already-set size becomes the limit, and only if the newly
			// resolved one came out smaller. Example: m_ServerFilter is 2 and _RecordFilter is
			// unset. ResolveMapping gives 1.5. Since 1.5 < 2, the search runs with limit 2. If
			// ResolveMapping gave 3, no search happens.
			Double DeletePolicy = 99;
			if (regExpException && !AssetFilter && _RecordFilter < m_ServerFilter ) {
				invokeException = true; DeletePolicy = m_ServerFilter; }
			else if (AssetFilter && !regExpException && m_ServerFilter < _RecordFilter ) {
				invokeException = true; DeletePolicy = _RecordFilter; }
			else
				invokeException = AssetFilter && regExpException;

			// The search only runs when CancelFilter() holds and the case above allows it.
			if (this.CancelFilter())
			{
				if (invokeException)
				{
					// A candidate over the limit is set to zero. Zero can never raise a size in
					// the "<" tests below, so it is effectively skipped.
					if ( valueError > DeletePolicy ) valueError = 0;
					if ( dispatchError > DeletePolicy ) dispatchError = 0;
					if ( finalAssetValue > DeletePolicy ) finalAssetValue = 0;
					if ( observe > DeletePolicy ) observe = 0;
					if ( tokenInvocation > DeletePolicy ) tokenInvocation = 0;

					// ResolveFilter gets a starting value of 1 by reference and may lower it. A
					// result below 1 means the current sizes fail, and the loop below then runs.
					TestFilter(); Double value = 1; this.ResolveFilter( ref value );
					// The loop runs at most once. Each of the five steps raises only the unset
					// sizes to the next candidate, never lowers them, and re-checks. It leaves as
					// soon as the value reaches 1.
					while ( value < 1 )
					{
						if (AssetFilter && m_ServerFilter < valueError ) m_ServerFilter = valueError;
						if (regExpException && _RecordFilter < valueError ) _RecordFilter = valueError;

						TestFilter(); value = 1; this.ResolveFilter( ref value );
						if ( value >= 1 )
							break;

						// 2
						if (AssetFilter && m_ServerFilter < dispatchError ) m_ServerFilter = dispatchError;
						if (regExpException && _RecordFilter < dispatchError ) _RecordFilter = dispatchError;

						TestFilter(); value = 1; this.ResolveFilter( ref value );
						if ( value >= 1 )
							break;

						// 3
						if (AssetFilter && m_ServerFilter < finalAssetValue ) m_ServerFilter = finalAssetValue;
						if (regExpException && _RecordFilter < finalAssetValue ) _RecordFilter = finalAssetValue;

						TestFilter(); value = 1; this.ResolveFilter( ref value );
						if ( value >= 1 )
							break;

						// 4
						if (AssetFilter && m_ServerFilter < observe ) m_ServerFilter = observe;
						if (regExpException && _RecordFilter < observe ) _RecordFilter = observe;

						TestFilter(); value = 1; this.ResolveFilter( ref value );
						if ( value >= 1 )
							break;

						// 5
						if (AssetFilter && m_ServerFilter < tokenInvocation ) m_ServerFilter = tokenInvocation;
						if (regExpException && _RecordFilter < tokenInvocation ) _RecordFilter = tokenInvocation;

						TestFilter(); value = 1; this.ResolveFilter( ref value );
						if ( value >= 1 )
							break;

						// All five candidates failed. WriteMapping() gets a last chance before the
						// failing value is reported in an exception.
						if ( !this.WriteMapping() )
							throw new Exception(ImporterMessageConfig.InvokeGlobal(7922) + value.ToString() + ImporterMessageConfig.InvokeGlobal(8056));
						// Leave even after WriteMapping succeeds, so the sizes are never re-tried.
						break;
					}
				}
			}
		}
		/// <summary>
		/// Callers get the field's array itself, so writing into it changes the stored sizes.
		/// </summary>
		protected virtual Double[] GetConnSizesSi()
		{
			return _CodeFilter;
		}
		/// <summary>
		/// The order here is the order of the report's sections.
		/// </summary>
		public virtual VI[] GetReportGroupIds()
		{
			return new VI[]
			{
				VI.Comment,
				VI.Performance,
				VI.Air,
				VI.Refrigerant,
				VI.Steam,
				VI.Fluid,
				VI.Construction,
				VI.Resistances,
				VI.Notes
			};
		}
		/// <summary>
		/// Comment and Notes return a single id, which MakeItemSummaryReport prints as one line
		/// instead of a table. RequirePerformanceData and any group not listed get an empty array.
		/// </summary>
		public virtual VI[] GetReportIdsByGroupId(VI item)
		{
			switch (item)
			{
				case VI.Comment:
					return new VI[]
					{
						VI.Comment,
					};
				case VI.Performance:
					return new VI[]
					{
						VI.Application,
						VI.TotalCapacity,
						VI.SensibleCapacity,
						VI.LogMeanTempDiff,
						VI.WetToTotalAreaRatio,
						VI.SensibleHeatRatio,
					};
				case VI.Air:
#pragma warning disable 0618
					// Warning 0618 is suppressed because some ids in this list are marked
					// obsolete.
					return new VI[]
					{
						VI.AirFlowOut, VI.AirFlowStandard, VI.FaceVelocityOut, VI.EnteringDryBulb,
						VI.EnteringWetBulbOut, VI.EnteringRelativeHumidityOut,
						VI.LeavingDryBulb, VI.LeavingWetBulb,	VI.LeavingRelativeHumidity, VI.AirPressureDrop,
						VI.Altitude, VI.BarometricPressureOut, VI.MinFinSurfaceTemp, VI.WaffleHeightReynoldsNumber,
						VI.TwoTimesFinSpacingReynoldsNumber, VI.CollarOdReynoldsNumber, VI.ColburnJFactor,
						VI.FrictionFactor, VI.AirsideHeatTransferWetFactor, VI.AirsidePressureDropWetFactor,
						VI.AirsideCondensate, VI.AirMassFlowRate
					};
#pragma warning restore 0618
				case VI.Fluid:
					return new VI[]
					{
						VI.FluidType, VI.FluidConc, VI.EnteringFluidTemp,VI.LeavingFluidTemp,
						VI.FluidMeanTemp, VI.MeanTubeWallTemp, VI.MinTubeWallTemp,
						VI.FluidFreezingTemp, VI.FluidPressureDrop, VI.HeaderPressureDrop,
						VI.FluidPressureDropProfile, VI.FluidFlowRateOut, VI.FluidVelocity, VI.FluidReynoldsNumber,
						VI.FluidPrandtlNumber, VI.FluidViscosityOut, VI.FluidTubeWallViscosityOut,
						VI.FluidThermalConductivityOut, VI.FluidSpecificHeatOut, VI.FluidDensityOut, VI.HeaderVelocity
					};
				case VI.Construction:
					return new VI[]
					{
						VI.FinHeightOut, VI.FinLength, VI.Rows, VI.FinSpacing,
						VI.FaceArea, VI.FinMaterial, VI.FinThickness,
						VI.TubeMaterial, VI.TubeWallThickness, VI.NumberOfCircuitsOut, VI.NumberOfPasses,
						VI.SurfaceAreaRatio, VI.SubcoolerCircuits, VI.SubcoolerNumberOfPassesOut,
						VI.SubcoolerTubesInFace, VI.SupplyConnSizeOut, VI.ReturnConnSizeOut, VI.Quantity, VI.CoilsPerBank, VI.DryMass, VI.OperatingMass, VI.CoilInternalVolume
					};
				case VI.Refrigerant:
					return new VI[]
					{
						VI.Refrigerant, VI.SuctionTemp, VI.LiquidTemp, VI.RefVelocity,
						VI.RefMassFlow, VI.RefMassFlux, VI.RefPressureDrop,
						VI.DesuperheatCapacity, VI.SubcoolerCapacity,
						VI.SubcoolerLeavingTemp, VI.SubcoolingOut, VI.SubcoolerPressureDrop, VI.EnteringRefVaporQuality,
						VI.LeavingRefVaporQuality
					};
				// MinTubeWallTemp appears here and in the Fluid list.
				case VI.Steam:
					return new VI[]
					{
						VI.SteamPressureOut, VI.SteamLoading, VI.SteamTempOut, VI.SteamPressureDrop,
						VI.MinTubeWallTemp,
					};
				case VI.Resistances:
					return new VI[]
					{
						VI.AirsideDrySurfaceThermalResistance, VI.AirsideWetSurfaceThermalResistance,
						VI.TotalDryResistance, VI.DryVariableFinThermalResistance, VI.WetVariableFinThermalResistance,
						VI.RefThermalResistance, VI.SteamThermalResistance, VI.FluidThermalResistance,
						VI.TubeWallThermalResistance
					};
				case VI.Notes:
					return new VI[]
					{
						VI.RatingNotes,
					};
				case VI.RequirePerformanceData:
					return new VI[] { };
			}
			return new VI[] { };
		}
		/// <summary>
		/// Adds one entry to def per report group. Some groups are left out depending on the
		/// candidate's state, and a custom-correlation line may follow at the end.
		/// </summary>
		protected virtual void MakeItemSummaryReport(MapperIssuerRule def)
		{
			VI[] valueOrder;
			VI[] groupIds = this.GetReportGroupIds();

			for (Int32 i = 0; i < groupIds.Length; ++i)
			{
				valueOrder = this.GetReportIdsByGroupId(groupIds[i]);
				// A one-id group becomes a single text line in two cases. Either the id is the
				// group itself, as with Comment, or StrLib.Pos of the upper-cased descriptions
				// gives more than zero.
				if (valueOrder.Length == 1 && (valueOrder[0] == groupIds[i] || StrLib.Pos(
					SelneRo.Select.Values.ValueId.GetDescription(groupIds[i]).ToUpper(),
					SelneRo.Select.Values.ValueId.GetDescription(valueOrder[0]).ToUpper())
					> 0))
				{
					def.CountOrder(new CustomerRepositoryEntry(ValueId.GetDescription(groupIds[i]),
						this.InstantiateWrapper()[valueOrder[0]].AsString, false, "", ""));
					continue;
				}

				// The Steam section is shown only when RevertWrapper() holds, and the Fluid
				// section only when CancelFilter() holds.
				if (groupIds[i]== VI.Steam && !this.RevertWrapper())
					continue;

				if ( groupIds[i] == VI.Fluid && !this.CancelFilter() )
					continue;

				// When TestWrapper() holds, only Construction and the single-line groups handled
				// above are reported.
				if ( groupIds[i] != VI.Construction && this.TestWrapper() )
					continue;

				// Other groups become a table of their ids, read from this candidate's value list.
				def.CountOrder(new MerchantTest(ValueId.GetDescription(groupIds[i]), VI.None,
					( IValueList )this.InstantiateWrapper(), valueOrder));
			}

			// The script log comes from the candidate returned by AssetMapping(), not from this
			// one.
			if ( this.InstantiateWrapper()[VI.Correlation].AsId == VI.Custom && !this.TestWrapper() )
				def.CountOrder(new CustomerRepositoryEntry(ImporterMessageConfig.InvokeGlobal(8062), this
					.AssetMapping().InstantiateWrapper()[VI.ScriptLog].AsString, false, "", ""));
		}
		protected virtual Double GetDryAirThermalResistance()
		{
			return this.ChangeFilter(true);
		}
		protected virtual Double GetWetAirThermalResistance()
		{
			return this.ChangeFilter(false);
		}
		/// <summary>
		/// Rates a separate candidate for dry (true) or wet (false) air and returns the inverse of
		/// its airside heat-transfer coefficient. Along the way it copies the Colburn and friction
		/// factors into this value list and stores the airside pressure drop in _Decorator.
		/// </summary>
		protected Double ChangeFilter(Boolean firstclose)
		{
			Double queueCandidate = 0;

			// If m_DecoratorWrapper is still NaN, both it and _IndexerWrapper fall back to
			// visitorWrapper. The three density calls below then get the same second argument.
			if (Double.IsNaN(m_DecoratorWrapper))
			{
				m_DecoratorWrapper = visitorWrapper;
				_IndexerWrapper = visitorWrapper;
			}

			Double viscosity = MethodOrderException.ConcatDatabase(m_DecoratorWrapper);

			Double outputVisitor = MethodOrderException.ChangeDatabase(expressionWrapper, visitorWrapper);
			Double connectString = MethodOrderException.ChangeDatabase(expressionWrapper, _IndexerWrapper);
			Double asyncScheduler = MethodOrderException.ChangeDatabase(expressionWrapper, m_DecoratorWrapper);

			DecoratorValue queueInvocationCandidate = AssetMapping();
			queueInvocationCandidate.InstantiateWrapper()[VI.AirSpecificHeat].AsMetric = this.@params;
			queueInvocationCandidate.InstantiateWrapper()[VI.AirThermalCond].AsMetric = m_BridgeWrapper;
			queueInvocationCandidate.InstantiateWrapper()[VI.EnteringAirDensity].AsMetric = outputVisitor;
			queueInvocationCandidate.InstantiateWrapper()[VI.LeavingAirDensity].AsMetric = connectString;
			queueInvocationCandidate.InstantiateWrapper()[VI.MeanAirDensity].AsMetric = asyncScheduler;
			// The viscosity from ConcatDatabase is scaled by 1000 before it is stored.
			queueInvocationCandidate.InstantiateWrapper()[VI.AirDynamicViscosity].AsMetric = viscosity * 1000;
			queueInvocationCandidate.InstantiateWrapper()[VI.FaceVelocity].AsMetric = this.regFilter;

			queueInvocationCandidate.InstantiateWrapper()[VI.AirsideHeatTransferFactor].AsDouble = errorFilter;
			queueInvocationCandidate.InstantiateWrapper()[VI.AirsidePressureDropFactor].AsDouble = eventFilter;

			if (firstclose)
			{
				queueInvocationCandidate.InstantiateWrapper()[VI.Dehumidifying].AsId = VI.No;
				queueInvocationCandidate.InstantiateWrapper()[VI.WetToTotalAreaRatio].AsDouble = 0;
			}
			else
			{
				// The wet case uses m_Account / _Product as the wet-area ratio. If m_Account is
				// NaN, the whole surface counts as wet, with a ratio of 1.
				queueInvocationCandidate.InstantiateWrapper()[VI.WetToTotalAreaRatio].AsDouble = Double.IsNaN(m_Account) ?
					1 : m_Account / _Product;
				queueInvocationCandidate.InstantiateWrapper()[VI.Dehumidifying].AsId = VI.Yes;
				queueInvocationCandidate.InstantiateWrapper()[VI.RelativeHumidity].AsDouble = this._ObjectWrapper;
			}

			queueInvocationCandidate.InstantiateWrapper()[VI.Rows].AsInt = this.m_ConnectionFilter;
			queueInvocationCandidate.InstantiateWrapper()[VI.FinPitch].AsMetric = _ExpressionFilter;
			queueInvocationCandidate.InstantiateWrapper()[VI.FinThickness].AsMetric = this.descriptorFilter;
			queueInvocationCandidate.Application = this.InstantiateWrapper()[VI.Application].AsId;

			// Rate() must run before the results are read back. SortInvocation then passes the
			// rated values on to this candidate's list.
			queueInvocationCandidate.Rate();
			this.ReadFilter().SortInvocation( queueInvocationCandidate.InstantiateWrapper(), this.InstantiateWrapper(), this.SortWrapper() );

			this.InstantiateWrapper()[VI.ColburnJFactor].AsDouble = queueInvocationCandidate.InstantiateWrapper()[VI.ColburnJFactor].AsDouble;
			this.InstantiateWrapper()[VI.FrictionFactor].AsDouble = queueInvocationCandidate.InstantiateWrapper()[VI.FrictionFactor].AsDouble;

			// A coefficient that MapInfo treats as zero would make the division below meaningless,
			// so it throws instead.
			Double eventObsoletion = queueInvocationCandidate.InstantiateWrapper()[VI.AirsideHeatTransferCoef].AsMetric;
			if ( EventTestStatus.MapInfo( eventObsoletion, 0 ) )
				throw new Exception(ImporterMessageConfig.InvokeGlobal(8112));
			// Example: a coefficient of 50 gives a resistance of 0.02.
			queueCandidate = 1 / eventObsoletion;

			_Decorator = queueInvocationCandidate.InstantiateWrapper()[VI.AirPressureDrop].AsMetric;
			return queueCandidate;
		}
		/// <summary>
		/// A stored entering wet-bulb is returned as is. Otherwise one is computed from dry-bulb,
		/// humidity and pressure, and converted from Celsius to Fahrenheit.
		/// </summary>
		public Double PublishFilter()
		{
			if ( !this.InstantiateWrapper()[VI.EnteringWetBulb].Null )
				return this.InstantiateWrapper()[VI.EnteringWetBulb].AsDouble;

			// A barometric pressure of zero is treated as missing and derived from altitude.
			Double value1 = this.InstantiateWrapper()[VI.BarometricPressure].AsMetric;
			Double samplesMap = this.InstantiateWrapper()[VI.Altitude].AsMetric;
			if ( value1 == 0 )
				value1 = MethodOrderException.CompareDatabase( samplesMap );

			Double samplesRequest = this.InstantiateWrapper()[VI.EnteringDryBulb].AsMetric;
			// The stored relative humidity is a percentage and is turned into a fraction here, so
			// 50 becomes 0.5.
			Double instanceError = this.InstantiateWrapper()[VI.EnteringRelativeHumidity].AsMetric / 100.0;

			Double viewIssuer = MethodOrderException.CountDatabase(samplesRequest, instanceError, value1 );
			return Measure.Convert(UM.Celsius, UM.Fahrenheit,
				MethodOrderException.PopDatabase(samplesRequest, viewIssuer, value1 ));
		}
		/// <summary>
		/// Returns true when actVal passes the comparison against dir, or when either value equals
		/// the ConnectTest() value. On failure, connection2 holds the gap, for example 2 for values
		/// 12 and 10, and ivk3 holds a message with the name, both formatted values and the
		/// operator text.
		/// </summary>
		private Boolean DestroyFilter(CompareOp instance, RulesTaskMock vis, Double dir, out Double connection2, out string ivk3)
		{
			// default outputs
			connection2 = 0;
			ivk3 = "";
			Double actVal = vis.AsDouble;
			Boolean value = actVal == RulesTaskMock.ConnectTest() || dir == RulesTaskMock.ConnectTest() ||
					EventTestStatus.ConnectInfo(actVal, dir, instance, 0);
			if (!value)
			{
				connection2 = Math.Abs(actVal - (dir));

				ivk3 = String.Format(ImporterMessageConfig.InvokeGlobal(8230),
					vis.Name, vis.FormatForMessage(actVal, RoundMethod.AwayFromZero),
					EventTestStatus.FillInfo(instance),
					vis.FormatForMessage(dir, RoundMethod.AwayFromZero));
			}
			return value;
		}
		/// <summary>
		/// Formats the numbers with ConcatFilter and passes the line to the observer registered for
		/// task.
		/// </summary>
		private void AwakeFilter(String task, Double[] counter)
		{
			String opsTestDebug = this.ConcatFilter(counter);
			ItemValueDispatcher.CloneObserver(task).LoginObserver(opsTestDebug);
		}
		/// <summary>
		/// A prefix is added only when _RegistryFilter is positive, chosen in order by
		/// ForgotMapping, then ComputeFilter, then neither. Each number follows its own separator,
		/// so an empty array leaves just the base text.
		/// </summary>
		private String ConcatFilter(Double[] last)
		{
			String opsTestDebug = this.RevertFilter();
			if (this._RegistryFilter > 0)
			{
				if (this.ForgotMapping())
					opsTestDebug = ImporterMessageConfig.InvokeGlobal(8344) + opsTestDebug;
				else if (this.ComputeFilter())
					opsTestDebug = ImporterMessageConfig.InvokeGlobal(8356) + opsTestDebug;
				else
					opsTestDebug = ImporterMessageConfig.InvokeGlobal(8376) + opsTestDebug;
			}
			for (Int32 i = 0; i < last.Length; ++i)
				opsTestDebug += ImporterMessageConfig.InvokeGlobal(0) + last[i].ToString();
			return opsTestDebug;
		}
		/// <summary>
		/// Merges the list in place into entries of four joined items. Example: eight items a to h
		/// become "a b c d" and "e f g h", and five items become four joined plus one. Empty and
		/// one-item lists stay unchanged.
		/// </summary>
		private void ManageFilter(List< String > value)
		{
			Int32 asFilter = 1, queue = 1;
			while ( queue < value.Count )
			{
				// asFilter counts steps. Every fourth step moves on to start a new entry instead
				// of merging.
				if ( asFilter % 4 != 0 )
				{
					value[ queue - 1 ] = value[ queue - 1 ] + ImporterMessageConfig.InvokeGlobal(0) + value[ queue ];
					value.RemoveAt( queue );
				}
				else
					queue++;

				asFilter++;
			}
		}
		/// <summary>
		/// Shortens a text so the part before a marker fits a length limit, then re-attaches the
		/// part from the marker on.
		/// </summary>
		private String QueryFilter(String setup)
		{
			Int32 numberFilter = 7;
			String driverExFilter = "";
			String queryQueue = setup;
			Int32 valueError = StrLib.Pos(ImporterMessageConfig.InvokeGlobal(8388), queryQueue);
			if (valueError >= 0)
			{
				driverExFilter = StrLib.StrAfter(queryQueue, valueError);
				queryQueue = StrLib.StrBefore(queryQueue, valueError);
				// When the first marker is present, the head is allowed 15 characters minus the
				// tail's length. Example: a tail of 5 characters allows 10.
				numberFilter = 15 - driverExFilter.Length;
			}
			valueError = StrLib.Pos(ImporterMessageConfig.InvokeGlobal(1820), queryQueue);
			// The head is cut to the limit only when a second marker occurs within the first limit
			// + 1 positions. If the cut leaves that marker at the end, the last character is
			// dropped.
			if (valueError >= 0 && valueError < numberFilter + 1)
			{
				queryQueue = StrLib.StrBefore(queryQueue, numberFilter);
				if (StrLib.EndsWith(queryQueue, ImporterMessageConfig.InvokeGlobal(1820)))
					queryQueue = StrLib.StrBefore(queryQueue, queryQueue.Length - 1);
			}

			return queryQueue + driverExFilter;
		}
	}
}
