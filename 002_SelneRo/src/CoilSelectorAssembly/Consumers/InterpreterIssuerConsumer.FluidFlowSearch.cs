/*
 * Works out coil connection offsets from values in the shared parameter wrapper returned by
 * InstantiateWrapper. It also runs the calculation chosen by CalcType, adds rating notes, and
 * searches for a fluid flow rate that meets a target fluid delta temperature. Every method reads
 * and writes entries of that same wrapper. Some of them overwrite entries such as FluidFlowRate,
 * FluidDeltaTemp, Rows or Application for the length of a calculation and reset them in finally
 * blocks. ChangeValue validates input and runs a calculation, then calls AwakeValue and, when
 * performance data is required, ConcatValue. PrepareValue finds a starting flow through
 * QueryValue, steps a ReponseTaskMock iterator over CountValue results and hands the min, target
 * and max flows to RegisterValue.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using SelneRo.Dispatcher;
using SelneRo.Identifiers;
using SelneRo.Listeners;
using SelneRo.Maps;
using SelneRo.Roles;
using SelneRo.States;
using SelneRo.Select;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;

namespace CoilSelectorAssembly.Consumers
{
	public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
	{
		/// <summary>
		/// Returns COut unchanged when ConnectMapping is false. Otherwise it averages the two
		/// sizes, which are in millimetres, converts that average to inches and subtracts it from
		/// COut, or from the mean of C1Out and C2Out when QueryAttr is true. Example: task 50 and
		/// token 30 give 40 mm, about 1.575 in, so a COut of 10 yields about 8.425.
		/// </summary>
		private double OrderValue(double task, double token)
		{
			if (!this.ConnectMapping())
			{
				return this.InstantiateWrapper()[VI.COut].AsDouble;
			}
			double averageSize = (task + token) / 2.0;
			double result;
			if (this.QueryAttr())
			{
				result = (this.InstantiateWrapper()[VI.C1Out].AsDouble + this.InstantiateWrapper()[VI.C2Out].AsDouble) / 2.0 - Measure.Convert(UM.MilliMeters, UM.Inches, averageSize);
			}
			else
			{
				result = this.InstantiateWrapper()[VI.COut].AsDouble - Measure.Convert(UM.MilliMeters, UM.Inches, averageSize);
			}
			return result;
		}

		/// <summary>
		/// Both offsets start at LOut. Sizes are in millimetres and are halved after conversion to
		/// inches. Any RightAngleConnections value other than Back or Front leaves both offsets at
		/// LOut, so the result is LOut. Without ConnectMapping the result is 0.
		/// </summary>
		private double PushValue(double param, double col)
		{
			if (!this.ConnectMapping())
			{
				return 0.0;
			}
			double supplyOffset = this.InstantiateWrapper()[VI.LOut].AsDouble;
			double returnOffset = supplyOffset;
			if (this.InstantiateWrapper()[VI.RightAngleConnections].AsId == VI.Back)
			{
				// For Back connections the supply side takes EAlt and the return side takes CdOut
				// minus FAlt. Front swaps these roles.
				supplyOffset += this.InstantiateWrapper()[VI.EAlt].AsDouble - Measure.Convert(UM.MilliMeters, UM.Inches, param) / 2.0;
				returnOffset += this.InstantiateWrapper()[VI.CdOut].AsDouble - this.InstantiateWrapper()[VI.FAlt].AsDouble - Measure.Convert(UM.MilliMeters, UM.Inches, col) / 2.0;
			}
			else if (this.InstantiateWrapper()[VI.RightAngleConnections].AsId == VI.Front)
			{
				returnOffset += this.InstantiateWrapper()[VI.FAlt].AsDouble - Measure.Convert(UM.MilliMeters, UM.Inches, col) / 2.0;
				supplyOffset += this.InstantiateWrapper()[VI.CdOut].AsDouble - this.InstantiateWrapper()[VI.EAlt].AsDouble - Measure.Convert(UM.MilliMeters, UM.Inches, param) / 2.0;
			}
			// The result is the mean of the supply and return offsets.
			return (supplyOffset + returnOffset) / 2.0;
		}

		/// <summary>
		/// Both selections below test the same condition, so ROut is always paired with SOut and
		/// R1Out with S1Out. The result is Ch minus both offsets plus init and token converted from
		/// millimetres. Example: Ch 30, ROut 2, SOut 3 and init plus token of 25.4 mm give 30 - 2 -
		/// 3 + 1 = 26.
		/// </summary>
		private double CalcValue(double init, double token)
		{
			double rOut;
			if (this.InstantiateWrapper()[VI.ConnectionHand].AsId != VI.Universal && this.OrderAttr() <= 1)
			{
				rOut = this.InstantiateWrapper()[VI.ROut].AsDouble;
			}
			else
			{
				rOut = this.InstantiateWrapper()[VI.R1Out].AsDouble;
			}
			double rOffset = rOut;
			double sOut;
			if (this.InstantiateWrapper()[VI.ConnectionHand].AsId != VI.Universal && this.OrderAttr() <= 1)
			{
				sOut = this.InstantiateWrapper()[VI.SOut].AsDouble;
			}
			else
			{
				sOut = this.InstantiateWrapper()[VI.S1Out].AsDouble;
			}
			double sOffset = sOut;
			return this.InstantiateWrapper()[VI.Ch].AsDouble - rOffset - sOffset + Measure.Convert(UM.MilliMeters, UM.Inches, init + token);
		}

		/// <summary>
		/// Uses the same two m_InterpreterMapping values that ManageValue tests.
		/// </summary>
		public override bool DebugOutputFileEnabled
		{
			get
			{
				return this.m_InterpreterMapping == (KnownColors)1 || this.m_InterpreterMapping == (KnownColors)0;
			}
		}

		private void ChangeValue()
		{
			// Notes start empty here because AwakeValue and ConcatValue add to RatingNotes later
			// in the same run.
			this.InstantiateWrapper()[VI.RatingNotes].AsString = "";
			// A single collector is shared by the chosen branch and by ConcatValue. Its text, read
			// through ReflectAttr, becomes part of the thrown messages and notes.
			InterpreterIssuerConsumer.GetterMapping getterMapping = new InterpreterIssuerConsumer.GetterMapping();
			switch (this.InstantiateWrapper()[VI.CalcType].AsId)
			{
			case VI.Rating:
			{
				double[] finSpacings = ReflectValue(this.InstantiateWrapper()[VI.CoilType].AsId);
				// The fin spacing is checked against the spacings ReflectValue returns for the
				// coil type, with 0.01 passed along. A failed check throws, naming the spacing and
				// the coil type.
				if (!SerializerWrapperMap.PostException(this.InstantiateWrapper()[VI.FinSpacing].AsDouble, 0.01, finSpacings))
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(28288) + this.InstantiateWrapper()[VI.FinSpacing].AsReportString + ImporterMessageConfig.InvokeGlobal(28322) + this.InstantiateWrapper()[VI.CoilType].AsString + ImporterMessageConfig.InvokeGlobal(28362));
				}
				// The row check runs only when RevertWrapper is true. Its flags say whether the
				// application is SteamDistributing and whether the coil type is OneInch.
				if (this.RevertWrapper() && !this.TestValue(this.InstantiateWrapper()[VI.Rows].AsInt, this.InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing, false, this.InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch))
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(28516) + this.InstantiateWrapper()[VI.Rows].AsString + ImporterMessageConfig.InvokeGlobal(28322) + this.InstantiateWrapper()[VI.CoilType].AsString + ImporterMessageConfig.InvokeGlobal(28362));
				}
				// InsertValue runs only after both checks have passed.
				this.InsertValue();
				break;
			}
			case VI.Selection:
				if (!this.ExcludeValue(getterMapping))
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(20898) + getterMapping.ReflectAttr() + ImporterMessageConfig.InvokeGlobal(21000));
				}
				// A selection that succeeds is still rejected for Victaulic connections when
				// FillMapping(VI.Mpt) and InvokeMapping both hold. The circuit optimization branch
				// repeats this check.
				if (this.InstantiateWrapper()[VI.ConnectionType].AsId == VI.Victaulic && this.FillMapping(VI.Mpt) && this.InvokeMapping())
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(28546));
				}
				break;
			case VI.RatingWithCircuitOptimization:
				try
				{
					// The flag is true only while GetValue and the checks after it run. The
					// finally block clears it even when they throw.
					this._AlgoMapping = true;
					if (!this.GetValue(this.InstantiateWrapper()[VI.Header].AsId, this.InstantiateWrapper()[VI.SupplyConnSize].AsDouble, this.InstantiateWrapper()[VI.ReturnConnSize].AsDouble, this.InstantiateWrapper()[VI.RightAngleConnections].AsId, this.InstantiateWrapper()[VI.ConnectionMaterial].AsId, true, true, this.InstantiateWrapper()[VI.Rows].AsInt, this.InstantiateWrapper()[VI.FinSpacing].AsDouble, getterMapping))
					{
						// When RevertWrapper is true the collected text is thrown as it is.
						// Otherwise it is wrapped in surrounding messages.
						if (this.RevertWrapper())
						{
							throw new Exception(getterMapping.ReflectAttr());
						}
						throw new Exception(ImporterMessageConfig.InvokeGlobal(28746) + getterMapping.ReflectAttr() + ImporterMessageConfig.InvokeGlobal(28822));
					}
					else
					{
						if (this.InstantiateWrapper()[VI.ConnectionType].AsId == VI.Victaulic && this.FillMapping(VI.Mpt) && this.InvokeMapping())
						{
							throw new Exception(ImporterMessageConfig.InvokeGlobal(28828));
						}
					}
				}
				finally
				{
					this._AlgoMapping = false;
				}
				break;
			default:
				// Any other calculation type throws, so AwakeValue and ConcatValue only run after
				// a handled branch completes.
				throw new Exception(ImporterMessageConfig.InvokeGlobal(29064));
			}
			this.AwakeValue();
			if (this.InstantiateWrapper()[VI.RequirePerformanceData].AsId == VI.Yes)
			{
				this.ConcatValue(getterMapping);
			}
		}

		/// <summary>
		/// True only for SteamDistributing coils without DualSupply connections whose fin length
		/// exceeds 72, or 120 for OneInch coils. Example: a fin length of 100 gives false on a
		/// OneInch coil and true on any other coil type.
		/// </summary>
		private bool PublishValue()
		{
			double maxFinLength = 72.0;
			if (this.InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch)
			{
				maxFinLength = 120.0;
			}
			return this.InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing && this.InstantiateWrapper()[VI.Connections].AsId != VI.DualSupply && this.InstantiateWrapper()[VI.FinLength].AsDouble > maxFinLength;
		}

		private string DestroyValue()
		{
			// The middle message is chosen by coil type and by whether Observer.InsertWrapper
			// reports MetricSi. A trailing message is added only when ViewMapping is true.
			return ImporterMessageConfig.InvokeGlobal(29116) + ((this.InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch) ? ((Observer.InsertWrapper() == Measure.System.MetricSi) ? ImporterMessageConfig.InvokeGlobal(29420) : ImporterMessageConfig.InvokeGlobal(29370)) : ((Observer.InsertWrapper() == Measure.System.MetricSi) ? ImporterMessageConfig.InvokeGlobal(29318) : ImporterMessageConfig.InvokeGlobal(29272))) + (this.ViewMapping() ? ImporterMessageConfig.InvokeGlobal(29476) : "");
		}

		/// <summary>
		/// Adds up to three notes: one for SteamDistributing, one when PublishValue holds, and one
		/// for fin thickness.
		/// </summary>
		private void AwakeValue()
		{
			if (this.InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing)
			{
				this.InstantiateWrapper().CompareObserver(VI.RatingNotes, ImporterMessageConfig.InvokeGlobal(29590));
			}
			if (this.PublishValue())
			{
				this.InstantiateWrapper().CompareObserver(VI.RatingNotes, this.DestroyValue());
			}
			// Fires when MapInfo does not accept the difference between requested and output fin
			// thickness, with 0.0005 passed along. The note reports the output thickness and the
			// fin spacing.
			if (!EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.FinThickness].AsDouble - this.InstantiateWrapper()[VI.FinThicknessOut].AsDouble, 0.0005))
			{
				this.InstantiateWrapper().CompareObserver(VI.RatingNotes, ImporterMessageConfig.InvokeGlobal(29688) + this.InstantiateWrapper()[VI.FinThicknessOut].FormatForMessage(this.InstantiateWrapper()[VI.FinThicknessOut].AsDouble, RoundMethod.AwayFromZero) + ImporterMessageConfig.InvokeGlobal(29726) + this.InstantiateWrapper()[VI.FinSpacing].FormatForMessage(this.InstantiateWrapper()[VI.FinSpacing].AsDouble, RoundMethod.AwayFromZero));
			}
		}

		private void ConcatValue(InterpreterIssuerConsumer.GetterMapping info)
		{
			string note;
			// Condensers and hot gas reheat coils get a hard check and a soft check. A refrigerant
			// pressure drop failing LoginTest against 0.1 (0 for HotGasReheat) throws the note.
			// Outside 2 to 20 (0 to 20 for HotGasReheat) it only adds a note. Example: a condenser
			// at 1.5 passes the hard check and gets the range note.
			if (this.InstantiateWrapper()[VI.Application].AsId == VI.Condenser || this.InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
			{
				double minPressureDrop = 0.1;
				if (this.InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
				{
					minPressureDrop = 0.0;
				}
				if (!this.InstantiateWrapper()[VI.RefPressureDrop].LoginTest(CompareOp.Ge, minPressureDrop, out note))
				{
					throw new Exception(note);
				}
				minPressureDrop = 2.0;
				if (this.InstantiateWrapper()[VI.Application].AsId == VI.HotGasReheat)
				{
					minPressureDrop = 0.0;
				}
				if (this.InstantiateWrapper()[VI.RefPressureDrop].AsDouble > 20.0 || this.InstantiateWrapper()[VI.RefPressureDrop].AsDouble < minPressureDrop)
				{
					this.InstantiateWrapper().CompareObserver(VI.RatingNotes, ImporterMessageConfig.InvokeGlobal(29788) + this.InstantiateWrapper()[VI.RefPressureDrop].FormatForMessage(minPressureDrop, RoundMethod.AwayFromZero) + ImporterMessageConfig.InvokeGlobal(29910) + this.InstantiateWrapper()[VI.RefPressureDrop].FormatForMessage(20.0, RoundMethod.AwayFromZero));
				}
			}
			else
			{
				// Direct expansion coils get only a lower bound note, below 2, and no upper bound.
				if (this.InstantiateWrapper()[VI.Application].AsId == VI.DirectExpansion && this.InstantiateWrapper()[VI.RefPressureDrop].AsDouble < 2.0)
				{
					this.InstantiateWrapper().CompareObserver(VI.RatingNotes, ImporterMessageConfig.InvokeGlobal(29922) + this.InstantiateWrapper()[VI.RefPressureDrop].FormatForMessage(2.0, RoundMethod.AwayFromZero));
				}
			}
			if (this.CancelFilter() || this.InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
			{
				// A limit that MapInfo treats as zero is skipped, so the note appears only for a
				// set limit that the fluid pressure drop exceeds.
				if (!EventTestStatus.MapInfo(this.InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble, 0.0) && this.InstantiateWrapper()[VI.FluidPressureDrop].AsDouble > this.InstantiateWrapper()[VI.FluidPressureDropLimit].AsDouble)
				{
					this.InstantiateWrapper().CompareObserver(VI.RatingNotes, ImporterMessageConfig.InvokeGlobal(30036));
				}
			}
			if (this.CancelFilter() || this.InstantiateWrapper()[VI.Application].AsId == VI.Desaturation)
			{
				// NewAttr writes its message into info, which becomes the note when the velocity
				// check fails.
				if (!NewAttr(this.InstantiateWrapper()[VI.FluidType].AsId, this.InstantiateWrapper()[VI.FluidVelocity].AsDouble, info))
				{
					this.InstantiateWrapper().CompareObserver(VI.RatingNotes, info.ReflectAttr());
				}
			}
			// The spacing note needs all of SortWrapper, a fin spacing of at least 16.99, a
			// ThreeEighths or FiveSixteenths coil, and CustomizeMapping being false.
			if (this.SortWrapper() && this.InstantiateWrapper()[VI.FinSpacing].AsDouble >= 16.99 && (this.InstantiateWrapper()[VI.CoilType].AsId == VI.ThreeEighths || this.InstantiateWrapper()[VI.CoilType].AsId == VI.FiveSixteenths) && !this.CustomizeMapping())
			{
				this.InstantiateWrapper().CompareObserver(VI.RatingNotes, ImporterMessageConfig.InvokeGlobal(30128));
			}
			if (!InterruptAttr())
			{
				string message;
				note = ProducerIssuerRule.VerifyReg(EditValidationValues.LocalizedMessage, this.ResetAttr(out message));
				// Only one of the two texts is added. The verified note is used when
				// UpdateWrapper(100, false) is true or ResetAttr returned an empty message.
				// Otherwise the message from ResetAttr is used.
				if (this.UpdateWrapper(100, false) || !(message != ""))
				{
					this.InstantiateWrapper().CompareObserver(VI.RatingNotes, note);
					return;
				}
				this.InstantiateWrapper().CompareObserver(VI.RatingNotes, message);
			}
		}

		private void ManageValue()
		{
			// Those two m_InterpreterMapping values allow 20 percent, every other value allows 6.
			this.InstantiateWrapper()[VI.MaxDroppedTubesPercent].AsInt = ((this.m_InterpreterMapping == (KnownColors)1 || this.m_InterpreterMapping == (KnownColors)0) ? 20 : 6);
		}

		/// <summary>
		/// Tries CountValue at increasing or decreasing flows until one succeeds. FluidFlowRate is
		/// left at the flow that worked, and PrepareValue reads it from there. From 25 it steps
		/// down by 5 while the flow is above 5, then jumps up by 25 each time. The full sequence is
		/// 25, 20, 15, 10, 5, 30, 55, 80, 105. The ninth failure rethrows.
		/// </summary>
		private double QueryValue()
		{
			double flowRate = 25.0;
			int attempts = 0;
			double result;
			for (;;)
			{
				try
				{
					this.InstantiateWrapper()[VI.FluidFlowRate].AsDouble = flowRate;
					result = this.CountValue();
				}
				catch
				{
					if (flowRate <= 25.0 && flowRate > 5.0)
					{
						flowRate -= 5.0;
					}
					else
					{
						flowRate += 25.0;
					}
					attempts++;
					if (attempts > 8)
					{
						throw;
					}
					continue;
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Searches for a flow whose calculated result matches the entered delta temperature.
		/// Unless rejecttask is set, the delta temperature is saved in the unit system it is held
		/// in, so the finally block can put it back.
		/// </summary>
		private void PrepareValue(bool rejecttask)
		{
			string log = "";
			string initialError = "";
			string failureMessage = "";
			double minFlow = 99999.0;
			double minFlowResult = -1.0;
			double targetFlow = 99999.0;
			double targetResult = -1.0;
			double maxFlow = -1.0;
			double maxFlowResult = -1.0;
			double lastFlow = EventTestStatus.WriteReg();
			bool isMetric = ((ParserAttrRole)(object)this.InstantiateWrapper()[VI.FluidDeltaTemp]).IncludePage() == Measure.System.MetricSi;
			double savedDeltaTemp = 0.0;
			if (!rejecttask)
			{
				if (isMetric)
				{
					savedDeltaTemp = this.InstantiateWrapper()[VI.FluidDeltaTemp].AsMetric;
				}
				else
				{
					savedDeltaTemp = this.InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble;
				}
			}
			double deltaTemp = this.InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble;
			// Delta temperature and flow are zeroed before calculating. The target stays in
			// deltaTemp.
			this.InstantiateWrapper()[VI.FluidDeltaTemp].AsMetric = 0.0;
			this.InstantiateWrapper()[VI.FluidFlowRate].AsDouble = 0.0;
			// The entering temperature difference is used to build substitute results for flows
			// whose calculation fails.
			double tempDifference = this.InstantiateWrapper()[VI.EnteringDryBulb].AsDouble - this.InstantiateWrapper()[VI.EnteringFluidTemp].AsDouble;
			int iterations = 0;
			try
			{
				double calculated = this.QueryValue();
				int steps;
				double lowerFlow;
				double upperFlow;
				double flow;
				// If the first working flow gives more than the target, the search covers that
				// flow up to eight times it in 2 steps. Otherwise it covers 1 up to that flow in 8
				// steps. Example: a result above target at flow 25 searches 25 to 200.
				if (calculated > deltaTemp)
				{
					lowerFlow = this.InstantiateWrapper()[VI.FluidFlowRate].AsDouble;
					upperFlow = lowerFlow * 8.0;
					steps = 2;
				}
				else
				{
					upperFlow = this.InstantiateWrapper()[VI.FluidFlowRate].AsDouble;
					lowerFlow = 1.0;
					steps = 8;
				}
				double startFlow = lowerFlow;
				double endFlow = upperFlow;
				ReponseTaskMock reponseTaskMock = new ReponseTaskMock(startFlow, endFlow, new double[]
				{
					deltaTemp
				}, 0.1, steps, DeviceContextType.LocalizedLabel, 2, true);
				int converged = 0;
				bool increasing = true;
				bool succeeded = false;
				double highestFlow = 0.0;
				for (;;)
				{
					reponseTaskMock.ChangeAdvisor(out flow, out bool awakeTask, out bool changeAction);
					if (changeAction)
					{
						break;
					}
					// The first flow lower than any earlier one clears increasing for good, so
					// initialError only tracks failures from the rising phase.
					if (flow < highestFlow)
					{
						increasing = false;
					}
					else
					{
						highestFlow = flow;
					}
					this.InstantiateWrapper()[VI.FluidFlowRate].AsDouble = flow;
					try
					{
						// Flows below 0.001 are treated as failed calculations.
						if (flow < 0.001)
						{
							throw new Exception(ImporterMessageConfig.InvokeGlobal(30366));
						}
						iterations++;
						// The 250-call cap zeroes converged, so the search then ends in the
						// exception path below.
						if (iterations >= 250)
						{
							converged = 0;
							break;
						}
						calculated = this.CountValue();
						succeeded = true;
						if (increasing)
						{
							initialError = "";
						}
						int count;
						// Only results that LoginValue accepts update the min and max and get a
						// count, which is the flow times ten rounded (12.34 gives 123). Rejected
						// results are reported with count 0.
						if (this.LoginValue())
						{
							if (flow < minFlow)
							{
								minFlow = flow;
								minFlowResult = calculated;
							}
							if (flow > maxFlow)
							{
								maxFlow = flow;
								maxFlowResult = calculated;
							}
							count = Convert.ToInt32(flow * 10.0);
						}
						else
						{
							count = 0;
						}
						reponseTaskMock.QueryAdvisor(new double[]
						{
							calculated
						}, count);
					}
					catch (Exception ex)
					{
						// Before any success, every failure replaces failureMessage. After a
						// success, only the first failure at a positive flow below lowerFlow is
						// kept.
						if (!succeeded || (flow < lowerFlow && flow > 0.0 && failureMessage == ""))
						{
							failureMessage = ex.Message;
						}
						if (increasing && initialError == "")
						{
							initialError = ex.Message;
						}
						// A substitute result is reported with count 0. It comes from MoveInfo
						// given two flow and value pairs built from upperFlow and tempDifference,
						// using different pairs above upperFlow than at or below it.
						double estimate;
						if (flow > upperFlow)
						{
							estimate = EventTestStatus.MoveInfo(upperFlow, 2.0 * tempDifference, upperFlow * 2.0, 3.0 * tempDifference, flow);
						}
						else
						{
							estimate = EventTestStatus.MoveInfo(0.0, 3.0 * tempDifference, upperFlow, 2.0 * tempDifference, flow);
						}
						reponseTaskMock.QueryAdvisor(new double[]
						{
							estimate
						}, 0);
					}
					if (awakeTask && !changeAction)
					{
						string previousLog = log;
						log = string.Concat(new string[]
						{
							previousLog,
							ImporterMessageConfig.InvokeGlobal(30428),
							flow.ToString(ImporterMessageConfig.InvokeGlobal(30436)),
							ImporterMessageConfig.InvokeGlobal(19738),
							reponseTaskMock.LoginAdvisor().ToString(ImporterMessageConfig.InvokeGlobal(30436)),
							ImporterMessageConfig.InvokeGlobal(28822)
						});
						// After more than one converged step, a marker is logged when the flow
						// falls below the previously logged flow.
						if (converged > 1 && flow < lastFlow)
						{
							log += ImporterMessageConfig.InvokeGlobal(30444);
						}
						lastFlow = flow;
						// A step counts as converged when LoginAdvisor is below 0.2.
						if (reponseTaskMock.LoginAdvisor() < 0.2)
						{
							converged++;
						}
					}
				}
				if (converged > 0)
				{
					int direction = 1;
					// The target is looked up above the last flow's count first, then below it. If
					// both return NaN, the 99999 value means no target was found.
					int count = Convert.ToInt32(lastFlow * 10.0);
					targetFlow = reponseTaskMock.AwakeAdvisor(CompareOp.Gt, count);
					if (double.IsNaN(targetFlow))
					{
						direction = -1;
						targetFlow = reponseTaskMock.AwakeAdvisor(CompareOp.Lt, count);
					}
					if (double.IsNaN(targetFlow))
					{
						targetFlow = 99999.0;
					}
					else
					{
						targetResult = reponseTaskMock.IncludeAdvisor()[0];
						if (!rejecttask)
						{
							// Unless rejecttask is set, the count keeps moving one unit in the
							// current direction while the result stays within 0.1 of the target.
							// Running out upward restarts downward from the last flow's count.
							// Running out downward gives up with 99999.
							while (Math.Abs(targetResult - deltaTemp) < 0.1)
							{
								if (direction == 1)
								{
									count++;
									targetFlow = reponseTaskMock.AwakeAdvisor(CompareOp.Gt, count);
								}
								else
								{
									count--;
									targetFlow = reponseTaskMock.AwakeAdvisor(CompareOp.Lt, count);
								}
								if (double.IsNaN(targetFlow))
								{
									if (direction != 1)
									{
										targetFlow = 99999.0;
										break;
									}
									direction = -1;
									count = Convert.ToInt32(lastFlow * 10.0);
								}
								else
								{
									targetResult = reponseTaskMock.IncludeAdvisor()[0];
								}
							}
						}
					}
				}
				else
				{
					// Without convergence, the first rising-phase error is thrown first, then the
					// recorded failure, then a general message.
					if (initialError != "")
					{
						throw new Exception(initialError);
					}
					if (failureMessage != "")
					{
						throw new Exception(failureMessage);
					}
					throw new Exception(ImporterMessageConfig.InvokeGlobal(30452));
				}
			}
			finally
			{
				// With rejecttask set, the zeroed flow and delta temperature are left in place.
				if (!rejecttask)
				{
					this.InstantiateWrapper()[VI.FluidFlowRate].AsDouble = 0.0;
					if (isMetric)
					{
						this.InstantiateWrapper()[VI.FluidDeltaTemp].AsMetric = savedDeltaTemp;
					}
					else
					{
						this.InstantiateWrapper()[VI.FluidDeltaTemp].AsDouble = savedDeltaTemp;
					}
				}
			}
			if (this.InstantiateWrapper().Contains(VI.D))
			{
				// The search log and iteration count are written only when the wrapper has a D
				// entry.
				this.InstantiateWrapper()[VI.D].AsString = log + ImporterMessageConfig.InvokeGlobal(30578) + iterations.ToString() + ImporterMessageConfig.InvokeGlobal(8056);
			}
			if (rejecttask)
			{
				// Result values are discarded as -1 while the flows found are still passed on.
				minFlowResult = -1.0;
				targetResult = -1.0;
				maxFlowResult = -1.0;
			}
			this.RegisterValue(lastFlow, minFlow, minFlowResult, targetFlow, targetResult, maxFlow, maxFlowResult);
		}

		/// <summary>
		/// Rates the coil as chilled water with one row fewer through base.DoRate and wraps any
		/// error in surrounding messages. Fewer than 2 rows fails at once. The finally block puts
		/// the row count back and sets Application to Desaturation, not to the value it held
		/// before.
		/// </summary>
		private void CloneValue()
		{
			int rows = this.InstantiateWrapper()[VI.Rows].AsInt;
			try
			{
				this.InstantiateWrapper()[VI.Application].AsId = VI.ChilledWater;
				try
				{
					if (rows < 2)
					{
						throw new Exception(ImporterMessageConfig.InvokeGlobal(30586));
					}
					this.InstantiateWrapper()[VI.Rows].AsInt = rows - 1;
					base.DoRate();
				}
				catch (Exception ex)
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(30726) + ex.Message + ImporterMessageConfig.InvokeGlobal(30774));
				}
			}
			finally
			{
				this.InstantiateWrapper()[VI.Rows].AsInt = rows;
				this.InstantiateWrapper()[VI.Application].AsId = VI.Desaturation;
			}
		}
	}
}
