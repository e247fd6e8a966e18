/*
 * Builds a coil model code by joining short text segments, one for each chosen field of an
 * Observer's selection, and writes the result back into the Model entry. PopInvocation turns one
 * field into its segment and reports through an out flag whether the value was recognized;
 * ViewInvocation does the same for the application. CompareInvocation and DeleteInvocation both
 * walk the static _ResolverValue list: the first reports whether any listed field, the connection
 * type or the connection hand needs attention, and the second reassigns those fields, each group
 * with a chance given in percent. FillInvocation prefixes a non-blank model code that does not
 * start with 'Z'.
 */
using SelneRo.States;
using SelneRo.Serialization;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using System;
using System.Collections.Generic;

using Configurations = CoilSelectorAssembly.Configurations;
using Consumers = CoilSelectorAssembly.Consumers;
using Mocks = CoilSelectorAssembly.Mocks;
using PelmeBex.Select.General;
namespace SelneRo.Roles
{
    internal class IndexerValue
    {
        /// <summary>
        /// Each instance calls LoginTests; the static constructor runs first and calls it too, so
        /// creating the first instance runs it twice.
        /// </summary>
        public IndexerValue()
        {
            MockSerializerStatus.LoginTests();
        }

        /// <summary>
        /// The runtime runs this once, before any static member is used, so _ResolverValue is
        /// filled before CompareInvocation or DeleteInvocation loop over it.
        /// </summary>
        static IndexerValue()
        {
            MockSerializerStatus.LoginTests();
            _ResolverValue = new VI[]
            {
                VI.TubeWallThickness,
                VI.FinMaterial,
                VI.FinThicknessOut,
                VI.Header,
                VI.ConnectionMaterial,
                VI.RightAngleConnections,
                VI.DistributorOrientation,
                VI.Casing,
                VI.CasingMaterial,
                VI.Split,
                VI.Coating,
                VI.IntermediateDrainPan
            };
        }

        /// <summary>
        /// When noreg is true the Model entry is left as it was. Otherwise the segments are joined
        /// in a fixed order, with fixed separators before fin height and fin length, and the result
        /// overwrites Model. The validity flags are dropped because AddInvocation discards them.
        /// </summary>
        public static void CreateInvocation(Observer key, bool noreg)
        {
            if (noreg)
            {
                return;
            }
            // Starting from an empty string means a Universal connection hand, whose segment is
            // empty, adds nothing to the end.
            string text = "";
            text += AddInvocation(key, VI.Application);
            text += AddInvocation(key, VI.CoilType);
            text += AddInvocation(key, VI.FinType);
            text += AddInvocation(key, VI.Rows);
            text += AddInvocation(key, VI.NumberOfCircuitsOut);
            text += AddInvocation(key, VI.FinSpacing);
            text += Configurations.ImporterMessageConfig.InvokeGlobal(2878);
            text = text + AddInvocation(key, VI.FinHeight) + Configurations.ImporterMessageConfig.InvokeGlobal(41528) + AddInvocation(key, VI.FinLength);
            text += AddInvocation(key, VI.ConnectionHand);
            key.InstantiateWrapper()[VI.Model].AsString = text;
        }
        /// <summary>
        /// Formats the stored value in the EnglishIp measure system with both SearchPage flags off,
        /// giving the fin height and fin length segments.
        /// </summary>
        private static string CustomizeInvocation(SelneRo.States.ConsumerInvocation ident, VI connection)
        {
            return ((ParserAttrRole)(object)ident[connection]).SearchPage(Measure.System.EnglishIp, false, false);
        }

