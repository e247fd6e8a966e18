/*
 * Searches for a row count and fin spacing that let the coil calculation succeed, and writes the
 * pair back as the selected rows and fin spacing. During the search it turns off tripod
 * circuiting, auto subcooler selection and a fixed subcooler. Around that search, the class
 * finishes non-interactive runs in one of two ways: through an importer lookup, or through the
 * base with selection mode set for an auto size. It also adds warning notes after recalculation
 * and lists which value ids are nullable, grouped as inputs or visible. Several methods change
 * values in the shared wrapper and rely on try/finally to restore them, and _AlgoMapping and
 * listenerMapping are changed only for the span of a call.
 */
namespace CoilSelectorAssembly.Consumers {
	using System;
	using System.Collections.Generic;
	using System.Text;
	using SelneRo.Select;
	using SelneRo.Select.Values;
	using SelneRo.Select.General;
	using CoilSelectorAssembly.Configurations;
	using SelneRo.Select.ProductItems;
	using SelneRo.Identifiers;
	using SelneRo.Dispatcher;
	using SelneRo.Importers;
	using SelneRo.Roles;
	using SelneRo.Listeners;
	using SelneRo.States;
	using CoilSelectorAssembly.Mocks;

	public partial class InterpreterIssuerConsumer : PrinterID, IProductItem {

