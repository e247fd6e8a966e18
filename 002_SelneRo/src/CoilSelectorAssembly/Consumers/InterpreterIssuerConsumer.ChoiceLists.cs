/*
 * Supplies the coil-specific presentation rules for a product item: a replacement text in the
 * circuit-count descriptions, a per-id numeric count for formatting, and the lists of allowed
 * values for many parameters. FillChoiceList switches on the parameter id, reads the current
 * selection through InstantiateWrapper()[id], and writes choices into the caller's list, either
 * directly or through the id's FormatChoices. Most branches put the list-building step between a
 * DisableAdvisor call and a ForgotAdvisor call on one mapping field. When DisableAdvisor returns
 * true the branch adds nothing itself. The private helpers build the fin height, fin length and
 * split ratio lists and read a number out of a text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelneRo.Serialization;
using SelneRo.Select.General;
using SelneRo.Roles;
using SelneRo.Listeners;
using SelneRo.Identifiers;
using SelneRo.Dispatcher;
using SelneRo.Maps;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select.Values;
using SelneRo.Select.ProductItems;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Consumers
{
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
	{

		public override void GetCustomDescription(RulesTaskMock param, ref string vis)
		{
			base.GetCustomDescription(param, ref vis);
			switch (param.Id)
			{
				case VI.NumberOfCircuits:
				case VI.NumberOfCircuitsOut:
					// The base description is built first, so the replacement runs on its output
					// and only for the two circuit-count ids.
					vis = vis.Replace(ImporterMessageConfig.InvokeGlobal(26082), ImporterMessageConfig.InvokeGlobal(26102));
					break;
			}
		}

		public override void FormatFloatingPoint(VI res, SelneRo.Select.General.Measure.System ord, ref int a, ref double value2)
		{
			// The count written to a depends on whether the unit system is metric SI.
			bool flag = ord == SelneRo.Select.General.Measure.System.MetricSi;
			VI vI = res;
			switch (vI)
			{
				case VI.C:
				case VI.DD:
				case VI.DE:
				case VI.DPD:
				case VI.DPF:
				case VI.DPH:
				case VI.DPL:
				case VI.OAD:
					// For example, VI.C gets 2 in English units and 1 in metric SI.
					a = ((!flag) ? 2 : 1);
					break;
				case VI.FinThickness:
				case VI.FinThicknessOut:
				case VI.ReturnConnSize:
				case VI.ReturnConnSizeOut:
				case VI.SupplyConnSize:
				case VI.SupplyConnSizeOut:
				case VI.TubeWallThickness:
					// These ids get 3 in either unit system.
					a = 3;
					break;
				case VI.MaxOut:
				case VI.CdOut:
				case VI.DS:
					a = ((!flag) ? 2 : 1);
					break;
				case VI.AdapterLengthOut:
				case VI.LOut:
					// The adapter length and length outputs get 3 in English units and 2 in metric
					// SI. Ids not listed here keep the base class result.
					a = ((!flag) ? 3 : 2);
					break;
				default:
					base.FormatFloatingPoint(res, ord, ref a, ref value2);
					break;
			}
		}

		public override void FillChoiceList(VI task, SelneRo.Select.General.Measure.System ivk, List<string> dir, ref bool var12)
		{
			switch (task)
			{
				case VI.AdapterLength:
				{
					ParserAttrRole parserAttrRole2 = (ParserAttrRole)InstantiateWrapper()[task];
					List<string> connection2 = dir;
					SelneRo.Select.General.Measure.System param2 = ivk;
					// The three values are passed in this order, so 0 comes first among the
					// adapter length arguments.
					object[] map2 = new object[3] { 0, 3.125, 1.875 };
					parserAttrRole2.FormatChoices(connection2, param2, map2);
					break;
				}
				case VI.FinLength:
					if (AddMapping())
					{
						CloneMapping(ivk, dir);
					}
					break;
				case VI.FinHeight:
					// FinHeight uses PrepareMapping only when both PopMapping and ViewMapping are
					// false. Otherwise RemoveMapping builds the list from a step size.
					if (!PopMapping() && !ViewMapping())
					{
						PrepareMapping(ivk, dir);
					}
					else
					{
						RemoveMapping(ivk, dir);
					}
					break;
				case VI.FinSpacing:
				{
					VI application2 = InstantiateWrapper()[VI.CoilType].AsId;
					if (!m_WorkerMapping.DisableAdvisor(dir, ivk, (int)application2, 0.0, 0.0, 0.0))
					{
						ParserAttrRole parserAttrRole = (ParserAttrRole)InstantiateWrapper()[task];
						List<string> connection = dir;
						SelneRo.Select.General.Measure.System param = ivk;
						// The only argument is the value that ReflectValue gives for the current
						// coil type, and the coil type is also the only nonzero key.
						object[] map = new object[1] { ReflectValue(application2) };
						parserAttrRole.FormatChoices(connection, param, map);
						m_WorkerMapping.ForgotAdvisor(dir, ivk, (int)application2, 0.0, 0.0, 0.0);
					}
					break;
				}
				case VI.TubeWallThickness:
				{
					VI coilType = InstantiateWrapper()[VI.CoilType].AsId;
					if (AddMapping())
					{
						// When AddMapping holds, the Booster list is used whatever coil type is
						// stored.
						coilType = VI.Booster;
					}
					VI tubeInterior = InstantiateWrapper()[VI.TubeInterior].AsId;
					// The key pairs the coil type with the tube interior. The values offered below
					// depend on the coil type, and for FiveSixteenths on whether the interior is
					// Rifled.
					if (!_MessageMapping.DisableAdvisor(dir, ivk, (int)coilType, (int)tubeInterior, 0.0, 0.0))
					{
						switch (coilType)
						{
							case VI.Booster:
								((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[1] { 0.02 });
								break;
							case VI.FiveSixteenths:
								if (InstantiateWrapper()[VI.TubeInterior].AsId == VI.Rifled)
								{
									((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[1] { 0.012 });
								}
								else
								{
									((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[1] { 0.016 });
								}
								break;
							case VI.OneHalf:
							case VI.ThreeEighths:
								((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[2] { 0.016, 0.02 });
								break;
							case VI.FiveEighths:
								if (RevertWrapper())
								{
									((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[3] { 0.025, 0.035, 0.049 });
								}
								else
								{
									((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[4] { 0.02, 0.025, 0.035, 0.049 });
								}
								break;
							case VI.OneInch:
								((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[2] { 0.035, 0.049 });
								break;
							default:
								// The message text is followed by the stored coil type. This is
								// reached only when AddMapping is false, so it is the same value
								// that was switched on.
								throw new Exception(ImporterMessageConfig.InvokeGlobal(26116) + InstantiateWrapper()[VI.CoilType].AsId);
						}
						_MessageMapping.ForgotAdvisor(dir, ivk, (int)coilType, 0.0, 0.0, 0.0);
					}
					break;
				}
				case VI.NumberOfCircuits:
				{
					// Circuit choices are built only for the Pop or View cases and only when
					// RevertWrapper is false. In every other case the list is left untouched.
					if ((PopMapping() || ViewMapping()) && !RevertWrapper())
					{
						VI i = InstantiateWrapper()[VI.CoilType].AsId;
						int circuits = InstantiateWrapper()[VI.Rows].AsInt;
						bool flag = InstantiateWrapper()[VI.Application].AsId == VI.Desaturation;
						// A negative row count marks the Desaturation application in the key, so 4
						// rows give -4 there and +4 otherwise.
						int item = ((!flag) ? circuits : (-circuits));
						double Fin2 = InstantiateWrapper()[VI.FinHeight].AsDouble;
						// Fin height and passes share one key slot. For example, height 30 with 2
						// passes gives 1030.
						double d = Fin2 + 500 * InstantiateWrapper()[VI.PassesAfterTripod].AsInt;
						int i3 = LogoutFilter();
						bool p = ListMapping();
						// Folding the flag into the sign keeps both states apart even at zero: a
						// value of 0 gives 0 when the flag is true and -1 when it is false.
						double item2 = (double)((!p) ? (-1 - i3) : i3);
						// These calls pass EnglishIp rather than ivk, so the unit system does not
						// take part in this key.
						if (!statusMapping.DisableAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, (int)i, item, d, item2))
						{
							int j2 = 0;
							int[] objArray = new int[1 + CalculateMapping() * 2];
							// Slot 0 always holds 0. Candidates from 1 up to 2 ×
							// CalculateMapping() follow.
							objArray[0] = 0;
							j2++;
							int num2 = ReflectMapping(i, Fin2);
							// ReflectFilter runs once, before any ValidateFilter call in the loop
							// below.
							ReflectFilter(InstantiateWrapper(), InstantiateWrapper()[VI.Rows].AsInt, LogoutFilter(), insertdef2: true);
							ListenerTaskMock taskMock;
							for (int k = 1; k < objArray.Length; k++)
							{
								if (ValidateFilter(InstantiateWrapper()[VI.Application].AsId, num2, circuits, CheckFilter(), k, CalculateFilter(), p, InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, out taskMock))
								{
									// j2 counts the filled slots, so the array can then be cut to
									// exactly the values that passed, with 0 first.
									objArray[j2] = k;
									j2++;
								}
							}
							SerializerWrapperMap.MoveException(ref objArray, j2);
							((DescriptorMappingSerializer)InstantiateWrapper()[task]).FormatChoices(dir, default(SelneRo.Select.General.Measure.System), new object[1] { objArray });
							statusMapping.ForgotAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, (int)i, item, d, item2);
						}
					}
					break;
				}
				case VI.SplitRatio:
					if (StartMapping())
					{
						CountMapping(dir);
					}
					break;
				case VI.PassesAfterTripod:
				{
					// Pass choices are produced only for the Condenser application. Other
					// applications add nothing.
					if (InstantiateWrapper()[VI.Application].AsId == VI.Condenser)
					{
						VI i4 = InstantiateWrapper()[VI.CoilType].AsId;
						int rows = InstantiateWrapper()[VI.Rows].AsInt;
						double Fin3 = InstantiateWrapper()[VI.FinHeight].AsDouble;
						double index = 0.0;
						// The key includes the current PassesAfterTripod value, packed together
						// with fin height as in the circuit branch.
						index = Fin3 + 500.0 * InstantiateWrapper()[VI.PassesAfterTripod].AsInt;
						int i5 = LogoutFilter();
						bool item3 = ListMapping();
						double item4 = (double)((!item3) ? (-1 - i5) : i5);
						if (iteratorMapping.DisableAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, (int)i4, rows, index, item4))
						{
							break;
						}
						// This message text is added ahead of the numbers.
						dir.Add(ImporterMessageConfig.InvokeGlobal(280));
						int num3 = ReflectMapping(i4, Fin3);
						LogoutFilter();
						int num4 = UpdateMapping(num3, LogoutFilter());
						int i7 = RestartMapping(num3, LogoutFilter(), rows);
						ReflectFilter(InstantiateWrapper(), InstantiateWrapper()[VI.Rows].AsInt, LogoutFilter(), insertdef2: true);
						ListenerTaskMock taskMock;
						// Only even pass counts from 2 up to the RestartMapping limit are tried. A
						// limit of 6 tests 2, 4 and 6.
						for (int l = 2; l <= i7; l += 2)
						{
							for (int m = 1; m <= num4; m++)
							{
								// The first circuit count m from 1 to UpdateMapping's bound that
								// passes ValidateFilter adds l once, and the break stops further
								// tries for that l.
								if (ValidateFilter(InstantiateWrapper()[VI.Application].AsId, num3, rows, CheckFilter(), m, l, item3, InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, out taskMock))
								{
									dir.Add(l.ToString());
									break;
								}
							}
						}
						iteratorMapping.ForgotAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, (int)i4, rows, index, item4);
						break;
					}
					break;
				}
				case VI.SupplyConnSize:
				case VI.ReturnConnSize:
				case VI.SupplyConnSizeOut:
				case VI.ReturnConnSizeOut:
				{
					VI application3 = InstantiateWrapper()[VI.CoilType].AsId;
					VI mapping = InstantiateWrapper()[VI.ConnectionType].AsId;
					bool i8 = ConnectMapping();
					// The bool becomes 1.0 or 0.0 so it can serve as a numeric key.
					if (!parserMapping.DisableAdvisor(dir, ivk, (int)application3, (int)mapping, Convert.ToDouble(i8), 0.0))
					{
						ParserAttrRole parserAttrRole3 = (ParserAttrRole)InstantiateWrapper()[task];
						List<string> connection3 = dir;
						SelneRo.Select.General.Measure.System param3 = ivk;
						object[] map3 = new object[1] { 0 };
						// Two FormatChoices calls act on the same list in this order: the first
						// with 0, the second with the value from DefineMapping.
						parserAttrRole3.FormatChoices(connection3, param3, map3);
						((ParserAttrRole)InstantiateWrapper()[task]).FormatChoices(dir, ivk, new object[1] { DefineMapping(i8, mapping, application3) });
						parserMapping.ForgotAdvisor(dir, ivk, (int)application3, (int)mapping, Convert.ToDouble(i8), 0.0);
					}
					break;
				}
				case VI.SubcoolerNumberOfPasses:
				{
					int num6;
					if (((PopMapping() || ViewMapping()) && InstantiateWrapper()[VI.Size].AsId == VI.Specify) || AddMapping())
					{
						// The upper bound is rows × LogoutFilter() for a specified size or when
						// AddMapping holds. Otherwise the last initializerMapping entry stands in
						// for the row count.
						num6 = InstantiateWrapper()[VI.Rows].AsInt * LogoutFilter();
					}
					else
					{
						num6 = initializerMapping[initializerMapping.Length - 1] * LogoutFilter();
					}
					for (int i10 = 0; i10 <= num6; i10++)
					{
						// Odd counts are skipped unless Connections is Any and ViewMapping is
						// false. A bound of 6 then lists 0, 2, 4 and 6, and zero is always
						// offered.
						if ((InstantiateWrapper()[VI.Connections].AsId != VI.Any || ViewMapping()) && i10 % 2 != 0)
						{
							continue;
						}
						dir.Add(i10.ToString());
					}
					break;
				}
				case VI.SubcoolerTubesInFace:
				{
					int num8 = SelectMapping();
					if (m_CodeMapping.DisableAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, num8, 0.0, 0.0, 0.0))
					{
						break;
					}
					// The list runs from 0 to SelectMapping() − 1, so a result of 0 leaves it
					// empty.
					for (int n = 0; n < num8; n++)
					{
						dir.Add(n.ToString());
					}
					m_CodeMapping.ForgotAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, num8, 0.0, 0.0, 0.0);
					break;
				}
				case VI.FinThickness:
				case VI.FinThicknessOut:
				{
					VI application3 = InstantiateWrapper()[VI.CoilType].AsId;
					VI item = InstantiateWrapper()[VI.FinType].AsId;
					VI mapping = InstantiateWrapper()[VI.FinMaterial].AsId;
					double index = 0.0;
					// The fourth key is -1 for AddMapping and the fin spacing for a specified size
					// when _HelperMapping is false. In all other cases it is 0.
					if (AddMapping())
					{
						index = -1.0;
					}
					else if ((PopMapping() || ViewMapping()) && InstantiateWrapper()[VI.Size].AsId == VI.Specify && !_HelperMapping)
					{
						index = InstantiateWrapper()[VI.FinSpacing].AsDouble;
					}
					if (!m_ReponseMapping.DisableAdvisor(dir, ivk, (int)application3, (int)item, (int)mapping, index))
					{
						RunAttr(ivk, dir, (ParserAttrRole)InstantiateWrapper()[task], InstantiateWrapper()[VI.CoilType].AsId, InstantiateWrapper()[VI.FinType].AsId, InstantiateWrapper()[VI.FinMaterial].AsId, index, AssetAttr(), AddMapping());
						m_ReponseMapping.ForgotAdvisor(dir, ivk, (int)application3, (int)item, (int)mapping, index);
					}
					break;
				}
				case VI.Rows:
				{
					bool i12 = RevertWrapper();
					bool i13 = InstantiateWrapper()[VI.Application].AsId == VI.SteamDistributing;
					bool trivial = AddMapping();
					bool i14 = ViewMapping();
					bool i15 = InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch;
					// The last key packs two flags as i14 + 2 × i13, which gives four distinct
					// values from 0 to 3.
					if (!_UtilsMapping.DisableAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, Convert.ToDouble(i12), Convert.ToDouble(trivial), Convert.ToDouble(i15), Convert.ToDouble(i14) + 2.0 * Convert.ToDouble(i13)))
					{
						for (int j3 = 0; j3 < initializerMapping.Length; j3++)
						{
							// With none of RevertWrapper, AddMapping or ViewMapping set, every
							// entry of initializerMapping is listed. Otherwise a row needs
							// TestValue (under RevertWrapper), a value of at most 2 (under
							// AddMapping) or at most 8 (under ViewMapping).
							if ((!i12 && !trivial && !i14) || (TestValue(initializerMapping[j3], i13, trivial, i15) && i12) || (initializerMapping[j3] <= 2 && trivial) || (initializerMapping[j3] <= 8 && i14))
							{
								dir.Add(initializerMapping[j3].ToString());
							}
						}
						_UtilsMapping.ForgotAdvisor(dir, SelneRo.Select.General.Measure.System.EnglishIp, Convert.ToDouble(i12), Convert.ToDouble(trivial), Convert.ToDouble(i15), Convert.ToDouble(i14) + 2.0 * Convert.ToDouble(i13));
					}
					break;
				}
				default:
					base.FillChoiceList(task, ivk, dir, ref var12);
					break;
			}
		}

		private void PrepareMapping(SelneRo.Select.General.Measure.System param, List<string> connection)
		{
			if (!_RoleMapping.DisableAdvisor(connection, param, 0.0, 0.0, 0.0, 0.0))
			{
				// The fin heights are the _MockInvocation values of the DisableObserver entries,
				// taken in the same order.
				double[] array = new double[CoilSelectorAssembly.Exceptions.DescriptorOrderException.DisableObserver().Length];
				for (int i = 0; i < CoilSelectorAssembly.Exceptions.DescriptorOrderException.DisableObserver().Length; i++) 
				{
					array[i] = CoilSelectorAssembly.Exceptions.DescriptorOrderException.DisableObserver()[i]._MockInvocation;
				}
				// The array passes through InterruptException before it is handed to FinHeight as
				// a single argument.
				array = SelneRo.Maps.SerializerWrapperMap.InterruptException(array, true, 0.0);
				((ParserAttrRole)InstantiateWrapper()[VI.FinHeight]).FormatChoices(connection, param, new object[1] { array });
				_RoleMapping.ForgotAdvisor(connection, param, 0.0, 0.0, 0.0, 0.0);
			}
		}

		private void CloneMapping(SelneRo.Select.General.Measure.System param, List<string> map)
		{	
			double a = InstantiateWrapper()[VI.FinHeight].AsDouble;
			if (!_ConfigurationMapping.DisableAdvisor(map, param, a, 0.0, 0.0, 0.0))
			{
				int i = 0;
				int j = 0;
				// The scan moves in steps of 3 from 0 and skips every position where ForgotValue
				// reports -1, up to 48.
				while (ForgotValue(a, i) == -1 && i <= 48.0)
				{
					i += 3;
				}
				double[] array = null;
				SerializerWrapperMap.MoveException(ref array, 0);
				// Only the first unbroken run of positions that are not -1 is collected. If 6 to
				// 15 are valid and 18 is -1, the list is 6, 9, 12, 15, and later valid positions
				// are not looked at.
				while (ForgotValue(a, i) != -1 && i <= 48.0)
				{
					SerializerWrapperMap.MoveException(ref array, array.Length + 1);
					array[j] = i;
					j++;
					i += 3;
				}
				((ParserAttrRole)InstantiateWrapper()[VI.FinLength]).FormatChoices(map, param, new object[1] { array });
				_ConfigurationMapping.ForgotAdvisor(map, param, a, 0.0, 0.0, 0.0);
			}
		}

		private void CountMapping(List<string> i)
		{
			TagMapping v = InterruptMapping();
			// num is the lower limit of the range, 4 for CalcT and 2 otherwise.
			int num = ((v == TagMapping.CalcT) ? 4 : 2);
			int num2 = GetMapping(isvalue: false);
			bool flag = false;
			switch (v)
			{
				case TagMapping.CalcT:
				case TagMapping.Orthogonality:
					flag = true;
					break;
			}
			int num3 = 2;
			switch (v)
			{
				case TagMapping.Hydraulics:
				case TagMapping.ProdOut:
					num3 = 3;
					break;
			}
			// num3 is the group size, 3 for Hydraulics and ProdOut and 2 otherwise. j is the
			// smallest count that can cover num2 items, so a total of 9 with size 2 gives 5.
			int j = Convert.ToInt32(Math.Ceiling((double)num2 / (double)num3));
			for (int num4 = j; num4 <= num2 - num; num4++)
			{
				// num5 is what is left after num4 groups take num3 − 1 items each. Unless the mode
				// is CalcT or Orthogonality, a count is kept only when it is within one of that
				// remainder. With total 9 and size 2, count 5 leaves 4 and is kept.
				int num5 = num2 - num4 * (num3 - 1);
				if (flag || Math.Abs(num4 - num5) <= 1)
				{
					i.Add(EnableMapping(num4));
				}
			}
			// The first loop walks up from j to num2 − num, and this loop walks down from j to
			// num.
			for (int num6 = j; num6 >= num; num6--)
			{
				int num5 = num2 - num6 * (num3 - 1);
				if (flag || Math.Abs(num6 - num5) <= 1)
				{
					i.Add(EnableMapping(num6));
				}
			}
		}

		private bool LoginMapping(double setup)
		{
			// The result is false for any coil type other than OneHalf. For OneHalf it is whatever
			// EventTestStatus.MapInfo returns for the height minus 6.25 and 0.0.
			return (InstantiateWrapper()[VI.CoilType].AsId == VI.OneHalf && SelneRo.States.EventTestStatus.MapInfo(setup - 6.25, 0.0));
		}
		
		private void RemoveMapping(SelneRo.Select.General.Measure.System instance, List<string> pred)
		{
			double setup = 0;
			// setup is the largest height offered: 120 for OneInch, 42 under ViewMapping,
			// otherwise 96, or 120 when AssetAttr is Unknown or the default value.
			if (InstantiateWrapper()[VI.CoilType].AsId == VI.OneInch)
			{
				setup = 120;
			}
			else if (ViewMapping())
			{
				setup = 42;
			}
			else
			{
				setup = (((AssetAttr() == CoilSelectorAssembly.Configurations.KnownColors.Unknown || AssetAttr() == default(KnownColors)) ? 120 : 96));
			}
			double item2 = CallMapping(InstantiateWrapper()[VI.CoilType].AsId);
			if (!parameterMapping.DisableAdvisor(pred, instance, item2, setup, 0.0, 0.0))
			{
				double[] array = null;
				// There is one slot per whole multiple of the step. A step of 1.5 with a limit of
				// 42 gives 28 slots, from 1.5 to 42.
				SerializerWrapperMap.MoveException(ref array, Convert.ToInt32(Math.Truncate(setup / item2)));
				int num2 = 0;
				for (int i = 0; i < array.Length; i++)
				{
					double num3 = (double)(i + 1) * item2;
					// Multiples below the InstantiateMapping() minimum and those that LoginMapping
					// rejects are dropped. The array is then cut to the num2 values that were
					// kept.
					if (!(num3 < InstantiateMapping()) && !LoginMapping(num3))
					{
						array[num2] = num3;
						num2++;
					}
				}
				SerializerWrapperMap.MoveException(ref array, num2);
				((ParserAttrRole)InstantiateWrapper()[VI.FinHeight]).FormatChoices(pred, instance, new object[1] { array });
				parameterMapping.ForgotAdvisor(pred, instance, item2, setup, 0.0, 0.0);
			}
		}

		private int RegisterMapping(string task)
		{
			string text = StrLib.StrAfter(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158), task, 0);
			if (text == "")
			{
				// If nothing follows the marker, the first occurrence of the second marker is
				// deleted, the next one is replaced by the first marker, and the text after it is
				// taken again.
				text = StrLib.StrAfter(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158), StrLib.ReplaceFirst(StrLib.ReplaceFirst(task, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26164), ""), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26164), CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26158)), 0);
			}
			double d = ImporterIssuerConsumer.CallPage(text, -1, -1);
			int num = StrLib.Pos(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26164), text);
			if (num > 0)
			{
				// A second number is added when the second marker appears at a positive position
				// in the extracted text.
				d += ImporterIssuerConsumer.CallPage(text, num, -1);
			}
			if (StrLib.Pos(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(26170), task) > 0)
			{
				// Convert.ToInt32 rounds to the nearest even integer at halves.
				return Convert.ToInt32(d);
			}
			// Otherwise d is taken as a percentage of GetMapping(true), rounded away from zero and
			// never below 1. For example, 25 of 12 gives 3.
			return Math.Max(1, SelneRo.States.EventTestStatus.DefineInfo(GetMapping(isvalue: true) * d / 100.0, SelneRo.Select.General.RoundMethod.AwayFromZero));
		}
    }
}