        /// <summary>
        /// state starts true, and only the branches for unrecognized values set it to false. The
        /// FinType early return and the circuit fallbacks leave it true.
        /// </summary>
        public static string PopInvocation(Observer item, VI cont, out bool state)
        {
            string text;
            SelneRo.States.ConsumerInvocation consumerInvocation = item.InstantiateWrapper();
            state = true;
            bool flag;
            VI consumerInvocation2 = cont;
            switch (consumerInvocation2)
            {
                case VI.Application:
                    {
                        // The application text and its flag come from ViewInvocation.
                        text = IndexerValue.ViewInvocation(consumerInvocation[cont].AsId, out state);
                        // For rifled tubes only the first character of the application code is
                        // kept, followed by a fixed suffix. The flag is then decided again: true
                        // only for Condenser, DirectExpansion or HotGasReheat. For example,
                        // HotWater with rifled tubes gives state false, although ViewInvocation
                        // reported true.
                        if (consumerInvocation[VI.TubeInterior].AsId == VI.Rifled)
                        {
                            text = text.Substring(0, 1) + Configurations.ImporterMessageConfig.InvokeGlobal(41534);
                            VI asId = consumerInvocation[VI.Application].AsId;
                            switch (asId)
                            {
                                case VI.Condenser:
                                case VI.DirectExpansion:
                                case VI.HotGasReheat:
                                    state = true;
                                    break;
                                default:
                                    state = false;
                                    break;
                            }
                        }
                        break;
                    }
                case VI.CoilType:
                    {
                        // Only the five listed tube sizes have their own segment. Any other coil
                        // type gets the same fallback text as ViewInvocation uses, and state
                        // becomes false.
                        VI asId2 = consumerInvocation[VI.CoilType].AsId;
                        switch (asId2)
                        {
                            case VI.FiveSixteenths:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41540);
                                break;
                            case VI.ThreeEighths:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41550);
                                break;
                            case VI.OneHalf:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41558);
                                break;
                            case VI.FiveEighths:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41566);
                                break;
                            case VI.OneInch:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41574);
                                break;
                            default:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41584);
                                state = false;
                                break;
                        }
                        break;
                    }
                case VI.FinType:
                    // Only when InterruptAttr is false, the coil is ThreeEighths, the fin is
                    // SineWave and CancelFilter holds does this return a fixed segment directly.
                    // That path skips the rest of the method and leaves state true.
                    if (!Consumers.InterpreterIssuerConsumer.InterruptAttr() && consumerInvocation[VI.CoilType].AsId == VI.ThreeEighths && consumerInvocation[VI.FinType].AsId == VI.SineWave && ((Consumers.InterpreterIssuerConsumer)(object)item).CancelFilter())
                    {
                        return Configurations.ImporterMessageConfig.InvokeGlobal(27938);
                    }
                    // Otherwise the segment is the first character of the fin type's XML name.
                    text = ValueId.ToXml(consumerInvocation[VI.FinType].AsId).Substring(0, 1);
                    break;
                case VI.Rows:
                    // Rows and fin spacing share this format string with the value as its only
                    // argument.
                    text = string.Format(Configurations.ImporterMessageConfig.InvokeGlobal(41592), consumerInvocation[VI.Rows].AsInt);
                    break;
                case VI.NumberOfCircuitsOut:
                    // When RevertWrapper holds, the segment comes from the row count. Otherwise it
                    // comes from VisitMapping in the try block below.
                    if (((Consumers.InterpreterIssuerConsumer)(object)item).RevertWrapper())
                    {
                        // When ConnectMapping fails, a fixed segment is used whatever the row
                        // count; FinMaterial's Aluminum case uses the same text.
                        if (!((Consumers.InterpreterIssuerConsumer)(object)item).ConnectMapping())
                        {
                            text = Configurations.ImporterMessageConfig.InvokeGlobal(8480);
                            break;
                        }
                        // flag is true only for StandardSteam with SameEnd or SameEndOnly
                        // connections, or with Thermicoil style. It picks index 1 instead of index
                        // 0 of the one- and two-row texts.
                        flag = (consumerInvocation[VI.Application].AsId == VI.StandardSteam && (consumerInvocation[VI.Connections].AsId == VI.SameEnd || consumerInvocation[VI.Connections].AsId == VI.SameEndOnly || consumerInvocation[VI.Style].AsId == VI.Thermicoil));
                        // For example, two rows with StandardSteam and SameEnd connections give
                        // the character at index 1 of the two-row text. Four rows are accepted
                        // only for StandardSteam, and any other row count throws.
                        switch (consumerInvocation[VI.Rows].AsInt)
                        {
                            case 1:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41608).Substring((flag ? 1 : 0), 1);
                                break;
                            case 2:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41616).Substring((flag ? 1 : 0), 1);
                                break;
                            case 4:
                                {
                                    if (consumerInvocation[VI.Application].AsId != VI.StandardSteam)
                                    {
                                        throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(41624));
                                    }
                                    text = Configurations.ImporterMessageConfig.InvokeGlobal(35730);
                                    break;
                                }
                            default:
                                throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(41752) + consumerInvocation[VI.Rows].AsString + Configurations.ImporterMessageConfig.InvokeGlobal(28822));
                        }
                        break;
                    }
                    // VisitMapping derives a circuiting from coil type, fin height, LogoutFilter
                    // and the circuit count. Any exception raised here becomes a fixed fallback
                    // segment, and state stays true.
                    try
                    {
                        VI numberOfCircuitsOut = Consumers.InterpreterIssuerConsumer.VisitMapping(consumerInvocation[VI.CoilType].AsId, consumerInvocation[VI.FinHeight].AsDouble, ((Consumers.InterpreterIssuerConsumer)(object)item).LogoutFilter(), consumerInvocation[VI.NumberOfCircuitsOut].AsInt, true);
                        VI vI = numberOfCircuitsOut;
                        switch (vI)
                        {
                            case VI.Half:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(27712);
                                break;
                            // Double shares its segment with the four-row steam case above.
                            case VI.Double:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(35730);
                                break;
                            case VI.Full:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41846);
                                break;
                            case VI.Quarter:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41834);
                                break;
                            case VI.ThreeQuarters:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41840);
                                break;
                            case VI.OneAndAHalf:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41852);
                                break;
                            case VI.SingleFeed:
                                // As with the row texts, ConnectMapping picks the character at
                                // index 1 or index 0 of the feed text.
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41858).Substring((((Consumers.InterpreterIssuerConsumer)(object)item).ConnectMapping()) ? 1 : 0, 1);
                                break;
                            case VI.DoubleFeed:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41866).Substring((((Consumers.InterpreterIssuerConsumer)(object)item).ConnectMapping()) ? 1 : 0, 1);
                                break;
                            default:
                                // Circuitings not listed get their own fallback segment; state is
                                // not changed.
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(8474);
                                break;
                        }
                    }
                    catch
                    {
                        text = Configurations.ImporterMessageConfig.InvokeGlobal(41874);
                    }
                    break;
                case VI.FinSpacing:
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // number, so a spacing of 8.5 gives 8 and 9.5 gives 10.
                    text = string.Format(Configurations.ImporterMessageConfig.InvokeGlobal(41592), Convert.ToInt32(consumerInvocation[VI.FinSpacing].AsDouble));
                    break;
                case VI.FinHeight:
                    text = IndexerValue.CustomizeInvocation(consumerInvocation, VI.FinHeight);
                    break;
                case VI.FinLength:
                    text = IndexerValue.CustomizeInvocation(consumerInvocation, VI.FinLength);
                    break;
                case VI.ConnectionHand:
                    {
                        // Left and Right have their own segments. Universal gives an empty segment
                        // with state still true, and any other hand gives the fallback with state
                        // false.
                        VI asId3 = item.InstantiateWrapper()[cont].AsId;
                        switch (asId3)
                        {
                            case VI.Left:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41882);
                                break;
                            case VI.Right:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41892);
                                break;
                            case VI.Universal:
                                text = "";
                                break;
                            default:
                                text = Configurations.ImporterMessageConfig.InvokeGlobal(41902);
                                state = false;
                                break;
                        }
                        break;
                    }
                case VI.FinMaterial:
                    {
                        // Not part of the CreateInvocation sequence. Aluminum and Copper have
                        // segments; any other material gives the general fallback with state
                        // false.
                        VI asId4 = item.InstantiateWrapper()[cont].AsId;
                        if (asId4 == VI.Aluminum)
                        {
                            text = Configurations.ImporterMessageConfig.InvokeGlobal(8480);
                            break;
                        }
                        if (asId4 == VI.Copper)
                        {
                            text = Configurations.ImporterMessageConfig.InvokeGlobal(40108);
                            break;
                        }
                        text = Configurations.ImporterMessageConfig.InvokeGlobal(41912);
                        state = false;
                        break;
                    }
                default:
                    // Every field without a case gets this same fallback segment and state false.
                    text = Configurations.ImporterMessageConfig.InvokeGlobal(41912);
                    state = false;
                    break;
            }
            return text;
        }
        /// <summary>
        /// Same as PopInvocation, but the validity flag is thrown away.
        /// </summary>
        public static string AddInvocation(Observer def, VI pred)
        {
            bool flag;
            return IndexerValue.PopInvocation(def, pred, out flag);
        }
        /// <summary>
        /// Eight applications map to their own codes with caller true. Any other value returns the
        /// fallback text also used for unknown coil types, with caller false.
        /// </summary>
        public static string ViewInvocation(VI config, out bool caller)
        {
            caller = true;
            VI vI = config;
            switch (vI)
            {
                case VI.HotWater:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41918);
                case VI.ChilledWater:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41926);
                case VI.Desaturation:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41934);
                case VI.DirectExpansion:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41942);
                case VI.Condenser:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41950);
                case VI.HotGasReheat:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41958);
                case VI.StandardSteam:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41966);
                case VI.SteamDistributing:
                    return Configurations.ImporterMessageConfig.InvokeGlobal(41974);
            }
            caller = false;
            return Configurations.ImporterMessageConfig.InvokeGlobal(41584);
        }
        /// <summary>
        /// Returns true when any checked entry's InterruptTest is false. Because || short-circuits,
        /// once flag is true the later InterruptTest calls are not made.
        /// </summary>
        public static bool CompareInvocation(Observer task)
        {
            bool flag = false;
            for (int i = 0; i < IndexerValue._ResolverValue.Length; i++)
            {
                // DistributorOrientation is checked only when SetupMapping holds.
                // RightAngleConnections is skipped for Thermicoil style.
                if (IndexerValue._ResolverValue[i] != VI.DistributorOrientation || ((Consumers.InterpreterIssuerConsumer)(object)task).SetupMapping())
                {
                    if (IndexerValue._ResolverValue[i] != VI.RightAngleConnections || task.InstantiateWrapper()[VI.Style].AsId != VI.Thermicoil)
                    {
                        flag = (flag || !task.InstantiateWrapper()[IndexerValue._ResolverValue[i]].InterruptTest());
                    }
                }
            }
            // This mirrors DeleteInvocation: under RevertWrapper only Mpt passes, and otherwise
            // the entry's own InterruptTest decides.
            if (((Consumers.InterpreterIssuerConsumer)(object)task).RevertWrapper())
            {
                flag = (flag || !(task.InstantiateWrapper()[VI.ConnectionType].AsId == VI.Mpt));

            }
            else
            {
                flag = (flag || !task.InstantiateWrapper()[VI.ConnectionType].InterruptTest());

            }
            // A Universal connection hand always counts, matching DeleteInvocation, which
            // reassigns it.
            flag = (flag || task.InstantiateWrapper()[VI.ConnectionHand].AsId == VI.Universal);
            return flag;
        }
        /// <summary>
        /// Only a positive size is changed, and it is only ever raised to MoveMapping's first
        /// output. For example, 1.0 with a minimum of 1.5 becomes 1.5, while 2.0 stays. Zero or
        /// negative sizes are left alone. The second output is not used.
        /// </summary>
        private static void ListInvocation(Observer first, Mocks.RulesTaskMock vis)
        {
            double asDouble = vis.AsDouble;
            if (asDouble > 0.0)
            {
                double num;
                double val;
                Consumers.InterpreterIssuerConsumer.MoveMapping(first.InstantiateWrapper()[VI.ConnectionType].AsId, first.InstantiateWrapper()[VI.CoilType].AsId, first.InstantiateWrapper()[VI.Header].AsId != VI.None, out num, out val);
                vis.AsDouble = Math.Max(vis.AsDouble, num);
            }
        }
        /// <summary>
        /// Fills the Header choice list. The current header is replaced by the first choice only
        /// when FillChoiceList did not set the flag, the list is non-empty and the current value is
        /// not in it. Otherwise it is kept.
        /// </summary>
        private static void StartInvocation(Observer item)
        {
            List<string> list = new List<string>();
            Mocks.RulesTaskMock rulesTaskMock = item.InstantiateWrapper()[VI.Header];
            bool flag = false;
            item.FillChoiceList(rulesTaskMock.Id, Observer.InsertWrapper(), list, ref flag);
            if (!flag && list.Count > 0 && list.IndexOf(rulesTaskMock.AsString) == -1)
            {
                rulesTaskMock.AsString = list[0];
            }
            list.Clear();
        }
        /// <summary>
        /// indexOf_cust is a percentage chance, drawn separately for the hand, for each listed
        /// field and for the connection group. At 100, Random is never consulted because ||
        /// short-circuits. Next(100) returns 0 to 99, so 0 or less never applies, and 30 applies
        /// about three times in ten.
        /// </summary>
        public static void DeleteInvocation(Observer info, int indexOf_cust = 100)
        {
            Random random = new Random();
            if (indexOf_cust == 100 || random.Next(100) < indexOf_cust)
            {
                // The hand is reassigned only when it is Universal.
                if (info.InstantiateWrapper()[VI.ConnectionHand].AsId == VI.Universal)
                {
                    info.InstantiateWrapper()[VI.ConnectionHand].AsString = info.InstantiateWrapper()[VI.ConnectionHand].MapTest();
                }
            }
            for (int i = 0; i < IndexerValue._ResolverValue.Length; i++)
            {
                if (indexOf_cust == 100 || random.Next(100) < indexOf_cust)
                {
                    VI vI = IndexerValue._ResolverValue[i];
                    // A Victaulic connection type is switched to Mpt, and Header is checked again
                    // against its choices, before ConnectionMaterial takes its new value.
                    if (vI == VI.ConnectionMaterial && info.InstantiateWrapper()[VI.ConnectionType].AsId == VI.Victaulic)
                    {
                        info.InstantiateWrapper()[VI.ConnectionType].AsId = VI.Mpt;
                        IndexerValue.StartInvocation(info);
                    }
                    info.InstantiateWrapper()[vI].AsString = info.InstantiateWrapper()[vI].MapTest();
                }
            }
            if (indexOf_cust == 100 || random.Next(100) < indexOf_cust)
            {
                // The connection type is set before the four sizes are adjusted because
                // ListInvocation reads ConnectionType through MoveMapping.
                if (((Consumers.InterpreterIssuerConsumer)(object)info).RevertWrapper())
                {
                    info.InstantiateWrapper()[VI.ConnectionType].AsId = VI.Mpt;

                }
                else
                {
                    info.InstantiateWrapper()[VI.ConnectionType].AsString = info.InstantiateWrapper()[VI.ConnectionType].MapTest();

                }
                IndexerValue.ListInvocation(info, info.InstantiateWrapper()[VI.SupplyConnSize]);
                IndexerValue.ListInvocation(info, info.InstantiateWrapper()[VI.ReturnConnSize]);
                IndexerValue.ListInvocation(info, info.InstantiateWrapper()[VI.SupplyConnSizeOut]);
                IndexerValue.ListInvocation(info, info.InstantiateWrapper()[VI.ReturnConnSizeOut]);
            }
        }
        public static void FillInvocation(Observer setup)
        {
            string asString = setup.InstantiateWrapper()[VI.Model].AsString;
            // A blank model, or one already starting with 'Z', is left unchanged.
            if (!StrLib.IsBlank(asString) && asString[0] != 'Z')
            {
                setup.InstantiateWrapper()[VI.Model].AsString = Configurations.ImporterMessageConfig.InvokeGlobal(41982) + asString;
            }
        }

        /// <summary>
        /// The fields that CompareInvocation checks and DeleteInvocation reassigns, in the order
        /// they are visited. Set once by the static constructor.
        /// </summary>
        private static VI[] _ResolverValue;
    }
}