		/// <summary>
		/// Returns true when a rows and fin spacing pair was found and written to VI.Rows and
		/// VI.FinSpacing; on false both stay untouched. The search has two phases. The first raises
		/// the row index using the last fin spacing. The second then walks fin spacings from index
		/// 0 upward for that row index and the ones after it.
		/// </summary>
		protected bool ExcludeValue(GetterMapping task) {
			int subcoolerTubesInFace = InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt;
			int subcoolerNumberOfPasses = InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt;
			// These flags record which optional features were on when VerifyFilter() holds, so the
			// search can run without them and the finally block can switch them back on. A fixed
			// subcooler is recorded only when auto selection is off and its tube count is
			// positive.
			bool setAllowTripodCircuiting = false;
			bool setAutoSelectSubcooler = false;
			bool setSubcoolerTubesInFace = false;
			if(VerifyFilter()) {
				if(InstantiateWrapper()[VI.AllowTripodCircuiting].AsId == VI.Yes) {
					setAllowTripodCircuiting = true;
				}
				if(InstantiateWrapper()[VI.AutoSelectSubcooler].AsId == VI.Yes) {
					setAutoSelectSubcooler = true;
				} else if(subcoolerTubesInFace > 0) {
					setSubcoolerTubesInFace = true;
				}
			}
			bool retval;
			try {
				// Each recorded feature is set to Yes and then to No, so after these lines it is
				// off; a fixed subcooler is turned off by zeroing its tubes and passes.
				if(setAllowTripodCircuiting) {
					InstantiateWrapper()[VI.AllowTripodCircuiting].AsId = VI.Yes;
				}
				if(setAutoSelectSubcooler) {
					InstantiateWrapper()[VI.AutoSelectSubcooler].AsId = VI.Yes;
				}
				if(setAllowTripodCircuiting) {
					InstantiateWrapper()[VI.AllowTripodCircuiting].AsId = VI.No;
				}
				if(setAutoSelectSubcooler) {
					InstantiateWrapper()[VI.AutoSelectSubcooler].AsId = VI.No;
				}
				if(setSubcoolerTubesInFace) {
					InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = 0;
					InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = 0;
				}
				VI header = InstantiateWrapper()[VI.Header].AsId;
				double supplyConnSize = InstantiateWrapper()[VI.SupplyConnSize].AsDouble;
				double returnConnSize = InstantiateWrapper()[VI.ReturnConnSize].AsDouble;
				VI rightAngleConnections = InstantiateWrapper()[VI.RightAngleConnections].AsId;
				VI connectionMaterial = InstantiateWrapper()[VI.ConnectionMaterial].AsId;
				double[] finSpacings = PrintValue();
				// Despite its name, this holds the fluid pressure drop limit, saved so the inner
				// finally can restore it after the first phase.
				double lowestFinSpacing = InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble;
				// When this holds, the first phase runs with the pressure drop limit set to 0.
				// That needs CancelFilter() or a desaturation application, together with a
				// positive fluid delta temperature.
				bool ignoreCap = (CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation) && !EventTestStatus.MapInfo(InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble, 0d) && InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble > 0d;
				int findex, rindex;
				// maxAlgo is the highest index into _ProxyMapping the search may use.
				int maxAlgo = SortValue(InstantiateWrapper()[VI.Application].AsId, AddMapping(), InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch, ViewMapping());
				_AlgoMapping = true;
				try {
					if(ignoreCap) {
						InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble = 0d;
					}
					rindex = -1;
					findex = finSpacings.Length - 1;
					// Raises rindex from 0 until GetValue succeeds with the last fin spacing or
					// rindex reaches maxAlgo. For example, with maxAlgo 3 and the first success at
					// index 2, rindex ends at 2; if none succeeds it ends at 3.
					do {
						rindex++;
					} while( !GetValue(header, supplyConnSize, returnConnSize, rightAngleConnections, connectionMaterial, false, false, _ProxyMapping[rindex], finSpacings[findex], task) && rindex != maxAlgo);
				} finally {
					InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble = lowestFinSpacing;
				}
				findex = 0;
				bool localThreeRow = false;
				bool localTripodCircuiting = false;
				GetterMapping localTask = new GetterMapping();
				// Tries fin spacings from index 0 at the current row index, and a success ends the
				// loop except in two cases that retry the same pair once more. For desaturation
				// the retry runs with localThreeRow set. When features were switched off, they are
				// restored and the pair is retried with them on. A failed retry falls into the
				// failure branch and the search moves on.
				do {
					_AlgoMapping = true;
					retval = GetValue(header, supplyConnSize, returnConnSize, rightAngleConnections, connectionMaterial, false, localThreeRow, _ProxyMapping[rindex], finSpacings[findex], task);
					if(retval && InstantiateWrapper()[VI.Application].AsId == VI.Desaturation) {
						if(localThreeRow) {
							break;
						} else {
							localThreeRow = true;
						}
					} else if(retval && (setAllowTripodCircuiting || setAutoSelectSubcooler || setSubcoolerTubesInFace)) {
						if(localTripodCircuiting) {
							break;
						}
						localTripodCircuiting = true;
						if(setAllowTripodCircuiting) {
							InstantiateWrapper()[VI.AllowTripodCircuiting].AsId = VI.Yes;
						}
						if(setAutoSelectSubcooler) {
							InstantiateWrapper()[VI.AutoSelectSubcooler].AsId = VI.Yes;
						}
						if(setSubcoolerTubesInFace) {
							InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = subcoolerTubesInFace;
							InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = subcoolerNumberOfPasses;
						}
						continue;
					} else if(retval) {
						break;
					} else {
						// After the last fin spacing fails, the row index advances and fin spacing
						// restarts at 0; with three spacings, a failure at findex 2 moves to
						// rindex+1, findex 0. First, if RegisterFilter accepts the current row
						// count, GetValue runs with its sixth argument true into a separate
						// localTask, and if that fails the search stops with retval false.
						if(findex == finSpacings.Length - 1) {
							_AlgoMapping = true;
							if(RegisterFilter(ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble), InstantiateWrapper()[VI.Application].AsId, _ProxyMapping[rindex], InstantiateWrapper()[VI.Connections].AsId == VI.SameEndOnly, InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, 2d)) {
								if(!GetValue(header, supplyConnSize, returnConnSize, rightAngleConnections, connectionMaterial, true, localThreeRow, _ProxyMapping[rindex], finSpacings[findex], localTask)) {
									break;
								}
							}
							findex = 0;
							rindex++;
						} else {
							findex++;
						}
						// Past maxAlgo the search stops with retval false, so _ProxyMapping is not
						// read at that index below.
						if(rindex > maxAlgo) {
							break;
						}
					}
				} while (true);
				if(retval) {
					InstantiateWrapper()[VI.Rows].AsInt = _ProxyMapping[rindex];
					InstantiateWrapper()[VI.FinSpacing].AsDouble = finSpacings[findex];
				}
			} finally {
				// Runs on success, failure or exception: clears _AlgoMapping and switches recorded
				// features back on with their original subcooler tube and pass counts.
				_AlgoMapping = false;
				if(setAllowTripodCircuiting) {
					InstantiateWrapper()[VI.AllowTripodCircuiting].AsId = VI.Yes;
				}
				if(setAutoSelectSubcooler) {
					InstantiateWrapper()[VI.AutoSelectSubcooler].AsId = VI.Yes;
				}
				if(setSubcoolerTubesInFace) {
					InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt = subcoolerTubesInFace;
					InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt = subcoolerNumberOfPasses;
				}
			}
			return retval;
		}

