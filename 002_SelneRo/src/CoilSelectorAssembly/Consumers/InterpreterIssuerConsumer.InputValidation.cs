/*
 * Validates one input value of a coil selection against fixed limits and against related inputs,
 * and returns a failure message through the out parameter. CheckRule runs the value through six
 * switch stages in a fixed order, and each stage is reached only while the result is still true,
 * so the first failing stage supplies the message. Every check reads its inputs from the
 * collection that InstantiateWrapper returns, and many checks depend on mode queries such as
 * ConcatMapping, QueryMapping or SortWrapper. Cross-field rules are listed under each of the
 * fields involved, so editing either field re-checks the pair. Only FinHeight defers to the base
 * class rule.
 */
using System;
using CoilSelectorAssembly.Configurations;
using SelneRo.Identifiers;
using SelneRo.Roles;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Serialization;
using SelneRo.States;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Consumers
{
	public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
	{
		public override bool CheckRule(VI value, out string counter)
		{
			// Starts empty so a passing result carries no message; each test that runs overwrites
			// it through its own out argument.
			counter = "";
			// A value that AllowNull accepts passes without AwakeTest. Cases below that assign
			// flag unconditionally replace this result, while cases that assign it only under a
			// condition keep it otherwise.
			bool flag = this.AllowNull(value) || this.InstantiateWrapper()[value].AwakeTest(out counter);
			switch (value)
			{
				case VI.CoilsPerBank:
				case VI.RefMassFlow:
					// Both values must be strictly greater than zero, so zero coils per bank or
					// zero reference mass flow fails.
					flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Gt, 0.0, out counter);
					break;
				case VI.Quantity:
					flag = this.InstantiateWrapper()[value].CountTest(CompareOp.Ge, 1, out counter);
					break;
				case VI.FluidConc:
					// The allowed concentration depends on the separate FluidType input, read here
					// as an id.
					VI fluidType = this.InstantiateWrapper()[VI.FluidType].AsId;
					if (fluidType == VI.EthyleneGlycol || fluidType == VI.PropyleneGlycol)
					{
						// Glycol mixtures take a concentration bound of 10 to 60; any other fluid
						// type must equal 100, checked below.
						flag = this.InstantiateWrapper()[value].InsertTest(10.0, 60.0, out counter);
						break;
					}
					flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Eq, 100.0, out counter);
					break;
				case VI.Altitude:
					flag = this.InstantiateWrapper()[value].InsertTest(-1000.0, 10000.0, out counter);
					break;
				case VI.FluidFlowRate:
				case VI.SubcoolerNumberOfPasses:
				case VI.SubcoolerTubesInFace:
				case VI.HeatingFluidDeltaTemp:
				case VI.CoolingFluidDeltaTemp:
					flag = this.InstantiateWrapper()[value].CountTest(CompareOp.Ge, 0, out counter);
					break;
				case VI.SteamPressure:
					flag = this.InstantiateWrapper()[value].InsertTest(1.0, 150.0, out counter);
					break;
				case VI.NumberOfCircuits:
					// When performance data is required the circuit count is not checked;
					// otherwise it must not be zero.
					flag = this.InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes ||
					       this.InstantiateWrapper()[value].CountTest(CompareOp.Ne, 0, out counter);
					break;
				case VI.AdapterLength:
					// Fails only when ConcatMapping holds, the length is under 3.124 and
					// RemoveAttr is false; the entered length is inserted into the message.
					if (this.ConcatMapping() && this.InstantiateWrapper()[value].AsDouble < 3.124 &&
					    !this.RemoveAttr())
					{
						flag = false;
						counter = string.Format(ImporterMessageConfig.InvokeGlobal(23606),
							this.InstantiateWrapper()[value].AsString);
					}
					break;
				case VI.CasingMaterial:
					// Both this case and the next act only when UpdateWrapper(50, true) holds, and
					// then reject one specific choice: the copper casing here, and "Yes" for
					// painted and caulked below.
					if (this.UpdateWrapper(50, true))
					{
						flag = this.InstantiateWrapper()[value].AsId != VI.PointZeroSixThickCopper;
						if (!flag)
							counter = ImporterMessageConfig.InvokeGlobal(23850);
					}
					break;
				case VI.PaintedAndCaulked:
					if (this.UpdateWrapper(50, true))
					{
						flag = this.InstantiateWrapper()[value].AsId != VI.Yes;
						if (!flag)
							counter = ImporterMessageConfig.InvokeGlobal(23956);
					}
					break;
				case VI.Split:
				{
					// The UpdateWrapper option counts both as having circuits and as a specified
					// size, so either condition passes when it holds.
					bool hasOption = this.UpdateWrapper(50, true);
					bool hasCircuits = this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt > 0 || hasOption;
					bool isSpecified = this.InstantiateWrapper()[VI.Size].AsId == VI.Specify ||
					                   this.UpdateWrapper(50, true);
					// A split of None leaves flag as set by the initial check above.
					if (this.InstantiateWrapper()[value].AsId == VI.None)
						break;
					// Stays -1 unless the option is active and a rating has succeeded, in which
					// case ComputeValue derives it from the split and MinAutoConnSize.
					double autoConnSize = -1.0;
					if (hasOption && this.InstantiateWrapper()[VI.RatingSuccess].AsBool)
						autoConnSize = this.ComputeValue(this.InstantiateWrapper(), this.InstantiateWrapper()[value].AsId,
							this.InstantiateWrapper()[VI.MinAutoConnSize].AsDouble);
					// The whole split decision, including its message, comes from SetupAdvisor
					// using connection type, rows, coil type, fin height, return connection size
					// and the flags computed above.
					flag = PredicateRepository.SetupAdvisor(this.InstantiateWrapper()[value].AsId,
						this.InstantiateWrapper()[VI.ConnectionType].AsId, isSpecified,
						this.InstantiateWrapper()[VI.Rows].AsInt, hasCircuits, this.GetMapping(true),
						this.CalculateMapping(), this.LogoutFilter(), this.InstantiateWrapper()[VI.CoilType],
						this.InstantiateWrapper()[VI.FinHeight], (ParserAttrRole)this.InstantiateWrapper()[VI.ReturnConnSize],
						hasOption, autoConnSize, Observer.InsertWrapper(), out counter);
					break;
				}
				case VI.ConnectionType:
					// Returns false at once instead of setting flag, so none of the later stages
					// run for this combination of Victaulic connection, specified size and
					// non-zero circuit count.
					if (this.InstantiateWrapper()[value].AsId == VI.Victaulic &&
					    this.FillMapping(VI.Mpt) && this.InvokeMapping() &&
					    this.InstantiateWrapper()[VI.Size].AsId == VI.Specify && this.ExcludeMapping() &&
					    this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt != 0)
					{
						counter = ImporterMessageConfig.InvokeGlobal(23354);
						return false;
					}
					break;
				case VI.FinType:
					// Fin type, material and thickness are checked together by ResolveAttr only
					// when performance data is required.
					if (this.InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes)
					{
						flag = ResolveAttr(this.InstantiateWrapper()[VI.CoilType].AsId,
							this.InstantiateWrapper()[VI.FinType].AsId,
							this.InstantiateWrapper()[VI.FinMaterial].AsId,
							this.InstantiateWrapper()[VI.FinThickness].AsDouble, this.AssetAttr());
						if (!flag)
							counter = ImporterMessageConfig.InvokeGlobal(24058);
					}
					break;
				case VI.ConnectionHand:
					// "To be determined" is rejected for connection hand whenever PopMapping or
					// ViewMapping holds.
					if (this.InstantiateWrapper()[VI.ConnectionHand].AsId == VI.ToBeDetermined &&
					    (this.PopMapping() || this.ViewMapping()))
					{
						flag = false;
						counter = ImporterMessageConfig.InvokeGlobal(24414);
					}
					break;
				case VI.Superheat:
					flag = this.InstantiateWrapper()[value].InsertTest(0.0, 20.0, out counter);
					break;
			}
			// Each stage boundary stops at the first failure, keeping the message from the check
			// that failed.
			if (!flag)
				return flag;
			switch (value)
			{
				case VI.E:
				case VI.F:
				case VI.F1:
					if (this.ConcatMapping())
					{
						// The bound widens the coil height by the offset plus 8 on each side; with
						// offset 1 and height 30 the value must fall within -9 to 39.
						double offset = this.PrepareAttr(0.0);
						double height = this.StartAttr();
						double min = -offset - 8.0;
						double max = height + offset + 8.0;
						flag = this.InstantiateWrapper()[value].InsertTest(min, max, out counter);
					}
					break;
				case VI.SteamPressure:
				case VI.TubeWallThickness:
					// The pressure limit applies only when RevertWrapper holds and performance
					// data is required.
					if (this.RevertWrapper() &&
					    this.InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes)
					{
						// FindReg gives the limit for thick walls; the thresholds below lower it
						// stepwise for thinner tubes.
						double maxPressure = EventTestStatus.FindReg();
						double wallThickness = this.InstantiateWrapper()[VI.TubeWallThickness].AsDouble;
						// For example, a wall of 0.03 misses the first threshold but is under
						// 0.0351, so the limit is 75, and a steam pressure of 80 then fails.
						if (wallThickness < 0.0251)
							maxPressure = 25.0;
						else if (wallThickness < 0.035100000000000006)
							maxPressure = 75.0;
						else if (wallThickness < 0.049100000000000005)
							maxPressure = 125.0;
						if (this.InstantiateWrapper()[VI.SteamPressure].AsDouble > maxPressure)
						{
							flag = false;
							// The message reports the limit rounded away from zero together with
							// the wall thickness as a report string.
							counter = string.Format(ImporterMessageConfig.InvokeGlobal(24700),
								this.InstantiateWrapper()[VI.SteamPressure].FormatForMessage(maxPressure,
									RoundMethod.AwayFromZero),
								this.InstantiateWrapper()[VI.TubeWallThickness].AsReportString);
						}
					}
					break;
				case VI.TotalCoolingLoad:
				case VI.SensibleCoolingLoad:
					// Total cooling load must be at least the sensible load; the rule sits under
					// both fields so a change to either re-checks it.
					flag = this.InstantiateWrapper()[VI.TotalCoolingLoad]
						.CloneTest(CompareOp.Ge, VI.SensibleCoolingLoad, out counter);
					break;
			}
			if (!flag)
				return flag;
			switch (value)
			{
				case VI.C:
				case VI.C1:
				case VI.C2:
					if (this.ConcatMapping() && this.ConnectMapping())
					{
						double offset = this.PrepareAttr(0.0);
						// With offset 2 the connection dimension must lie within 3.875 to 10.
						flag = this.InstantiateWrapper()[value].InsertTest(offset + 1.875, offset + 8.0, out counter);
						if (flag && this.QueryAttr() && this.GetMapping(true) > 0)
						{
							double excluded;
							// ExcludeAttr runs before C1Out and C2Out are read; its out value is
							// not used.
							this.ExcludeAttr(out excluded);
							// The first connection plus offset plus 0.5 must not exceed the
							// second. With C1Out 4, offset 2 and C2Out 6, the sum 6.5 exceeds 6,
							// and the 0.5 excess is formatted in English units and appended to the
							// message.
							if (this.InstantiateWrapper()[VI.C1Out].AsDouble + offset + 0.5 >
							    this.InstantiateWrapper()[VI.C2Out].AsDouble)
							{
								flag = false;
								counter = ImporterMessageConfig.InvokeGlobal(25060) +
								          ((ParserAttrRole)(object)this.InstantiateWrapper()[VI.Cd]).FindPage(
									          this.InstantiateWrapper()[VI.C1Out].AsDouble + offset + 0.5 -
									          this.InstantiateWrapper()[VI.C2Out].AsDouble,
									          Measure.System.EnglishIp, Observer.InsertWrapper(), true, true);
							}
						}
					}
					break;
				case VI.FluidFlowRate:
				case VI.FluidDeltaTemp:
					// The flow rate and delta temperature pair is checked by ManageTest only for
					// an individual coil.
					if (this.InstantiateWrapper()[VI.Coil].AsId == VI.IndividualCoil)
						flag = this.InstantiateWrapper()[VI.FluidFlowRate].ManageTest(VI.FluidDeltaTemp, true, out counter);
					break;
				case VI.TotalCoolingLoad:
				case VI.SensibleCoolingLoad:
					flag = this.InstantiateWrapper()[VI.TotalCoolingLoad]
						.CloneTest(CompareOp.Ge, VI.SensibleCoolingLoad, out counter);
					break;
				case VI.HeatingFluidDeltaTemp:
				case VI.HeatingFluidFlowRate:
					// The heating pair here and the cooling pair below are always checked together
					// by ManageTest, whatever the coil kind.
					flag = this.InstantiateWrapper()[VI.HeatingFluidFlowRate]
						.ManageTest(VI.HeatingFluidDeltaTemp, true, out counter);
					break;
				case VI.CoolingFluidDeltaTemp:
				case VI.CoolingFluidFlowRate:
					flag = this.InstantiateWrapper()[VI.CoolingFluidFlowRate]
						.ManageTest(VI.CoolingFluidDeltaTemp, true, out counter);
					break;
				case VI.DuctFlangeLength:
					if (this.ManageMapping())
						flag = this.InstantiateWrapper()[value].InsertTest(0.375, 8.0, out counter);
					break;
				case VI.DrainPanExtension:
					if (this.ManageMapping())
						flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Ge, 0.0, out counter);
					break;
				case VI.Sp1:
				case VI.Sp2:
					// End-plates-only and slip-and-drive casings skip this check entirely.
					if (this.ConcatMapping() && this.InstantiateWrapper()[VI.Casing].AsId != VI.EndPlatesOnly &&
					    this.InstantiateWrapper()[VI.Casing].AsId != VI.SlipAndDrive)
					{
						double height = this.StartAttr();
						double min;
						if (this.InstantiateWrapper()[VI.Casing].AsId == VI.Pitched)
							min = PatchMapping(this.InstantiateWrapper()[VI.FinLength].AsDouble);
						else
							min = 0.375;
						// The upper bound is height minus 2, clamped to 1.5 through 6: height 5
						// gives 3, height 3 gives 1.5 and height 20 gives 6.
						flag = this.InstantiateWrapper()[value].InsertTest(min,
							Math.Max(1.5, Math.Min(6.0, height - 2.0)), out counter);
					}
					break;
				case VI.Ep1:
				case VI.Ep2:
					if (this.ConcatMapping() && this.InstantiateWrapper()[VI.Casing].AsId != VI.SlipAndDrive)
						flag = this.InstantiateWrapper()[value].InsertTest(0.375, 8.0, out counter);
					break;
				case VI.IntermediateDrainPanOverhang:
					// The overhang is limited to 1 to 6 only when SortWrapper holds and an
					// intermediate drain pan is selected.
					if (this.ConcatMapping() && this.SortWrapper() &&
					    this.InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.None)
						flag = this.InstantiateWrapper()[value].InsertTest(1.0, 6.0, out counter);
					break;
				case VI.DPD:
				case VI.DPL:
					if (this.QueryMapping())
						flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Gt, 0.0, out counter);
					break;
				case VI.DPH:
					if (this.QueryMapping())
						flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Ge, 0.75, out counter);
					break;
				case VI.DPF:
					if (this.QueryMapping())
					{
						// An end drain location needs the dimension to be at least 1; other
						// locations accept 0.75.
						if (this.InstantiateWrapper()[VI.ShipLooseDrainPanDrainLocation].AsId == VI.End)
							flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Ge, 1.0, out counter);
						else
							flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Ge, 0.75, out counter);
					}
					break;
				case VI.DE:
					if (this.QueryMapping())
					{
						double excluded;
						this.ExcludeAttr(out excluded);
						// The drain position must stay 0.5 inside the relevant pan dimension:
						// DPFOut for an end drain, otherwise DPDOut. A DPFOut of 10 allows 0.5 to
						// 9.5.
						if (this.InstantiateWrapper()[VI.ShipLooseDrainPanDrainLocation].AsId == VI.End)
							flag = this.InstantiateWrapper()[value].InsertTest(0.5,
								this.InstantiateWrapper()[VI.DPFOut].AsDouble - 0.5, out counter);
						else
							flag = this.InstantiateWrapper()[value].InsertTest(0.5,
								this.InstantiateWrapper()[VI.DPDOut].AsDouble - 0.5, out counter);
					}
					break;
				case VI.DS:
					if (this.QueryMapping())
					{
						double excluded;
						this.ExcludeAttr(out excluded);
						flag = this.InstantiateWrapper()[value].InsertTest(0.5,
							this.InstantiateWrapper()[VI.DPLOut].AsDouble - 0.5, out counter);
					}
					break;
				case VI.DD:
					if (this.QueryMapping())
						flag = this.InstantiateWrapper()[value].InsertTest(1.0, 1.0, out counter);
					break;
				case VI.S:
					if (this.ConcatMapping() && !this.VisitWrapper() && this.ConnectMapping())
					{
						double position;
						this.PopAttr(out position);
						// The value may extend 4 beyond either end of Ch, so Ch 20 allows -4 to
						// 24; the position read by PopAttr is not used.
						flag = this.InstantiateWrapper()[value].InsertTest(-4.0,
							this.InstantiateWrapper()[VI.Ch].AsDouble + 4.0, out counter);
					}
					break;
				case VI.R:
					if (!this.ConcatMapping())
						break;
					// The listed split layouts skip the R check here, whereas the R1–R4 case below
					// requires a positive value for them.
					switch (this.InterruptMapping())
					{
						case TagMapping.TwoCircuitFace:
						case TagMapping.TwoCircuitIntertwined:
						case TagMapping.ThreeCircuitFace:
						case TagMapping.FourCircuitIntertwined:
							break;
						default:
							if (this.InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes &&
							    this.InstantiateWrapper()[VI.ConnectionHand].AsId != VI.Universal &&
							    this.ConnectMapping() && !this.ViewMapping() && this.UpdateWrapper(50, true))
							{
								double position;
								this.PopAttr(out position);
								flag = this.InstantiateWrapper()[value].InsertTest(-4.0,
									this.InstantiateWrapper()[VI.Ch].AsDouble + 4.0, out counter);
							}
							break;
					}
					break;
				case VI.Cd:
					if (this.ConcatMapping())
					{
						// The lower bound starts at the width plus 0.25 and only grows below; the
						// upper bound stays at the width plus 10.
						double width = this.ForgotAttr(true);
						double min = width + 0.25;
						if (!this.ViewMapping() && this.InstantiateWrapper()[VI.Casing].AsId == VI.SlipAndDrive)
							min = this.AwakeMapping();
						if (this.InstantiateWrapper()[VI.Split].AsId == VI.ThreeCircuitFace ||
						    this.InstantiateWrapper()[VI.Split].AsId == VI.ThreeCircuitIntertwined ||
						    this.InstantiateWrapper()[VI.Split].AsId == VI.FourCircuitIntertwined)
							min = Math.Max(min, width + 3.0);
						if (this.InstantiateWrapper()[VI.IntermediateDrainPan].AsId != VI.None)
							min++;
						flag = this.InstantiateWrapper()[value].InsertTest(min, width + 10.0, out counter);
					}
					break;
				case VI.S1:
				case VI.S2:
				case VI.S3:
				case VI.S4:
					// The S1–S4 offsets must be positive only for a universal connection hand.
					if (this.ConcatMapping() && !this.VisitWrapper() &&
					    this.InstantiateWrapper()[VI.ConnectionHand].AsId == VI.Universal)
						flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Gt, 0.0, out counter);
					break;
				case VI.R1:
				case VI.R2:
				case VI.R3:
				case VI.R4:
					if (!this.ConcatMapping())
						break;
					switch (this.InterruptMapping())
					{
						case TagMapping.TwoCircuitFace:
						case TagMapping.TwoCircuitIntertwined:
						case TagMapping.TwoCircuitRow:
						case TagMapping.ThreeCircuitFace:
						case TagMapping.FourCircuitIntertwined:
							flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Gt, 0.0, out counter);
							break;
						default:
							if (this.InstantiateWrapper()[VI.ConnectionHand].AsId == VI.Universal)
								flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Gt, 0.0, out counter);
							break;
					}
					break;
				case VI.L:
					if (this.ConcatMapping() && this.ConnectMapping())
						flag = this.InstantiateWrapper()[value].InsertTest(
							this.SetupAttr(this.InstantiateWrapper()[VI.ConnectionType].AsId, this.PostAttr()), 12.0,
							out counter);
					break;
				case VI.Max:
					// This check is skipped when PatchAttr holds or the application is
					// desaturation.
					if (this.ConcatMapping() && !this.PatchAttr() &&
					    this.InstantiateWrapper()[VI.Application].AsId != VI.Desaturation)
					{
						double min;
						double max;
						// Steam distributing coils take 1 to 1.5 regardless of coil type;
						// otherwise the coil type picks the minimum and the maximum is 2.5.
						if (this.InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing)
						{
							min = 1.0;
							max = 1.5;
						}
						else if (this.InstantiateWrapper()[VI.CoilType].AsId == VI.OneHalf)
						{
							min = 1.25;
							max = 2.5;
						}
						else if (this.InstantiateWrapper()[VI.CoilType].AsId == VI.FiveEighths)
						{
							min = 1.875;
							max = 2.5;
						}
						else
						{
							min = 1.125;
							max = 2.5;
						}
						// When PublishAttr holds both bounds shift up by 1; a OneHalf coil then
						// needs 2.25 to 3.5.
						if (this.PublishAttr())
						{
							min++;
							max++;
						}
						flag = this.InstantiateWrapper()[value].InsertTest(min, max, out counter);
					}
					break;
			}
			if (!flag)
				return flag;
			switch (value)
			{
				case VI.FluidPressureDropLimit:
				case VI.Subcooling:
					flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Ge, 0.0, out counter);
					break;
				case VI.CondensingTemp:
				case VI.EnteringFluidTemp:
					// When SortWrapper is false the temperature must be above the entering dry
					// bulb; otherwise it must be below it.
					flag = !this.SortWrapper()
						? this.InstantiateWrapper()[value]
							.CloneTest(CompareOp.Gt, VI.EnteringDryBulb, out counter)
						: this.InstantiateWrapper()[value]
							.CloneTest(CompareOp.Lt, VI.EnteringDryBulb, out counter);
					break;
				case VI.FinHeight:
					// Only FinHeight uses the base class rule, and only in this stage, after the
					// earlier stages have passed.
					flag = base.CheckRule(value, out counter);
					break;
				case VI.FinLength:
					if (this.AddMapping())
					{
						// In this mode a fin length passes only when ForgotValue for the current
						// height and length does not return -1.
						flag = this.ForgotValue(this.InstantiateWrapper()[VI.FinHeight].AsDouble,
							this.InstantiateWrapper()[VI.FinLength].AsDouble) != -1;
						if (!flag)
							counter = ImporterMessageConfig.InvokeGlobal(25564);
					}
					else
					{
						double maxLength;
						// The first matching condition sets the maximum: ViewMapping gives 60,
						// condensers 290 and one-inch coils 144. A wall thickness matched to 0.049
						// by InvokeInfo gives 124, and otherwise the two listed
						// m_InterpreterMapping values give 250 and the rest 200.
						if (this.ViewMapping())
							maxLength = 60.0;
						else if (this.InstantiateWrapper()[VI.Application].AsId == VI.Condenser)
							maxLength = 290.0;
						else if (this.InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch)
							maxLength = 144.0;
						else if (EventTestStatus.InvokeInfo(
							this.InstantiateWrapper()[VI.TubeWallThickness].AsDouble, 0.049,
							0.0001))
							maxLength = 124.0;
						else
							maxLength = this.m_InterpreterMapping == KnownColors.ActiveBorder ||
							       this.m_InterpreterMapping == KnownColors.ActiveCaption
								? 250.0
								: 200.0;
						flag = this.InstantiateWrapper()[value].InsertTest(1.0, maxLength, out counter);
					}
					break;
				case VI.AirFlow:
					if (this.m_InterpreterMapping == KnownColors.ActiveBorder ||
					    this.m_InterpreterMapping == KnownColors.ActiveCaption)
					{
						// For these two m_InterpreterMapping values air flow only has to be
						// positive and face velocity is not checked.
						flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Gt, 0.0, out counter);
						break;
					}
					// SelectValue is called before FaceVelocity is read; the rule then applies to
					// FaceVelocity, not to the air flow value itself.
					this.SelectValue();
					// When InitWrapper holds, face velocity may reach 1250; otherwise the limit is
					// 800, and both start at 50.
					if (this.InitWrapper())
						flag = this.InstantiateWrapper()[VI.FaceVelocity]
							.InsertTest(50.0, 1250.0, out counter);
					else
						flag = this.InstantiateWrapper()[VI.FaceVelocity]
							.InsertTest(50.0, 800.0, out counter);
					break;
				case VI.Quantity:
					// The quantity must be a non-zero multiple of RateMapping: with a rate of 2, 6
					// passes and 5 fails. A rate of 0 or less fails before the modulo runs.
					flag = this.RateMapping() > 0 &&
					       this.InstantiateWrapper()[VI.Quantity].AsInt % this.RateMapping() == 0;
					if (!flag)
						counter = string.Format(ImporterMessageConfig.InvokeGlobal(25374),
							this.RateMapping(), this.RateMapping()*2, this.RateMapping()*3);
					break;
				case VI.TotalLoad:
				case VI.SensibleLoad:
					// The load pair is compared only when CreateMapping is false and MapInfo
					// against 0.0 reports neither value.
					if (!this.CreateMapping() &&
					    !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.TotalLoad].AsDouble, 0.0) &&
					    !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.SensibleLoad].AsDouble, 0.0))
						flag = this.InstantiateWrapper()[VI.TotalLoad]
							.CloneTest(CompareOp.Ge, VI.SensibleLoad, out counter);
					break;
				case VI.LeavingDryBulb:
				case VI.LeavingWetBulb:
					if (!this.CreateMapping() &&
					    !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.LeavingDryBulb].AsDouble, 0.0) &&
					    !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.LeavingWetBulb].AsDouble, 0.0))
						flag = this.InstantiateWrapper()[VI.LeavingDryBulb]
							.CloneTest(CompareOp.Ge, VI.LeavingWetBulb, out counter);
					break;
				case VI.SubcoolerNumberOfPasses:
				case VI.SubcoolerTubesInFace:
					// Subcooler passes and tubes in face must both be positive or both be zero;
					// setting only one of them fails.
					if ((this.InstantiateWrapper()[VI.SubcoolerTubesInFace].AsInt > 0) ==
					    (this.InstantiateWrapper()[VI.SubcoolerNumberOfPasses].AsInt > 0))
						break;
					flag = false;
					counter = ImporterMessageConfig.InvokeGlobal(18596);
					break;
				case VI.SupplyConnSize:
				case VI.ReturnConnSize:
					// A zero connection size is rejected only without performance data. Supply is
					// always checked; return is checked only when VisitWrapper holds.
					if (this.InstantiateWrapper()[value].AsDouble == 0.0 &&
					    this.InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.No &&
					    (value == VI.SupplyConnSize || this.VisitWrapper()))
					{
						counter = ImporterMessageConfig.InvokeGlobal(25678);
						flag = false;
					}
					break;
				case VI.FluidDeltaTemp:
					if (this.CancelFilter() && !this.InstantiateWrapper()[VI.FluidDeltaTemp].Null)
					{
						// With an entering fluid temperature of 45 and an entering dry bulb of 80
						// the difference is 35, so a delta of 35 or more fails. The difference,
						// formatted in English units, is appended to the message.
						double tempDifference = Math.Abs(this.InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble -
						                       this.InstantiateWrapper()[VI.EnteringDryBulb].AsDouble);
						if (this.InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble >= tempDifference)
						{
							counter = ImporterMessageConfig.InvokeGlobal(25184) +
							          ((ParserAttrRole)(object)this.InstantiateWrapper()[VI.FluidDeltaTemp]).FindPage(
								          tempDifference, Measure.System.EnglishIp, Observer.InsertWrapper(), true, true);
							flag = false;
						}
					}
					break;
				case VI.EnteringDryBulb:
				case VI.EnteringWetBulb:
					if (this.SortWrapper())
						flag = this.InstantiateWrapper()[VI.EnteringDryBulb]
							.CloneTest(CompareOp.Ge, VI.EnteringWetBulb, out counter);
					break;
				case VI.VaporTemp:
					flag = this.InstantiateWrapper()[value].CloneTest(CompareOp.Ge, VI.CondensingTemp, out counter);
					break;
			}
			if (!flag)
				return flag;
			switch (value)
			{
				case VI.FluidDeltaTemp:
					flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Ge, 0.0, out counter);
					break;
				case VI.EnteringDryBulb:
				case VI.LeavingDryBulb:
					// Checked only for automatic sizing. Leaving dry bulb passes if it is above
					// entering with InitWrapper, or below entering with SortWrapper; if neither
					// mode holds the check fails.
					if (this.InstantiateWrapper()[VI.Size].AsId == VI.Auto &&
					    !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.LeavingDryBulb].AsDouble, 0.0))
						flag = (this.InitWrapper() &&
						        this.InstantiateWrapper()[VI.LeavingDryBulb]
							        .CloneTest(CompareOp.Gt, VI.EnteringDryBulb, out counter)) ||
						       (this.SortWrapper() &&
						        this.InstantiateWrapper()[VI.LeavingDryBulb]
							        .CloneTest(CompareOp.Lt, VI.EnteringDryBulb, out counter));
					break;
				case VI.EnteringWetBulb:
				case VI.LeavingWetBulb:
					if (this.InstantiateWrapper()[VI.Size].AsId == VI.Auto && !this.CreateMapping() &&
					    !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.LeavingWetBulb].AsDouble,
						    0.0))
						flag = this.InstantiateWrapper()[VI.LeavingWetBulb]
							.CloneTest(CompareOp.Lt, VI.EnteringWetBulb, out counter);
					break;
				case VI.CondensingTemp:
				case VI.LiquidTemp:
				case VI.SuctionTemp:
					// Suction must be below condensing temperature, or below liquid temperature
					// when VisitWrapper holds.
					flag = !this.VisitWrapper()
						? this.InstantiateWrapper()[VI.CondensingTemp]
							.CloneTest(CompareOp.Gt, VI.SuctionTemp, out counter)
						: this.InstantiateWrapper()[VI.LiquidTemp]
							.CloneTest(CompareOp.Gt, VI.SuctionTemp, out counter);
					break;
			}
			if (!flag)
				return flag;
			switch (value)
			{
				case VI.TotalLoad:
				case VI.SensibleLoad:
				case VI.LeavingDryBulb:
				case VI.LeavingWetBulb:
					// At least one of total load and leaving dry bulb must be reported as set by
					// MapInfo. Without CreateMapping, sensible load or leaving wet bulb also
					// satisfies the rule, and the message names all four fields.
					flag = !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.TotalLoad].AsDouble, 0.0) ||
					       !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.LeavingDryBulb].AsDouble, 0.0);
					if (!this.CreateMapping())
					{
						flag = flag || !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.SensibleLoad].AsDouble, 0.0) ||
						       !EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.LeavingWetBulb].AsDouble, 0.0);
						if (!flag)
							counter = string.Format(ImporterMessageConfig.InvokeGlobal(25930),
								ValueId.GetDescription(VI.TotalLoad), ValueId.GetDescription(VI.SensibleLoad),
								ValueId.GetDescription(VI.LeavingDryBulb), ValueId.GetDescription(VI.LeavingWetBulb));
					}
					else if (!flag)
						counter = string.Format(ImporterMessageConfig.InvokeGlobal(25976),
							ValueId.GetDescription(VI.TotalLoad), ValueId.GetDescription(VI.LeavingDryBulb));
					// A common prefix is joined to the chosen message, whose words are lower-cased
					// except acronyms.
					if (!flag)
						counter = ImporterMessageConfig.InvokeGlobal(26000) +
						          StrLib.LowerCaseNonAcronyms(counter);
					break;
				case VI.EnteringDryBulb:
				case VI.SuctionTemp:
				case VI.EnteringFluidTemp:
				{
					// Chilled water and desaturation compare entering dry bulb with entering fluid
					// temperature, direct expansion compares it with suction temperature, and any
					// other application skips the check.
					VI application = this.InstantiateWrapper()[VI.Application].AsId;
					if (application != VI.ChilledWater)
					{
						if (application != VI.DirectExpansion)
						{
							if (application != VI.Desaturation)
								break;
						}
						else
						{
							flag = this.InstantiateWrapper()[VI.EnteringDryBulb]
								.CloneTest(CompareOp.Gt, VI.SuctionTemp, out counter);
							break;
						}
					}
					flag = this.InstantiateWrapper()[VI.EnteringDryBulb]
						.CloneTest(CompareOp.Gt, VI.EnteringFluidTemp, out counter);
					break;
				}
				case VI.VaporTemp:
					// Vapor temperature is first capped at 360; RemoveTest then relates it to
					// CondensingTemp with the value 100.
					flag = this.InstantiateWrapper()[value].LoginTest(CompareOp.Le, 360.0, out counter);
					if (flag)
						flag = this.InstantiateWrapper()[value].RemoveTest(CompareOp.Le, VI.CondensingTemp, 100.0,
							out counter);
					break;
			}
			// Reached only when every stage passed, or with the result of the last stage that ran.
			return flag;
		}
	}
}
