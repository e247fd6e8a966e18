/*
 * Derives boolean layout conditions and dimensional offsets for a coil from the keyed values that
 * InstantiateWrapper() returns, and PopAttr writes several derived dimensions back into those
 * values. The predicates build on one another: AwakeAttr feeds ManageAttr, QueryAttr, CloneAttr,
 * EnableAttr and PatchAttr, PublishAttr feeds RemoveAttr, and RegisterAttr gates InstantiateAttr.
 * CustomizeAttr picks between user-entered adapter offsets and offsets computed through CloneAttr,
 * PrepareAttr and the CreateAttr step table. ConnectAttr and SetupAttr share one pattern: they
 * find a size index with CompareException against importerMapping, then read a per-connection-type
 * table. Several helpers read Sp1Out, Sp2Out, Ep1Out and Ep2Out, so they give current results only
 * after PopAttr has set those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoilSelectorAssembly.Configurations;
using SelneRo.Identifiers;
using SelneRo.Maps;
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
		/// <summary>
		/// True only when InterruptMapping() gives tag 2, 3, 5 or 6 and the intertwine style is
		/// Dehumidifying; in every other case it returns the false val.
		/// </summary>
		public bool PublishAttr()
		{
			TagMapping key = InterruptMapping();
			bool val = key == (TagMapping)2 || key == (TagMapping)3 || key == (TagMapping)5 || key == (TagMapping)6;
			if (val)
			{
				return InstantiateWrapper()[VI.IntertwineStyle].AsId == VI.Dehumidifying;
			}
			return val;
		}

		/// <summary>
		/// ListAttr uses this to add 1 to its depth when the casing is SlipAndDrive.
		/// </summary>
		public bool DestroyAttr()
		{
			return InstantiateWrapper()[VI.Casing].AsId == VI.SlipAndDrive;
		}

		/// <summary>
		/// With RevertWrapper() true, the result depends only on the connection type and
		/// ViewMapping(). Otherwise it is true when the pass count is odd: 5 % 2 = 1 gives true, 4
		/// gives false, and a negative odd count gives -1 in C#, which is also false.
		/// </summary>
		public bool AwakeAttr()
		{
			if (RevertWrapper())
			{
				VI asId = InstantiateWrapper()[VI.Connections].AsId;
				VI[] args = new VI[2] { VI.OppositeEnd, VI.DualSupply };
				return ValueId.InArray(asId, args) && !ViewMapping();
			}
			int asInt = InstantiateWrapper()[VI.Rows].AsInt;
			int init = ReflectMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble);
			// Runs after Rows and the fin-height value are read, but before the pass-count call
			// evaluates CheckFilter() and CalculateFilter().
			ReflectFilter(InstantiateWrapper(), InstantiateWrapper()[VI.Rows].AsInt, LogoutFilter(), true);
			return GetNumberOfPassesBeforeTripod(InstantiateWrapper()[VI.Application].AsId, init, asInt, CheckFilter(), GetMapping(true), CalculateFilter(), ListMapping(), InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd) % 2 > 0;
		}

		public bool ConcatAttr()
		{
			if (DeleteMapping())
			{
				return InstantiateWrapper()[VI.Header].AsId == VI.Collection;
			}
			return false;
		}

		/// <summary>
		/// Same as AwakeAttr() || ConcatAttr(), so ConcatAttr is evaluated only when AwakeAttr is
		/// false.
		/// </summary>
		public bool ManageAttr()
		{
			if (!AwakeAttr())
			{
				return ConcatAttr();
			}
			return true;
		}

		public bool QueryAttr()
		{
			TagMapping key = InterruptMapping();
			// Every clause must hold. AwakeAttr runs only if the cheaper checks before it pass,
			// and the tag test applies only when VisitWrapper() is true.
			bool flag = InstantiateWrapper()[VI.Header].AsId == VI.Standard && InstantiateWrapper()[VI.RightAngleConnections].AsId != VI.None && !ViewMapping() && InstantiateWrapper()[VI.Application].AsId != VI.SteamDistributing && !AwakeAttr() && (!VisitWrapper() || key == (TagMapping)2 || key == (TagMapping)3 || key == (TagMapping)5 || key == (TagMapping)6);
			if (flag)
			{
				// Reached only when the first conjunction held. The flag is then recomputed: for
				// example, a HeaderDiameter of 2.5 makes it true whatever StopMapping returns.
				flag = 0.999 < StopMapping(InstantiateWrapper()[VI.CoilType].AsId, GetMapping(true), InstantiateWrapper()[VI.FinHeight].AsDouble, LogoutFilter());
				flag = flag || 2.499 < InstantiateWrapper()[VI.HeaderDiameter].AsDouble;
			}
			return flag;
		}

		/// <summary>
		/// A first of 0.0 means "not supplied" and is replaced by PostAttr(). When ViewMapping() is
		/// set, the connections argument is fixed by RevertWrapper(), but the final boolean
		/// argument still tests the stored Connections value.
		/// </summary>
		private double PrepareAttr(double first = 0.0)
		{
			VI connections = ViewMapping() ? (RevertWrapper() ? VI.OppositeEnd : VI.SameEndOnly) : InstantiateWrapper()[VI.Connections].AsId;
			if (first == 0.0)
			{
				first = PostAttr();
			}
			ReflectFilter(InstantiateWrapper(), InstantiateWrapper()[VI.Rows].AsInt, LogoutFilter(), true);
			return RevertValue(InstantiateWrapper()[VI.Application].AsId, InstantiateWrapper()[VI.CoilType].AsId, connections, InstantiateWrapper()[VI.Header].AsId, InstantiateWrapper()[VI.Rows].AsInt, CheckFilter(), InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt, CalculateFilter(), first, InstantiateWrapper()[VI.FinHeight].AsDouble, ListMapping(), InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, LogoutFilter());
		}

		/// <summary>
		/// Returns 0 when any exclusion applies or when i exceeds cfg. Otherwise half the gap, for
		/// example (5 - 2) / 2 = 1.5, goes to PopException with the coil step table, and the result
		/// is negated. CreateAttr can throw for some coil types.
		/// </summary>
		private double CloneAttr(double i, double cfg)
		{
			if (!ConnectMapping() || ConcatAttr() || AwakeAttr() || InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing || i > cfg)
			{
				return 0.0;
			}
			double half = (cfg - i) / 2.0;
			return -SerializerWrapperMap.PopException(half, CompareOp.Le, CreateAttr(), 0.0);
		}

		public bool CountAttr()
		{
			try
			{
				// If VisitMapping throws, the catch returns false even for a SteamDistributing
				// application, because that check sits after it in the same expression.
				return VisitMapping(InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinHeight].AsDouble, LogoutFilter(), InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt, false) == VI.Double || InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// False when the split is one of the three listed circuit layouts or when PublishAttr()
		/// holds; true otherwise.
		/// </summary>
		public bool RemoveAttr()
		{
			VI asId = InstantiateWrapper()[VI.Split].AsId;
			VI[] args = new VI[3]
			{
				VI.ThreeCircuitFace,
				VI.ThreeCircuitIntertwined,
				VI.FourCircuitIntertwined
			};
			if (ValueId.InArray(asId, args))
			{
				return false;
			}
			if (PublishAttr())
			{
				return false;
			}
			return true;
		}

		public bool RegisterAttr()
		{
			if (PopMapping() && !ViewMapping() && ConnectMapping() && InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes)
			{
				// Once the four gating conditions hold, only the Red and Black values of
				// m_InterpreterMapping give true.
				if (m_InterpreterMapping != KnownColors.Red)
				{
					return m_InterpreterMapping == KnownColors.Black;
				}
				return true;
			}
			return false;
		}

		public bool ValidateAttr()
		{
			if (InstantiateWrapper()[VI.ShipLooseDrainPan].AsId != VI.None)
			{
				return SortWrapper() && !ViewMapping();
			}
			return false;
		}

		public bool EnableAttr()
		{
			VI asId = InstantiateWrapper()[VI.Application].AsId;
			// AwakeAttr() is evaluated on every call, before the application is checked.
			// SteamDistributing gives true on its own, while StandardSteam also needs AwakeAttr.
			if (AwakeAttr() && asId == VI.StandardSteam)
			{
				return true;
			}
			return asId == VI.SteamDistributing;
		}

		public bool PatchAttr()
		{
			if (!ConcatAttr())
			{
				return !VisitWrapper() && AwakeAttr();
			}
			return true;
		}

		private bool InstantiateAttr()
		{
			// User offsets count only when the override is Yes and RegisterAttr() also allows
			// customizing.
			if (InstantiateWrapper()[VI.OverrideAdapterOffsets].AsId == VI.Yes)
			{
				return RegisterAttr();
			}
			return false;
		}

		private double LoginAttr()
		{
			if (QueryAttr() && RemoveAttr())
			{
				return 1.875;
			}
			return 3.125;
		}

		/// <summary>
		/// Never returns less than 4: a ForgotAttr value of 12 gives 6, while 8 or less gives 4.
		/// </summary>
		private double InsertAttr()
		{
			double num = ForgotAttr(istask: false);
			if (num > 8.0)
			{
				return num / 2.0;
			}
			return 4.0;
		}

		/// <summary>
		/// Only a negative init triggers StartAttr(), so 0.0 is used as given. When
		/// DrainPanExtension is set, its value is replaced by InsertAttr(): for example, 10 +
		/// 2.3852 - 3 + 4 = 13.3852.
		/// </summary>
		private double IncludeAttr(double init = -1.0)
		{
			double num = init;
			if (init < 0.0)
			{
				num = StartAttr();
			}
			num += 2.3852;
			if (!InstantiateWrapper()[VI.DrainPanExtension].Null)
			{
				num = num - InstantiateWrapper()[VI.DrainPanExtension].AsDouble + InsertAttr();
			}
			return num;
		}

		/// <summary>
		/// Each case returns a new ascending step table. OneInch and any unlisted coil type throw,
		/// and the second message appends the type's description.
		/// </summary>
		private double[] CreateAttr()
		{
			VI asId = InstantiateWrapper()[VI.CoilType].AsId;
			switch (asId)
			{
			case VI.OneInch:
				throw new Exception(ImporterMessageConfig.InvokeGlobal(34588));
			case VI.FiveEighths:
				return new double[6] { 0.75, 1.3, 2.05, 2.6, 3.9, 5.2 };
			case VI.ThreeEighths:
			case VI.FiveSixteenths:
				return new double[7] { 0.433, 0.866, 1.299, 1.732, 2.598, 3.464, 4.33 };
			case VI.OneHalf:
				return new double[5] { 0.75, 1.08, 2.16, 3.24, 4.32 };
			default:
				throw new Exception(ImporterMessageConfig.InvokeGlobal(23302) + ValueId.GetDescription(asId));
			}
		}

		private double CustomizeAttr(bool containsparam, int offsetvisitor = 0)
		{
			double[] x = null;
			// x is passed by reference with 2, and the code then writes indexes 0 and 1;
			// offsetvisitor selects which one is returned.
			SerializerWrapperMap.MoveException(ref x, 2);
			// With overrides, the supply side fills only x[0], and x[1] is derived in the block
			// below because containsparam is true. The return side reads both stored offsets and
			// skips that block.
			if (InstantiateAttr())
			{
				if (containsparam)
				{
					x[0] = InstantiateWrapper()[VI.SupplyAdapterOffset1].AsDouble;
				}
				else
				{
					x[0] = InstantiateWrapper()[VI.ReturnAdapterOffset1].AsDouble;
					x[1] = InstantiateWrapper()[VI.ReturnAdapterOffset2].AsDouble;
				}
			}
			else
			{
				// CloneAttr already negates its result, so this negation restores the value from
				// the step table. When CloneAttr returns 0 because an exclusion applied, the
				// result is -0.0, which is not below zero and does not throw.
				x[0] = -CloneAttr(SetAttr() - 2.0 * CollectAttr(), PrepareAttr());
				if (x[0] < 0.0)
				{
					throw new Exception(ImporterMessageConfig.InvokeGlobal(34744));
				}
			}
			if (!InstantiateAttr() || containsparam)
			{
				// When CountAttr() holds, both offsets are equal. Otherwise x[1] is the step-table
				// entry that the coil's VerifyMapping value shifted onto x[0].
				if (CountAttr())
				{
					x[1] = x[0];
				}
				else
				{
					x[1] = SerializerWrapperMap.PopException(x[0] + VerifyMapping(InstantiateWrapper()[VI.CoilType].AsId), CompareOp.Le, CreateAttr(), 0.0);
				}
			}
			return x[offsetvisitor];
		}

		private void PopAttr(out double i)
		{
			// Under ViewMapping() the stored casing is ignored and Standard is used, just as in
			// StartAttr.
			VI asId = VI.Standard;
			if (!ViewMapping())
			{
				asId = InstantiateWrapper()[VI.Casing].AsId;
			}
			InstantiateWrapper()[VI.Fh].AsDouble = InstantiateWrapper()[VI.FinHeight].AsDouble;
			InstantiateWrapper()[VI.Fl].AsDouble = InstantiateWrapper()[VI.FinLength].AsDouble;
			double num;
			switch (asId)
			{
			default:
				num = 1.5;
				break;
			case VI.SlipAndDrive:
				num = 0.1875;
				break;
			case VI.StandardBooster:
				num = 1.0;
				break;
			}
			// The side offset val equals the end offset num except for SlipAndDrive, which uses
			// 0.0625 for the sides and 0.1875 for the ends.
			double val = num;
			if (asId == VI.SlipAndDrive)
			{
				val = 0.0625;
			}
			// Under ViewMapping() both sides are fixed at 0.75 and FindAttr is not called for
			// them.
			if (ViewMapping())
			{
				InstantiateWrapper()[VI.Sp1Out].AsDouble = 0.75;
				InstantiateWrapper()[VI.Sp2Out].AsDouble = 0.75;
			}
			else
			{
				switch (asId)
				{
				case VI.EndPlatesOnly:
					InstantiateWrapper()[VI.Sp1Out].AsDouble = 0.0;
					break;
				case VI.InvertedSpFlanges:
					InstantiateWrapper()[VI.Sp1Out].AsDouble = 0.5;
					break;
				default:
					InstantiateWrapper()[VI.Sp1Out].AsDouble = val;
					break;
				}
				// Sp2Out copies Sp1Out, so both sides always match outside ViewMapping.
				InstantiateWrapper()[VI.Sp2Out].AsDouble = InstantiateWrapper()[VI.Sp1Out].AsDouble;
				FindAttr(VI.Sp1, VI.Sp1Out, null);
				FindAttr(VI.Sp2, VI.Sp2Out, null);
			}
			// AddAttr reads Sp1Out and Sp2Out, so it must come after they are set. For
			// StandardBooster, Ch is FinHeight + 2.0.
			InstantiateWrapper()[VI.Ch].AsDouble = AddAttr(asId);
			InstantiateWrapper()[VI.Ep1Out].AsDouble = num;
			InstantiateWrapper()[VI.Ep2Out].AsDouble = ((asId == VI.InvertedSupplyEndFlange) ? 0.5 : num);
			FindAttr(VI.Ep1, VI.Ep1Out, null);
			FindAttr(VI.Ep2, VI.Ep2Out, null);
			// ViewAttr reads Fl, Ep1Out and Ep2Out, which are all written above.
			InstantiateWrapper()[VI.Cl].AsDouble = ViewAttr(asId);
			i = ListAttr(asId);
		}

		/// <summary>
		/// InvertedSpFlanges ignores the side offsets and adds a flat 0.125. Otherwise, for
		/// example, 24 + 1.5 + 1.5 = 27.
		/// </summary>
		public double AddAttr(VI info)
		{
			if (info == VI.InvertedSpFlanges)
			{
				return InstantiateWrapper()[VI.FinHeight].AsDouble + 0.125;
			}
			return InstantiateWrapper()[VI.FinHeight].AsDouble + InstantiateWrapper()[VI.Sp1Out].AsDouble + InstantiateWrapper()[VI.Sp2Out].AsDouble;
		}

		public double ViewAttr(VI ident)
		{
			// For InvertedSupplyEndFlange the second term comes from ResolveReg on the casing
			// material, not from Ep2Out.
			return InstantiateWrapper()[VI.Fl].AsDouble + InstantiateWrapper()[VI.Ep1Out].AsDouble + ((ident == VI.InvertedSupplyEndFlange) ? EventTestStatus.ResolveReg(SetterMappingSerializer.SetInvocation(InstantiateWrapper()[VI.CasingMaterial].AsId), 0.001) : InstantiateWrapper()[VI.Ep2Out].AsDouble);
		}

		public double CompareAttr(VI key)
		{
			double asDouble = InstantiateWrapper()[VI.Ep1Out].AsDouble;
			// The second end counts as 0 for InvertedSupplyEndFlange, so the Max then takes C2Out
			// or COut alone.
			double num = ((key == VI.InvertedSupplyEndFlange) ? 0.0 : InstantiateWrapper()[VI.Ep2Out].AsDouble);
			// QueryAttr takes priority over PatchAttr. The first two branches use FinLength, while
			// the fallback uses the copied Fl value.
			if (QueryAttr())
			{
				return InstantiateWrapper()[VI.FinLength].AsDouble + Math.Max(InstantiateWrapper()[VI.C2Out].AsDouble, num) + Math.Max(InstantiateWrapper()[VI.MaxOut].AsDouble, asDouble);
			}
			if (PatchAttr())
			{
				return InstantiateWrapper()[VI.FinLength].AsDouble + Math.Max(InstantiateWrapper()[VI.COut].AsDouble, num) + Math.Max(InstantiateWrapper()[VI.COut].AsDouble, asDouble);
			}
			return InstantiateWrapper()[VI.Fl].AsDouble + Math.Max(InstantiateWrapper()[VI.COut].AsDouble, num) + Math.Max(InstantiateWrapper()[VI.MaxOut].AsDouble, asDouble);
		}

		public double ListAttr(VI ident)
		{
			// The dictionary is filled on the first call and reused afterwards. It has keys for
			// rows 1–6, 8, 10 and 12.
			if (_CollectionMapping == null)
			{
				_CollectionMapping = new Dictionary<int, string>();
				_CollectionMapping[1] = ImporterMessageConfig.InvokeGlobal(34874);
				_CollectionMapping[2] = ImporterMessageConfig.InvokeGlobal(34968);
				_CollectionMapping[3] = ImporterMessageConfig.InvokeGlobal(34968);
				_CollectionMapping[4] = ImporterMessageConfig.InvokeGlobal(35062);
				_CollectionMapping[5] = ImporterMessageConfig.InvokeGlobal(35156);
				_CollectionMapping[6] = ImporterMessageConfig.InvokeGlobal(35250);
				_CollectionMapping[8] = ImporterMessageConfig.InvokeGlobal(35344);
				_CollectionMapping[10] = ImporterMessageConfig.InvokeGlobal(35438);
				_CollectionMapping[12] = ImporterMessageConfig.InvokeGlobal(35532);
			}
			double num;
			if (ident == VI.StandardBooster && InstantiateWrapper()[VI.Rows].AsInt <= 2)
			{
				num = 4.0;
			}
			else if (ident == VI.SlipAndDrive && InstantiateWrapper()[VI.Rows].AsInt <= 2)
			{
				num = 6.0;
			}
			else
			{
				int asInt = InstantiateWrapper()[VI.Rows].AsInt;
				double num2 = 0.0;
				// Seven rows reuse the entry for 8. Any other row count without a key, such as 9
				// or 0, makes the indexer throw KeyNotFoundException.
				string option = _CollectionMapping[asInt == 7 ? 8 : asInt];
				// ThreeEighths and FiveSixteenths coils parse only the text after a marker string;
				// other coil types parse the whole option.
				num2 = ((!ValueId.InArray(InstantiateWrapper()[VI.CoilType].AsId, new VI[2]
				{
					VI.ThreeEighths,
					VI.FiveSixteenths
				})) ? ImporterIssuerConsumer.VerifyPage(option, -1, -1) : ImporterIssuerConsumer.VerifyPage(StrLib.StrAfter(ImporterMessageConfig.InvokeGlobal(35626), option, 0), -1, -1));
				int num3 = ((InstantiateWrapper()[VI.Split].AsId != VI.FourCircuitIntertwined && InstantiateWrapper()[VI.Split].AsId != VI.ThreeCircuitIntertwined && InstantiateWrapper()[VI.Split].AsId != VI.ThreeCircuitFace) ? 0 : 1);
				// Each condition adds 1: for example, a base of 5 with SlipAndDrive casing and a
				// Desaturation application gives 7.
				num = num2 + (double)((!DestroyAttr()) ? 0 : 1) + (double)((InstantiateWrapper()[VI.Application].AsId != VI.Desaturation) ? 0 : 1) + (double)num3;
			}
			// Under ViewMapping() the drain pan extension, or InsertAttr() when it is unset, is
			// added. Otherwise a visible, customized and non-null Cd replaces the whole computed
			// value.
			if (ViewMapping())
			{
				if (InstantiateWrapper()[VI.DrainPanExtension].Null)
				{
					num += InsertAttr();
				}
				else
				{
					num += InstantiateWrapper()[VI.DrainPanExtension].AsDouble;
				}
			}
			else if (GetVisibleIds(VisibilityContext.Input).Contains(VI.Cd) && InstantiateWrapper()[VI.CustomizeDimensions].AsId == VI.Yes && !InstantiateWrapper()[VI.Cd].Null)
			{
				num = InstantiateWrapper()[VI.Cd].AsDouble;
			}
			return num;
		}

		public double StartAttr()
		{
			VI asId = VI.Standard;
			if (!ViewMapping())
			{
				asId = InstantiateWrapper()[VI.Casing].AsId;
			}
			return ListAttr(asId);
		}

		private double FillAttr(VI spec)
		{
			double num;
			if (InstantiateWrapper()[VI.Casing].AsId == VI.InvertedSpFlanges && !ViewMapping())
			{
				num = 0.0;
			}
			else if ((CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation) == (spec == VI.ROut))
			{
				num = InstantiateWrapper()[VI.Sp1Out].AsDouble;
			}
			else
			{
				num = InstantiateWrapper()[VI.Sp2Out].AsDouble;
			}
			double fpi = CallMapping(InstantiateWrapper()[VI.CoilType].AsId);
			num += DeleteAttr(spec, fpi, InstantiateWrapper()[VI.Rows].AsInt, CalcAttr());
			return num;
		}

		/// <summary>
		/// All results are multiples of token / 4: with token 8, SOut gives 6 for a single row and
		/// 2 otherwise. Other specs give 10 only with an odd sum_item2 and mean_helper 1. A
		/// negative odd sum_item2 gives -1 % 2 = -1, so it falls to the quarter.
		/// </summary>
		public static double DeleteAttr(VI def, double token, int mean_helper, int sum_item2)
		{
			double num = token / 4.0;
			double result;
			if (def == VI.SOut)
			{
				if (mean_helper < 2)
				{
					result = num * 3.0;
				}
				else
				{
					result = num;
				}
			}
			else if (sum_item2 % 2 == 1 && mean_helper == 1)
			{
				result = num + token;
			}
			else
			{
				result = num;
			}
			return result;
		}

		public double PostAttr()
		{
			double asDouble = InstantiateWrapper()[VI.ReturnConnSize].AsDouble;
			// Sizes below 0.1 are treated as unset and replaced by the Out value. When
			// VisitWrapper() holds, only the return size counts; otherwise the larger size wins,
			// for example max(1.5, 2) = 2.
			if (asDouble < 0.1)
			{
				asDouble = InstantiateWrapper()[VI.ReturnConnSizeOut].AsDouble;
			}
			if (VisitWrapper())
			{
				return asDouble;
			}
			double asDouble2 = InstantiateWrapper()[VI.SupplyConnSize].AsDouble;
			if (asDouble2 < 0.1)
			{
				asDouble2 = InstantiateWrapper()[VI.SupplyConnSizeOut].AsDouble;
			}
			return Math.Max(asDouble2, asDouble);
		}

		private double ConnectAttr(VI key, double result)
		{
			double[] array = new double[11]
			{
				2.0,
				2.0,
				2.0,
				2.0,
				2.0,
				3.0,
				3.25,
				3.5,
				3.5,
				4.0,
				5.0
			};
			double[] array2 = new double[11]
			{
				2.0,
				2.0,
				2.0,
				2.0,
				2.25,
				2.5,
				2.5,
				3.0,
				3.25,
				3.25,
				5.0
			};
			double[] array3 = new double[11]
			{
				4.0,
				4.0,
				4.0,
				4.0,
				4.0,
				4.0,
				4.0,
				4.0,
				4.0,
				4.0,
				4.0
			};
			double[] array4 = new double[11]
			{
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0
			};
			// The tables have 11 entries each, so a found index runs from 0 to 10. A result of -1
			// means no match: Sweat and Victaulic then use their last entry, while Fpt, Mpt and
			// any other key give 0.
			int num = SerializerWrapperMap.CompareException(result, CompareOp.Le, importerMapping, 0.0);
			if (num != -1)
			{
				switch (key)
				{
				case VI.Fpt:
					return array2[num];
				case VI.Mpt:
					return array[num];
				case VI.Sweat:
					return array3[num];
				case VI.Victaulic:
					return array4[num];
				}
			}
			else
			{
				switch (key)
				{
				case VI.Sweat:
					return array3[10];
				case VI.Victaulic:
					return array4[10];
				}
			}
			return 0.0;
		}

		private double SetupAttr(VI init, double reg)
		{
			double[] array = new double[11]
			{
				0.875,
				0.875,
				0.875,
				1.125,
				1.125,
				1.25,
				1.25,
				1.375,
				2.125,
				2.125,
				2.25
			};
			double[] array2 = new double[11]
			{
				1.125,
				1.125,
				1.125,
				1.25,
				1.5,
				1.5,
				1.5,
				1.625,
				1.875,
				2.0,
				2.5
			};
			double[] array3 = new double[11]
			{
				0.75,
				0.75,
				0.75,
				0.75,
				0.75,
				0.75,
				0.75,
				0.75,
				0.75,
				0.75,
				0.75
			};
			double[] array4 = new double[11]
			{
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0,
				8.0
			};
			// Unlike ConnectAttr, a result of -1 here gives 0 for every connection type.
			int num = SerializerWrapperMap.CompareException(reg, CompareOp.Le, importerMapping, 0.0);
			if (num != -1)
			{
				switch (init)
				{
				case VI.Fpt:
					return array2[num];
				case VI.Mpt:
					return array[num];
				case VI.Sweat:
					return array3[num];
				case VI.Victaulic:
					return array4[num];
				}
			}
			return 0.0;
		}

		private double GetAttr(VI param)
		{
			// Matches the side selection in FillAttr, including returning 0 for InvertedSpFlanges
			// outside ViewMapping.
			if (InstantiateWrapper()[VI.Casing].AsId == VI.InvertedSpFlanges && !ViewMapping())
			{
				return 0.0;
			}
			if ((CancelFilter() || InstantiateWrapper()[VI.Application].AsId == VI.Desaturation) == (param == VI.ROut))
			{
				return InstantiateWrapper()[VI.Sp1Out].AsDouble;
			}
			return InstantiateWrapper()[VI.Sp2Out].AsDouble;
		}
	}
}