		/// <summary>
		/// Runs the importer once and assigns the first coil it finds. With none found, it throws
		/// with the first message the importer gave, or with a fixed global message when there was
		/// none.
		/// </summary>
		private void CalculateValue() {
			RegistryFilterImporter iterImporter = new RegistryFilterImporter("", 1, 1);
			List<string> messages = new List<string>();
			List<Observer> foundCoils = new List<Observer>();
			RunValue(iterImporter, messages, foundCoils);
			if(foundCoils.Count > 0) {
				Assign(foundCoils[0]);
			} else {
				if(messages.Count > 0) {
					throw new Exception(messages[0]);
				} else {
					throw new Exception(ImporterMessageConfig.InvokeGlobal(32940));
				}
			}
		}

		public override void NonUserInterfaceFinish() {
			// When AddMapping() holds, the coil comes from CalculateValue instead of the base
			// finish.
			if(AddMapping()) {
				CalculateValue();
			} else {
				try {
					// For an auto size the base finish runs with listenerMapping set to Selection.
					// The finally puts Rating back even if the base throws, so Rating is the value
					// between calls.
					if(InstantiateWrapper()[VI.Size].AsId == VI.Auto) {
						listenerMapping = VI.Selection;
					}
					base.NonUserInterfaceFinish();
				} finally {
					listenerMapping = VI.Rating;
				}
			}
		}

		public override void RefreshCalculatedValues() {
			base.RefreshCalculatedValues();
			bool ignoreCheck = InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.No;
			// The two id lists choose from expressionMapping in opposite ways: exporter ids take
			// index 1 when CreateMapping() holds, while customer ids take index 0 when
			// SortWrapper() holds.
			for(int i = 0; i < exporterMapping.Length; i++) {
				((ListenerTokenConfig)InstantiateWrapper()[exporterMapping[i]]).ListPage(expressionMapping[CreateMapping() ? 1 : 0]);
			}
			for(int i = 0; i < m_CustomerMapping.Length; i++) {
				((ListenerTokenConfig)InstantiateWrapper()[m_CustomerMapping[i]]).ListPage(expressionMapping[SortWrapper() ? 0 : 1]);
			}
			// Each check below hands a message for VI.Notes to CompareObserver; nothing here
			// removes notes.
			if(PopMapping() || ViewMapping()) {
				if(InstantiateWrapper()[VI.ConnectionHand].AsId == VI.ToBeDetermined) {
					if(ConnectMapping()) {
						InstantiateWrapper().CompareObserver(VI.Notes, ImporterMessageConfig.InvokeGlobal(32996));
					}
				}
			}
			if(LogoutFilter() > 0) {
				if(InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt != InstantiateWrapper()[VI.SubcoolerNumberOfPassesOut].AsInt) {
					InstantiateWrapper().CompareObserver(VI.Notes, ImporterMessageConfig.InvokeGlobal(33068));
				}
			}
			// The face velocity note is skipped when performance data is not required; the 600
			// limit goes into the message through FindPage in English IP units.
			if(!ignoreCheck && SortWrapper() && InstantiateWrapper()[VI.FaceVelocity].AsDouble > 600d) {
				InstantiateWrapper().CompareObserver(VI.Notes, string.Format(ImporterMessageConfig.InvokeGlobal(33272), ((ParserAttrRole)InstantiateWrapper()[VI.FaceVelocity]).FindPage(600d, Measure.System.EnglishIp, Observer.InsertWrapper(), true, true)));
			}
		}

