/*
 * Computes a coil's dry heat-transfer and friction coefficients (colburnJ, frictionFactor) and its
 * wet-coil factors from lookup tables keyed by tube size, fin type and row count. RunToken classes
 * the tube by outside diameter, and ForgotToken maps the fin profile to a fin type. CalcCustom
 * uses both to pick table entries through WriteToken, ResolveToken or FlushToken. It raises each
 * coefficient pair to powers of collarReynolds, evaluates them with EventTestStatus.MoveInfo at
 * the fin density, and multiplies in corrections from AssetToken, DisableToken, SearchToken and
 * CollectToken. Two- and three-row coils can average two table entries. The static constructor
 * calls EventTestStatus.Connect before any instance exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelneRo.Listeners;
using SelneRo.Maps;
using SelneRo.Select.Values;
using SelneRo.Select;
using SelneRo.Select.General;
using SelneRo.Serialization;
using SelneRo.Select.ProductItems;
using SelneRo.States;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;

namespace CoilSelectorAssembly.Mocks
{
    [VisitorInvocation("PSWelvitiaCoilDesign")]
    public class ExpressionTest : DecoratorValue
    {   
        /// <summary>
        /// Used in place of the computed heatTransferWetFactor and pressureDropWetFactor whenever _CallbackTest is
        /// set.
        /// </summary>
        public double m_ServerTest;
        /// <summary>
        /// Paired with m_ServerTest: becomes pressureDropWetFactor whenever _CallbackTest is set.
        /// </summary>
        public double recordTest;
        
        /// <summary>
        /// When true, CalcCustom still computes colburnJ and frictionFactor from the tables but
        /// takes both wet factors from m_ServerTest and recordTest, skipping the steam values and
        /// the FlushToken table.
        /// </summary>
        public bool _CallbackTest;
        /// <summary>
        /// When true, CalcCustom hands the whole calculation to the base class, and none of the
        /// tables in this class are read.
        /// </summary>
        public bool m_TokenizerTest;

        public static bool helperTest;

        public ExpressionTest():base()
        {
            _CallbackTest = false;
            m_TokenizerTest = false;
        }

        /// <summary>
        /// After the base setup, adds Rifled and Turbulators to the token list of the TubeInterior
        /// entry; the cast throws InvalidCastException if that entry is not a ConfigOrderException.
        /// </summary>
        public override void CreateSharedValues(IValueList last)
        {
            base.CreateSharedValues(last);
            ((ConfigOrderException)last[VI.TubeInterior]).ReflectToken().Add( VI.Rifled);
            ((ConfigOrderException)last[VI.TubeInterior]).ReflectToken().Add( VI.Turbulators);
        }

        protected override void RequestHashBCoef()
        {            
            ReflectWatcher(0);
        }
        
        /// <summary>
        /// Fills colburnJ and frictionFactor from the tube and fin tables, then heatTransferWetFactor and
        /// pressureDropWetFactor from a second table or the overrides.
        /// </summary>
        protected override void CalcCustom()
        {
            if (m_TokenizerTest)
            {
                base.CalcCustom();
                return;
            }
            // index_Mod and rule_Mod go to MoveInfo in the slots that hold 8 and 12 in
            // AssetToken's call, each followed by its value. The eight doubles are four
            // multiplier-and-exponent pairs in collarReynolds: the first two pairs for heat
            // transfer, the last two for friction.
            int index_Mod, rule_Mod;
            double publisher_Mod, _ReaderMod, m_QueueMod, facadeMod, _ProcessMod, visitorMod, previousProcMod, helperMod;
            // Fin pitch turned into fins per inch; with finPitch at 2.0 this is 10 / 2 = 5
            // per centimetre, about 12.7 per inch.
            double previous_Mod = Measure.Convert(UM.FinsPerCentimeter, UM.FinsPerInch, 10.0 / finPitch);

            // Tubes classed as one inch use a table keyed by fin type alone; every other size is
            // looked up by row count, tube size and fin type.
            if (RunToken() == VI.OneInch)
            {                                         
                WriteToken(ForgotToken(), out index_Mod, 
                             out rule_Mod,
                            out publisher_Mod, out _ReaderMod,
                            out m_QueueMod, out facadeMod,
                           out _ProcessMod, out visitorMod, out previousProcMod,
                           out helperMod);                
            }
            else
            {                   
                // ResolveToken folds the row count: rows 2 on any tube other than 5/16 reads the
                // row-1 entry, and four or more rows read the row-3 entry.
                ResolveToken(rows, RunToken(), ForgotToken(),
                        out index_Mod, out rule_Mod, out publisher_Mod, out _ReaderMod, out m_QueueMod, out facadeMod,
                           out _ProcessMod, out visitorMod, out previousProcMod,
                           out helperMod);
            }
            
            // Each coefficient is scaled as a power of collarReynolds, a * collarReynolds^b, before being
            // interpolated against fin density.
            double accumY_Mod = publisher_Mod * Math.Pow(collarReynolds, _ReaderMod);
            double succCoef_Mod = m_QueueMod * Math.Pow(collarReynolds, facadeMod);
            // The two heat-transfer correlations, paired with index_Mod and rule_Mod, are
            // evaluated by MoveInfo at the fin density from SetToken. AssetToken and SearchToken
            // then scale the result, and both return 1.0 outside their narrow cases.
            colburnJ =EventTestStatus.MoveInfo( index_Mod, accumY_Mod, rule_Mod, succCoef_Mod, SetToken());
            colburnJ *= AssetToken(RunToken(), ForgotToken(),   previous_Mod);
            colburnJ *= SearchToken(RunToken(), ForgotToken(),rows);

            double reqY = _ProcessMod * Math.Pow(collarReynolds, visitorMod);
            double reqCoef = previousProcMod * Math.Pow(collarReynolds, helperMod);
            // Same scheme with the friction pairs; DisableToken supplies the multiplier.
            frictionFactor = EventTestStatus.MoveInfo( index_Mod, reqY, rule_Mod, reqCoef, SetToken());
            frictionFactor *= DisableToken(RunToken(), ForgotToken(), previous_Mod);

            double l=0.0, j=0.0;
                    
            
           
            int dest_Mod;

            // Looks up a second entry to average with the first. Trace on a 3/8 tube: rows 3 gives
            // dest_Mod 2, which ResolveToken turns into 1, so colburnJ is the mean of the row-3
            // and row-1 results. Rows 2 reads entry 1 first and then dest_Mod 3, so it averages
            // the same two entries. On 5/16 tubes, rows 3 averages entries 3 and 2.
            if (rows == 3 || 
                (rows == 2 && RunToken() != VI.FiveSixteenths && RunToken() != VI.OneInch))
            {
                dest_Mod = (5 - rows);
                ResolveToken(dest_Mod, RunToken(), ForgotToken(),
                    out index_Mod, out rule_Mod, out publisher_Mod, out _ReaderMod, out m_QueueMod, out facadeMod,
                    out _ProcessMod, out visitorMod, out previousProcMod,
                    out helperMod);
                accumY_Mod = publisher_Mod * Math.Pow(collarReynolds, _ReaderMod);
                succCoef_Mod = m_QueueMod * Math.Pow(collarReynolds, facadeMod);
                l = EventTestStatus.MoveInfo(index_Mod, accumY_Mod, rule_Mod, succCoef_Mod, SetToken());
                l *= AssetToken(RunToken(), ForgotToken(), previous_Mod);
                l *= SearchToken(RunToken(), ForgotToken(), rows);
                                
                colburnJ = (colburnJ + l) / 2.0;

                // On 5/16 tubes only colburnJ is averaged; frictionFactor keeps its single-entry
                // value.
                if (RunToken() != VI.FiveSixteenths)
                {
                    reqY = _ProcessMod * Math.Pow(collarReynolds, visitorMod);
                    reqCoef = previousProcMod * Math.Pow(collarReynolds, helperMod);
                    j = EventTestStatus.MoveInfo(index_Mod, reqY, rule_Mod, reqCoef, SetToken());
                    j *= DisableToken(RunToken(), ForgotToken(), previous_Mod);

                    frictionFactor = (frictionFactor + j) / 2.0;
                }
            }
            

            // Wet factors are chosen in priority order: the overrides first, then steam
            // applications, then the m_DescriptorAttr shortcut, then the FlushToken table.
            if (_CallbackTest)
            {
                heatTransferWetFactor = m_ServerTest;
                pressureDropWetFactor = recordTest;
            }
            else if (SelneRo.Select.Values.ValueId.InArray(Application , 
                     VI.StandardSteam,VI.SteamDistributing))
            {
                heatTransferWetFactor = EventTestStatus.WriteReg();
                pressureDropWetFactor = EventTestStatus.WriteReg();
            }
            else 
            {
                // Sets both factors to 1.0 and returns before the DirectExpansion 1.22 multiplier
                // below is reached.
                if (m_DescriptorAttr)
                {
                    heatTransferWetFactor = 1.0;
                    pressureDropWetFactor = 1.0;
                    // we are done
                    return;
                }

                // FlushToken maps a row count of 3 or more to entry 3 and everything else to entry
                // 1.
                FlushToken(rows, RunToken(), ForgotToken(), out index_Mod,
                    out rule_Mod, out publisher_Mod, out _ReaderMod, out m_QueueMod, out facadeMod,
                           out _ProcessMod, out visitorMod, out previousProcMod,
                           out helperMod);
                accumY_Mod = publisher_Mod * Math.Pow(collarReynolds, _ReaderMod);
                succCoef_Mod = m_QueueMod * Math.Pow(collarReynolds, facadeMod);
                heatTransferWetFactor = EventTestStatus.MoveInfo(index_Mod, accumY_Mod, rule_Mod, succCoef_Mod, SetToken());

                reqY = _ProcessMod * Math.Pow(collarReynolds, visitorMod);
                reqCoef = previousProcMod * Math.Pow(collarReynolds, helperMod);
                pressureDropWetFactor = EventTestStatus.MoveInfo(index_Mod, reqY, rule_Mod, reqCoef, SetToken());
                pressureDropWetFactor *= CollectToken(RunToken());

                // For 2- or 3-row coils on tubes other than 5/16, averages with entry 5 - rows.
                // Trace: rows 3 gives 2, which FlushToken turns into 1, so entries 3 and 1 are
                // averaged; rows 2 reads entry 1 and then entry 3. Both row counts therefore end
                // with the same wet factors.
                if (rows == 3 || rows == 2)
                {
                    if (RunToken() != VI.FiveSixteenths)
                    {
                        dest_Mod = (5 - rows);
                        FlushToken(dest_Mod, RunToken(), ForgotToken(), out index_Mod,
                            out rule_Mod, out publisher_Mod, out _ReaderMod, out m_QueueMod, out facadeMod,
                            out _ProcessMod, out visitorMod, out previousProcMod,
                            out helperMod);
                        accumY_Mod = publisher_Mod * Math.Pow(collarReynolds, _ReaderMod);
                        succCoef_Mod = m_QueueMod * Math.Pow(collarReynolds, facadeMod);

                        double dResult2 = EventTestStatus.MoveInfo(index_Mod, accumY_Mod, rule_Mod, succCoef_Mod, SetToken());
                        heatTransferWetFactor = (heatTransferWetFactor + dResult2) / 2.0;

                        reqY = _ProcessMod * Math.Pow(collarReynolds, visitorMod);
                        reqCoef = previousProcMod * Math.Pow(collarReynolds, helperMod);

                        dResult2 = EventTestStatus.MoveInfo(index_Mod, reqY, rule_Mod, reqCoef, SetToken());
                        // The second entry gets the same CollectToken multiplier before averaging,
                        // so the mean carries that multiplier unchanged.
                        dResult2 *= CollectToken(RunToken());
                        pressureDropWetFactor = (pressureDropWetFactor + dResult2) / 2.0;
                    }
                }

                // Applied after any averaging, so the 1.22 multiplies the final value.
                if (Application == VI.DirectExpansion)
                {
                    pressureDropWetFactor *= 1.22;
                }
            }
        }

        /// <summary>
        /// Accepts every identifier: map is always empty and the result is always true.
        /// </summary>
        public override bool CheckRule(VI ident, out String map)
        {
            map = "";
            return true;
        }

        /// <summary>
        /// Scans MapperID.ConcatException() for the first entry matching tube size, fin type and
        /// adjusted row count, and copies its fields to the ten outputs. With no match it throws a
        /// plain Exception built from two message texts and the tube and fin descriptions. A row
        /// count below 1 passes through unadjusted.
        /// </summary>
        private void ResolveToken(int version_i, VI col, VI control, 
                                out int selection, out int reference, out double token, out double param, out double v,
                                out double col_7, out double cfg_8, out double counter, out double attr_10, out double second)
        {
            // Trace: rows 2 on a 3/8 tube becomes 1; rows 2 on a 5/16 tube stays 2; rows 5 on any
            // tube becomes 3.
            if (col != VI.FiveSixteenths && version_i == 2)
            {
                version_i = 1;
            }
            else
            {
                if (version_i > 3)
                {
                    version_i = 3;
                }
            }

            for (int i = 0; i < SelneRo.Identifiers.MapperID.ConcatException().Length; i++)
            {
                if (SelneRo.Identifiers.MapperID.ConcatException()[i].m_ImporterValue == col && 
                    SelneRo.Identifiers.MapperID.ConcatException()[i].clientValue == control &&
                    SelneRo.Identifiers.MapperID.ConcatException()[i].ruleValue == version_i)
                {
                    selection = SelneRo.Identifiers.MapperID.ConcatException()[i].serviceValue;
                    reference = SelneRo.Identifiers.MapperID.ConcatException()[i]._SetterValue;
                    token = SelneRo.Identifiers.MapperID.ConcatException()[i]._BroadcasterValue;
                    param = SelneRo.Identifiers.MapperID.ConcatException()[i]._FactoryValue;
                    v = SelneRo.Identifiers.MapperID.ConcatException()[i].configValue;
                    col_7 = SelneRo.Identifiers.MapperID.ConcatException()[i].stateValue;
                    cfg_8 = SelneRo.Identifiers.MapperID.ConcatException()[i]._DescriptorValue;
                    counter = SelneRo.Identifiers.MapperID.ConcatException()[i]._ComparatorValue;
                    attr_10 = SelneRo.Identifiers.MapperID.ConcatException()[i].methodValue;
                    second = SelneRo.Identifiers.MapperID.ConcatException()[i].errorValue;
                    return;
                }
            }

            throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(107960) + ValueId.GetDescription(col) + 
                                CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(3792) + ValueId.GetDescription(control));
        }

        /// <summary>
        /// Same first-match scan over SystemRepository.RevertDatabase(), keyed by tube size, fin
        /// type and a row count folded to 1 or 3. A failed match throws with the same message parts
        /// as ResolveToken.
        /// </summary>
        private void FlushToken(int positiontask, VI vis, VI consumer, out int ident, out int col,
                                 out double v, out double selection, out double pred, out double v_7,
                                out double asset, out double ivk, out double spec, out double init)
        {
                // Trace: 3 or more becomes 3, while 2, 1, 0 or a negative count all become 1, so
                // only entries 1 and 3 are ever requested.
                positiontask = positiontask >= 3 ? 3 : (1);

            for (int i = 0; i < CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase().Length; i++)
            {
                if (CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].authenticationRepository == vis &&
                    CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i]._TemplateRepository == consumer &&
                    CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i]._ExporterRepository == positiontask)
                {
                    ident = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].customerRepository;
                    col = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].expressionRepository;
                    v = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].serverRepository;
                    selection = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i]._RecordRepository;
                    pred = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].m_CallbackRepository;
                    v_7 = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i]._TokenizerRepository;
                    asset = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].helperRepository;
                    ivk = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].interceptorRepository;
                    spec = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].m_SchemaRepository;
                    init = CoilSelectorAssembly.Consumers.SystemRepository.RevertDatabase()[i].algoRepository;

                    return;
                }
            }

            throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(107960) + ValueId.GetDescription(vis) + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(3792) + ValueId.GetDescription(consumer));
        }

        /// <summary>
        /// Classes the tube by its outside diameter, converted from millimetres to inches. Trace:
        /// 7.94 mm is 0.3125 in, under 0.316, so FiveSixteenths. 9.52 mm is 0.375 in, under 0.45,
        /// so ThreeEighths. 12.7 mm is 0.5 in, so OneHalf. 15.88 mm is 0.625 in, so FiveEighths.
        /// Anything from 0.75 in up is OneInch.
        /// </summary>
        protected VI RunToken()
        {
            double cval = Measure.Convert(UM.MilliMeters, UM.Inches, tubeOutsideDiameter);

            if (cval < (0.25 + 0.066))
            {
                return VI.FiveSixteenths;
            }
            else if (cval < (0.375 + 0.0750))
            {
                return VI.ThreeEighths;
            }
            else if (cval < 0.55)
            {
                return VI.OneHalf;
            }
            else if (cval < 0.75)
            {
                return VI.FiveEighths;
            }
            else
            {
                return VI.OneInch;
            }
        }

        /// <summary>
        /// A colburnJ multiplier for HotWater and HotWaterBooster applications only. 5/8 tubes with
        /// sine-wave fins get MoveInfo over the points (8, 0.78) and (12, 0.885) at the fin density
        /// temp. 1/2 tubes with corrugated fins get a flat 0.895, and everything else gets 1.0.
        /// </summary>
        private double AssetToken(VI ident, VI caller, double temp)
        {
            if ((Application == VI.HotWater || Application == VI.HotWaterBooster) &&
                ident == VI.FiveEighths && caller == VI.SineWave)
            {
                return EventTestStatus.MoveInfo(8.0, 0.78, 12.0, 0.885, temp);
            }

            if ((Application == VI.HotWater || Application == VI.HotWaterBooster) && 
                ident == VI.OneHalf && caller == VI.Corrugated)
            {
                return 0.895;
            }

            return 1.0;
        }

        /// <summary>
        /// Same conversion as previous_Mod in CalcCustom: 10 / finPitch fins per centimetre,
        /// expressed per inch.
        /// </summary>
        protected double SetToken()
        {
            // A finPitch of 0 gives positive infinity here rather than an exception, because the
            // division is in double arithmetic.
            double fpi = 10.0 / finPitch;
            return Measure.Convert(UM.FinsPerCentimeter,UM.FinsPerInch, fpi);
        }

        /// <summary>
        /// Maps the FinProfile value to the fin types the tables use: Slit to Lanced, SmoothWavyA
        /// to Corrugated, SmoothWavyB to SineWave, and Flat unchanged. Any other profile throws.
        /// The profile is read again on every call.
        /// </summary>
        protected VI ForgotToken()
        {
            switch ((VI)InstantiateWrapper()[VI.FinProfile].AsId)
            {
                case VI.Flat: return VI.Flat;
                case VI.Slit: return VI.Lanced;
                case VI.SmoothWavyA: return VI.Corrugated;
                case VI.SmoothWavyB: return VI.SineWave;
                default: throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(108032) + ValueId.GetDescription(InstantiateWrapper()[VI.FinProfile].AsId));
            }
        }

        /// <summary>
        /// A frictionFactor multiplier built like AssetToken's, with points (8, 0.883) and (12,
        /// 0.960) for hot-water 5/8 sine-wave coils. The 3/8 sine-wave boost below applies in every
        /// application and multiplies onto whichever base value was chosen.
        /// </summary>
        private double DisableToken(VI ident, VI cfg, double temp)
        {
            double fin_mult;
            
            if ((Application == VI.HotWater || Application == VI.HotWaterBooster) && 
                ident == VI.FiveEighths && cfg == VI.SineWave)
            {
                fin_mult = EventTestStatus.MoveInfo(8.0, 0.883, 12.0, 0.960, temp);
            }
            else if ((Application == VI.HotWater || Application == VI.HotWaterBooster) &&
                     ident == VI.OneHalf && cfg == VI.Corrugated)
            {
                fin_mult = 0.895;
            }
            else
            {
                fin_mult = 1.0;
            }

            if (ident == VI.ThreeEighths && cfg == VI.SineWave)
            {
                // 3/8 sine-wave fins with finPitch below 1.8 get 10 percent more.
                if (finPitch < 1.8)
                {
                    fin_mult *= 1.10;
                }
            }

            return fin_mult;
        }

        /// <summary>
        /// A pressure-drop wet-factor multiplier: 1.0 for flat and lanced fins. For corrugated or
        /// sine-wave fins it depends on tube size, and any size other than 5/8, 1/2 or 3/8, such as
        /// 5/16 or one inch, throws. The asset argument gives the tube size, while the fin type is
        /// read again through ForgotToken.
        /// </summary>
        private double CollectToken(VI asset)
        {
            VI cfg = ForgotToken();
            double sine_mult;

            if (!SelneRo.Select.Values.ValueId.InArray(cfg, VI.Corrugated, VI.SineWave))
            {
                return 1.0;
            }

            switch (asset)
            {
                case VI.FiveEighths:
                    {
                        sine_mult = 1.0;
                        break;
                    }
                case VI.OneHalf:
                    {
                        sine_mult = 0.996468305587769;
                        break;
                    }
                case VI.ThreeEighths:
                    {
                        sine_mult = 1.0;
                        break;
                    }
                default:
                    {
                        throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(108086));
                    }
            }

            if (asset == VI.ThreeEighths && ForgotToken() == VI.SineWave)
            {
                // 3/8 sine-wave fins with finPitch below 1.5 get a 1.45 multiplier.
                if (finPitch < 1.5)
                {
                    sine_mult *= 1.45;
                }
            }

            return sine_mult;
        }

        /// <summary>
        /// Lookup for one-inch tubes: takes the first entry of CollectionTokenConfig.DestroyOrder()
        /// whose fin type matches config and fills the same ten outputs as ResolveToken. With no
        /// match it throws with the fin description.
        /// </summary>
        private void WriteToken(VI config, out int visitor, out int rule,
                                out double instance, out double x, out double instance_4, out double param,
                                out double instance_6, out double t, out double init, out double attr)
        {
            for (int i = 0; i < CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder().Length; i++)
            {
                if (CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i]._MessageException == config)
                {
                    visitor = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i]._UtilsException;
                    rule = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].m_ParserException;
                    instance = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].m_StatusException;
                    x = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].iteratorException;
                    instance_4 = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].codeException;
                    param = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].publisherException;
                    instance_6 = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i]._ReaderException;
                    t = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].m_QueueException;
                    init = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i].facadeException;
                    attr = CoilSelectorAssembly.Configurations.CollectionTokenConfig.DestroyOrder()[i]._ProcessException;
                    return;
                }
            }

            throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(108214) + ValueId.GetDescription(config));
        }

        private double SearchToken(VI def, VI visitor, int previousproc)
        {
            double proc = 1;
            // rows is read directly here; the previousproc argument is not used.
            if (def == VI.OneHalf && visitor == VI.Corrugated && rows > 4)
            {
                // Applies in every application: 1.0 for four rows or fewer, otherwise MoveInfo
                // over (4, 1.0) and (16, 0.769) at the row count.
                proc = EventTestStatus.MoveInfo(4, 1.0, 16, 0.769, rows);
            }
            return proc;
        }

        /// <summary>
        /// Starts from the base visible set, hides UserCalculation and shows TubeInterior, whose
        /// choices CreateSharedValues extends.
        /// </summary>
        public override HelperTokenConfig GetVisibleIds(VisibilityContext last)
        {
            HelperTokenConfig ret = base.GetVisibleIds(last);
            ret.Remove(VI.UserCalculation);
            ret.Add(VI.TubeInterior);
            return ret;
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so
        /// EventTestStatus.Connect comes before every calculation in this class.
        /// </summary>
        static ExpressionTest()
        {
            EventTestStatus.Connect();
        }
    }
}