		private void SelectValue() {
			try {
				// Divides air flow by face area times RateMapping(); the 144 factor turns a
				// product of two inch lengths into square feet. For example, 2000 air flow over a
				// 24 by 48 fin area with RateMapping() 1 gives 2000*144/1152 = 250.
				InstantiateWrapper()[VI.FaceVelocity].AsDouble = InstantiateWrapper()[VI.AirFlow].AsDouble * 144d / (InstantiateWrapper()[VI.FinHeight].AsDouble * InstantiateWrapper()[VI.FinLength].AsDouble * RateMapping());
			} catch {
				InstantiateWrapper()[VI.FaceVelocity].AsDouble = 0;
			}
		}

		public override Type GetCoilDesignClass() {
			return typeof(ExpressionTest);
		}

		public VI StopValue() {
			// m_Getter is taken as millimetres and mapped to a nominal size by the inch thresholds
			// below. For example, 9.525 mm is 0.375 in, giving ThreeEighths, and 12.7 mm is 0.5
			// in, giving OneHalf.
			double diameter = Measure.Convert(UM.MilliMeters, UM.Inches, m_Getter);
			if(diameter < .316d) {
				return VI.FiveSixteenths;
			} else if(diameter < .450d) {
				return VI.ThreeEighths;
			} else if(diameter < .550d) {
				return VI.OneHalf;
			} else {
				return VI.FiveEighths;
			}
		}

		protected override double[] GetConnSizesSi() {
			// Returns the field's array itself, so a caller that changes its elements changes
			// m_PoolMapping.
			return m_PoolMapping;
		}

		public override string GetExtraDebug() {
			string extraDebug = base.GetExtraDebug();
			return extraDebug;
		}

		protected override double GetFirstJGuessForBacksolve() {
			double firstGuess = base.GetFirstJGuessForBacksolve();
			return firstGuess;
		}

		protected override int GetMaxLoopCount() {
			// Allows 250 loops when the correlation is unknown and SortWrapper() holds; otherwise
			// the base limit applies.
			if(InstantiateWrapper()[VI.Correlation].AsId == VI.Unknown && SortWrapper()) {
				return 250;
			} else {
				return base.GetMaxLoopCount();
			}
		}

		public override bool AllowNull(VI param) {
			// Checks param against a fixed list of load, condition, dimension letter and special
			// text ids through ValueId.InArray.
			return ValueId.InArray(param, VI.TotalCoolingLoad, VI.SensibleCoolingLoad, VI.HeatingFluidFlowRate, VI.HeatingFluidDeltaTemp, VI.FluidFlowRate, VI.FluidDeltaTemp, VI.CoolingFluidFlowRate, VI.CoolingFluidDeltaTemp, VI.EnteringWetBulb, VI.LeavingDryBulb, VI.LeavingWetBulb, VI.TotalLoad, VI.SensibleLoad, VI.Sp1, VI.Sp2, VI.Ep1, VI.Ep2, VI.S, VI.R, VI.S1, VI.S2, VI.R1, VI.R2, VI.R3, VI.R4, VI.S3, VI.S4, VI.Cd, VI.L, VI.Max, VI.IntermediateDrainPanOverhang, VI.DPL, VI.DPD, VI.DPH, VI.DPF, VI.DE, VI.DS, VI.DD, VI.DrainPanExtension, VI.DuctFlangeLength, VI.C, VI.C1, VI.C2, VI.E, VI.F, VI.F1, VI.F2, VI.SpecialInstructions, VI.VentDrainTypeSpecial, VI.VentDrainLocationSpecial);
		}

		public override VI[] GetInputIdsByGroupId(VI config) {
			// Each known group builds a new array on every call, so a caller may change it without
			// affecting later calls; other groups go to the base.
			switch(config) {
				case VI.Construction:
					return new VI[] { VI.CoilType, VI.FinHeight, VI.FinLength, VI.Connections, VI.Rows, VI.FinSpacing, VI.NumberOfCircuits, VI.AllowTripodCircuiting, VI.TubeWallThickness, VI.TubeInterior, VI.Turbulators, VI.FinMaterial, VI.FinType, VI.FinThickness, VI.SupplyConnSize, VI.ReturnConnSize, VI.ConnectionType, VI.SubcoolerTubesInFace, VI.SubcoolerNumberOfPasses };
				case VI.ShipLooseDrainPan:
					return new VI[] { VI.DPL, VI.DPD, VI.DPH, VI.DPF, VI.DE, VI.DS, VI.DD };
				case VI.UnitStyle:
					return new VI[] { VI.RequirePerformanceData, VI.Style, VI.Application, VI.Size, VI.ConnectionHand, VI.CoilsPerBank, VI.Quantity, VI.Casing };
				case VI.ConditionsOfService:
					return new VI[] { VI.AirFlow, VI.MeasuredAt, VI.Altitude, VI.EnteringDryBulb, VI.EnteringWetBulb, VI.LeavingDryBulb, VI.LeavingWetBulb, VI.AirFoulingFactor, VI.TotalLoad, VI.SensibleLoad, VI.FluidType, VI.FluidConc, VI.EnteringFluidTemp, VI.FluidDeltaTemp, VI.FluidFlowRate, VI.FluidPressureDropLimit, VI.FluidFoulingFactor, VI.Refrigerant, VI.RefMassFlow, VI.EnteringSaturatedRefrigerantTemp, VI.SuctionTemp, VI.VaporTemp, VI.CondensingTemp, VI.LiquidTemp, VI.Superheat, VI.Subcooling, VI.SteamPressure, VI.FluidFreezingTemp };
				case VI.Options:
					return new VI[] { VI.Header, VI.ConnectionMaterial, VI.ConnectionBase, VI.RightAngleConnections, VI.DistributorOrientation, VI.DistributorExtension, VI.NitrogenCharge, VI.CasingMaterial, VI.PaintedAndCaulked, VI.CabinetMaterial, VI.CabinetConstructionStyle, VI.DrainPanMaterial, VI.ShipLooseDrainPan, VI.ShipLooseDrainPanDrainLocation, VI.IntermediateDrainPan, VI.Coating, VI.Split, VI.SplitRatio, VI.IntertwineStyle, VI.VentDrainType, VI.VentDrainTypeSpecial, VI.VentDrainDiameter, VI.VentDrainLocation, VI.VentDrainLocationSpecial, VI.CustomizeDimensions, VI.DrainPanExtension, VI.DuctFlangeLength };
				case VI.DimensionOverrides:
					return new VI[] { VI.Sp1, VI.Sp2, VI.Ep1, VI.Ep2, VI.Cd, VI.S, VI.S1, VI.S2, VI.S3, VI.S4, VI.R, VI.R1, VI.R2, VI.R3, VI.R4, VI.L, VI.IntermediateDrainPanOverhang, VI.C, VI.C1, VI.C2, VI.AdapterLength, VI.E, VI.F, VI.F1, VI.F2, VI.OverrideAdapterOffsets, VI.SupplyAdapterOffset1, VI.ReturnAdapterOffset1, VI.ReturnAdapterOffset2, VI.Max };
				default:
					return base.GetInputIdsByGroupId(config);
			}
		}

		protected override HelperTokenConfig GetVisibleIdsForDebugOutputDump() {
			// The debug set is the base input set joined with the output set after AssetTest with
			// _EventMapping is applied to the output set; Union is called on input, which is
			// returned.
			HelperTokenConfig input = base.GetVisibleIdsForDebugOutputDump();
			HelperTokenConfig output = base.GetVisibleIds(VisibilityContext.Output);
			output.AssetTest(_EventMapping);
			input.Union(output);
			return input;
		}

		public override HelperTokenConfig GetVisibleIds(VisibilityContext ident) {
			HelperTokenConfig retVal = new HelperTokenConfig(VI.Items);
			// NonInputXml is handled as Output from here on, so it also gets Notes and
			// RatingNotes.
			if(ident == VisibilityContext.NonInputXml) {
				ident = VisibilityContext.Output;
			}
			retVal.AddRange(VI.Model, VI.Quantity, VI.Tag, VI.Comment, VI.Multiplier);
			if(ident == VisibilityContext.Output) {
				retVal.AddRange(VI.Notes, VI.RatingNotes);
			}
			RateValue(retVal, ident);
			// For a coil other than an individual coil, AssetTest with _ErrorMapping is applied
			// only outside the output context.
			if(InstantiateWrapper()[VI.Coil].AsId != VI.IndividualCoil) {
				if(ident != VisibilityContext.Output) {
					retVal.AssetTest(_ErrorMapping);
				}
			}
			// MapValue changes the set only when performance data is not required.
			if(InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.No) {
				MapValue(retVal);
			}
			return retVal;
		}
	}

}
