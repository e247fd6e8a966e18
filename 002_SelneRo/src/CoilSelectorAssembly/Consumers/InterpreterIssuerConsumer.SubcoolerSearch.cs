/*
 * Selects the circuit count and subcooler layout for a coil by trial evaluation: each candidate is
 * written into the settings object returned by InstantiateWrapper(), evaluated, and its capacity
 * and subcooling figures are read back from the same object. GetValue drives the process. It steps
 * ViewValue through circuit counts, then runs ListValue, PostValue or FillValue depending on two
 * wrapper flags, and finishes with PatchValue, CreateValue and AddValue. PostValue and FillValue
 * build their candidate lists with SetupValue, which scans circuit counts downward and keeps the
 * best class per count. Every search passes a score (by ref) and a ClientOrderException selection
 * along, saves both first, and restores them when no candidate scores higher. Because evaluations
 * read the shared wrapper, the subcooler passes and tubes-in-face values must be written before
 * ReflectFilter, CheckFilter, ValidateFilter or IncludeValue are called.
 */
using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Linq.Expressions;
using System.Linq;

using SelneRo.Dispatcher;
using SelneRo.Maps;
using SelneRo.Select.Values;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Identifiers;
using SelneRo.Listeners;

using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Consumers
{
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem
    {
        #region subcooler selection auto
        /// <summary>
        /// Evaluates up to 19 distinct candidate values from StopAttr, centred on the one
        /// ViewException picks for mapRow.m_ItemMapping. Each candidate that passes ValidateFilter
        /// is run through ViewValue. The candidate that last raised tmpQ is left in
        /// mapRow.m_AccountMapping, and ok receives its SubcoolingOut (or 0 when no circuit count
        /// is set). ok stays -1 when nothing improved.
        /// </summary>
        private void StartValue(
            double perMap, List<int> resultPosition, VI fLogLog, double fLogContinue,double propRow, VI poolId,
            VI tabPool, bool OfElement, int vTextPlot_charPos, double cntxDoubleFlag, bool setReals, int var_best_pos,
            GetterMapping returnMapping, ref PublisherMapping pool, ref double tmpQ, ref ClientOrderException mapRow,
            ref int mapRow_lev, out double ok)
        {
            int n, nhalf;

            bool list_isonly = false;
            // n = 19 gives nhalf = -9 and ln1 = -9 + 19 - 1 = 9, so the window runs from nine
            // positions below the centre to nine above it.
            n = 19;
            nhalf = -(n / 2);

            ok = -1;
            int ln1;
            ln1 = nhalf + n - 1;

            // The finally block writes this back into m_AccountMapping, so the field ends as the
            // best improving candidate, or as the incoming m_ItemMapping when none improved or an
            // exception escaped.
            int row_save_min = mapRow.m_ItemMapping;
            try
            {
                List<CreatorMapping> listSC = this.StopAttr(mapRow.m_ComposerMapping, mapRow.propertyMapping, true);
                List<int> varlist = new List<int>();
                // Duplicate _ObjectMapping values are collapsed so each candidate value is
                // evaluated once.
                foreach (CreatorMapping r in listSC)
                {
                    int v_SC_Num = r._ObjectMapping;
                    if (list_isonly)
                    {
                        int index_in_list = resultPosition.IndexOf(v_SC_Num);
                        if (index_in_list >= 0)
                            continue;
                    }
                    if (varlist.IndexOf(v_SC_Num) < 0)
                        varlist.Add(v_SC_Num);
                }
                varlist.Sort();
                while (varlist.Count < n) varlist.Add(0);
                // Bounds for the window centre: with 25 entries the centre is limited to 9..15, so
                // c-9..c+9 stays within 0..24. With exactly 19 entries both bounds are 9 and the
                // whole list is scanned.
                int c_pos_min = -nhalf;
                int c_pos_max = varlist.Count - ln1 - 1;
                int c___variableId = SerializerWrapperMap.ViewException(mapRow.m_ItemMapping, CompareOp.Le, varlist);
                // A negative index from ViewException falls back to the last entry before the
                // centre is clamped below.
                if (c___variableId < 0)
                    c___variableId = varlist.Count - 1;
                int var_best_pos_try = c___variableId + 1;
                if (var_best_pos_try >= varlist.Count) var_best_pos_try--;
                int i_try_max = varlist[var_best_pos_try] / 2;
                if (i_try_max < 1) i_try_max = 1;
                bool[] istried = new bool[varlist.Count];
                double cntxVisitorId = 0.1;
                if (c___variableId < c_pos_min) c___variableId = c_pos_min;
                else if (c___variableId > c_pos_max) c___variableId = c_pos_max;
                int best_pos = -1;
                int ncalc = 0;
                for (int c_pos = c___variableId + nhalf; c_pos <= c___variableId + ln1; c_pos++)
                {
                    // Zero entries are padding and are skipped; ncalc counts every skipped or
                    // rejected position.
                    if (!istried[c_pos] && varlist[c_pos] > 0)
                    {
                        int c___SC_whattodo = 0;

                        // Only when a circuit count is set are the passes and tubes-in-face
                        // written around ReflectFilter. CheckFilter's result then goes to
                        // ValidateFilter; otherwise ValidateFilter receives 0.
                        if (mapRow.m_ComposerMapping > 0)
                        {
                            this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerNumberOfPasses].AsInt = mapRow.propertyMapping;

                            this.ReflectFilter(this.InstantiateWrapper(), vTextPlot_charPos, mapRow.m_ComposerMapping, false);

                            this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerTubesInFace].AsInt = mapRow.m_ComposerMapping;
                            c___SC_whattodo = this.CheckFilter();
                        }

                        PrinterID.ListenerTaskMock mock;
                        this.ValidateFilter(this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId, var_best_pos, vTextPlot_charPos, c___SC_whattodo, varlist[c_pos], 0, setReals, this.InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId == SelneRo.Select.Values.VI.OppositeEnd, out mock);
                        // The candidate is evaluated only when the filter value reported by
                        // ValidateFilter does not exceed mapRow.m_StrategyMapping.
                        if (mock._ObjectFilter <= mapRow.m_StrategyMapping)
                        {
                            // The candidate must be in m_AccountMapping before ViewValue runs,
                            // since the evaluation reads it from mapRow; mapRow_lev counts
                            // evaluations for the caller.
                            mapRow.m_AccountMapping = varlist[c_pos];
                            mapRow_lev++;

                            bool issuccess;
                            int at_NumOfCoils = -1;
                            double atMinWeight = -1;

                            // ViewValue may raise tmpQ through its ref parameter, so this snapshot
                            // is what detects an improvement by this candidate.
                            double tmpQ_old = tmpQ;

                            bool pool3_savemixedprop = false;
                            this.ViewValue(true, perMap, fLogLog, fLogContinue, propRow, poolId,
                                            tabPool, OfElement, vTextPlot_charPos, cntxDoubleFlag, setReals,
                                            var_best_pos, WorkflowStepKind.Mixed, 0, returnMapping, ref pool, ref tmpQ, ref mapRow,
                                            ref at_NumOfCoils, ref atMinWeight, out issuccess);
                            double tmpQ_3 = this.InstantiateWrapper()[SelneRo.Select.Values.VI.SensibleCapacity].AsDouble + (pool3_savemixedprop ? this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerCapacity].AsDouble : 0);
                            double tmpQ_c = this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolingOut].AsDouble;
                            // When returnMapping.TestAttr() holds, both figures drop to 0.002,
                            // which the test at the end of the block treats as no real capacity.
                            if (returnMapping.TestAttr())
                            {
                                tmpQ_3 = 0.002;
                                tmpQ_c = 0.002;
                                if (returnMapping.ComputeAttr())
                                {
                                    if (list_isonly)
                                    {
                                        istried[c_pos] = true;
                                        if (best_pos >= 0)
                                        {
                                            for (int c_posx = c_pos + 1; c_posx < istried.Length; c_posx++)
                                                istried[c_pos] = true;
                                        }
                                    }
                                }
                            }
                            // Improvement is measured on the shared tmpQ, not on tmpQ_3, so a
                            // candidate counts as best only if ViewValue itself raised the running
                            // score.
                            if (tmpQ > tmpQ_old)
                            {
                                ok = (mapRow.m_ComposerMapping > 0) ? tmpQ_c : 0;
                                best_pos = c_pos;
                                row_save_min = varlist[c_pos];
                            }
                            if (tmpQ_3 > 0.002)
                                cntxVisitorId = tmpQ_3;
                        }
                        else
                        {
                            ncalc++;
                        }
                    }
                    else
                    {
                        ncalc++;
                    }
                }
            }
            finally
            {
                // Runs even when an evaluation throws, so the trial value in m_AccountMapping
                // never survives the call.
                mapRow.m_AccountMapping = row_save_min;
            }
        }
        /// <summary>
        /// Prunes a candidate list after refinement. On the chosen circuit count
        /// (pid.m_ComposerMapping) only the chosen class survives; on the count one below, only
        /// classes selId and cntxVisitorPos survive. Other counts are untouched.
        /// </summary>
        private void DeleteValue(List<CreatorMapping> ptrString, ClientOrderException pid, int selId, int cntxVisitorPos)
        {
            int iLowCircuit = pid.m_ComposerMapping;
            int iLowMix = pid.propertyMapping;
            // Walking backwards keeps RemoveAt from shifting unvisited entries, and stopping at
            // index 1 preserves the circuit-0 sentinel at the front.
            for (int x = ptrString.Count - 1; x >= 1; x--)
            {
                int iCircuit = ptrString[x].m_GlobalMapping;
                int iClass = ptrString[x]._SerializerMapping;
                if (iCircuit == iLowCircuit)
                {
                    if (iClass != iLowMix)
                    {
                        ptrString.RemoveAt(x);
                    }
                }
                else if (iCircuit == (iLowCircuit - 1))
                {
                    if (iClass != selId && iClass != cntxVisitorPos)
                    {
                        ptrString.RemoveAt(x);
                    }
                }
            }
        }
        /// <summary>
        /// Full subcooler search. It builds every candidate with SetupValue, narrows them to the
        /// winning circuit count and the one below, and re-evaluates each through ListValue. The
        /// selection and score are kept only if they beat both the incoming values and the first
        /// SetupValue result.
        /// </summary>
        private void FillValue(
            List<int> listCircuits, double cust, VI tr_pid, double cl1_instance, double var6_process, VI found_1, VI registry2, bool notsubcooler5, 
            int appmenu, double task3_fVref2, bool timerforce, int scriptlist, GetterMapping noteice, ref PublisherMapping task1, ref double cntxVisitorFlag,
            ref ClientOrderException var4_process, ref int col1_attr_pos)
        {
            // With n = 2, the refinement loop below runs SetupValue once (nn = 2) and DeleteValue
            // is applied afterwards.
            int n = 2;

            // Subcooling target that each refined candidate's tmpQ must reach to be kept.
            double cust_db = this.InstantiateWrapper()[SelneRo.Select.Values.VI.Subcooling].AsDouble;

            List<CreatorMapping> list_all = new List<CreatorMapping>();
            list_all.Add(new CreatorMapping(0, 0, 0, -1, -1));
            list_all.Add(new CreatorMapping(0, 0, 0, -1, -1));

            ClientOrderException select_circuit = var4_process;
            double cntxVisitorFlag_old = cntxVisitorFlag;

            List<CreatorMapping> list_possible = new List<CreatorMapping>();
            int i_min, i_id;
            // An empty list_possible puts SetupValue into incremental mode: it fills the list,
            // stores its best in var4_process/cntxVisitorFlag, and returns in i_id the class to
            // keep on the count below.
            this.SetupValue(
                listCircuits, cust, tr_pid, cl1_instance, var6_process, found_1, registry2,
                notsubcooler5, appmenu, task3_fVref2, timerforce, scriptlist, list_possible,
                noteice, ref task1, ref cntxVisitorFlag, ref var4_process, ref col1_attr_pos, 
                out i_min, out i_id);
            ClientOrderException mix = var4_process;
            double s_mix_hth = cntxVisitorFlag;

            if ((var4_process.m_ComposerMapping == 0) && (n == 1))
                var4_process.m_ComposerMapping = i_min;

            // Narrowing applies only when the first pass found a circuit count; otherwise a single
            // ListValue run in the else branch decides.
            if (var4_process.m_ComposerMapping > 0)
            {
                int icirc = var4_process.m_ComposerMapping;
                for (int x = list_possible.Count - 1; x >= 0; x--)
                {
                    int iCircuit = list_possible[x].m_GlobalMapping;
                    // Keeps counts icirc and icirc-1 plus circuit-0 sentinels; e.g. with icirc = 5
                    // only counts 4, 5 and 0 remain.
                    if ((iCircuit > icirc) || (iCircuit < (icirc - 1)))
                    {
                        if (iCircuit != 0)
                            list_possible.RemoveAt(x);
                    }
                }
                if ((list_possible.Count == 0) || (list_possible[0].m_GlobalMapping != 0))
                    list_possible.Insert(0, new CreatorMapping(0, 0, 0, -1, -1));

                int i_min_ = -1;
                // Re-running SetupValue on the non-empty list rewrites each entry's result in
                // place rather than rebuilding it, and yields a second class to keep on the lower
                // count.
                for (int nn = 2; nn <= n; nn++)
                    this.SetupValue(
                        listCircuits, cust, tr_pid, cl1_instance, var6_process, found_1, registry2,
                        notsubcooler5, appmenu, task3_fVref2, timerforce, scriptlist,
                        list_possible, noteice, ref task1, ref cntxVisitorFlag, ref var4_process,
                        ref col1_attr_pos, out i_min, out i_min_);
                if (n > 1)
                    DeleteValue(list_possible, var4_process, i_id, i_min_);

                // Moving the sentinel from the front to the back makes the last loop entry the
                // final pass, which runs ListValue with a zero target.
                if (list_possible.Count > 0)
                {
                    list_possible.RemoveAt(0);
                    list_possible.Add(new CreatorMapping(0, 0, 0, -1, -1));
                }
                // The search restarts from the incoming selection, so each candidate must beat the
                // original score rather than the first pass.
                cntxVisitorFlag = cntxVisitorFlag_old;
                var4_process = select_circuit;

                double tmpQ;
                // state rises 3 to 4 to 5 as the loop moves from counts below icirc, to icirc
                // itself, to the final sentinel. For [4, 5, 5, sentinel] with icirc = 5 the states
                // are 3, 4, 4, 5.
                int state = 3;
                for (int x = 0; x < list_possible.Count; x++)
                {
                    int state_new;
                    if (x == list_possible.Count - 1)
                        state_new = 5;
                    else if (list_possible[x].m_GlobalMapping > icirc)
                        break;
                    else if (list_possible[x].m_GlobalMapping == icirc)
                        state_new = 4;
                    else
                        state_new = 3;

                    // On entering a new state the loop stops once a score above the original
                    // exists, or before the final pass when the first SetupValue result already
                    // beat it.
                    if (state < state_new)
                        if (cntxVisitorFlag > cntxVisitorFlag_old || (state_new == 5 && s_mix_hth > cntxVisitorFlag_old))
                            break;

                    // Per-candidate snapshot used to undo this candidate if it does not help.
                    double s_mix_uth = cntxVisitorFlag;
                    ClientOrderException select_circuit_uth = var4_process;

                    var4_process.m_ComposerMapping = list_possible[x].m_GlobalMapping;
                    var4_process.propertyMapping = list_possible[x]._SerializerMapping;

                    if (state_new != 5)
                    {
                        if (n == 1)
                        {
                            list_all[1] = list_possible[x];
                            this.StartValue(
                              cust_db, (n == 1) ? null : listCircuits, tr_pid, cl1_instance, var6_process, found_1, registry2,
                              notsubcooler5, appmenu, task3_fVref2, timerforce, scriptlist, noteice, ref task1,
                              ref cntxVisitorFlag, ref var4_process, ref col1_attr_pos, out tmpQ);
                        }
                    }

                    // The final sentinel pass runs ListValue with a zero target, and its tmpQ is
                    // then treated as meeting the target.
                    bool isonly = (state_new == 5);
                    this.ListValue(
                        (n == 1), isonly ? 0 : cust_db, (n == 1) ? null : listCircuits, cust, tr_pid, cl1_instance, var6_process, found_1, registry2, notsubcooler5,
                    appmenu, task3_fVref2, timerforce, scriptlist, noteice, ref task1, ref cntxVisitorFlag, ref var4_process, ref col1_attr_pos, out tmpQ);

                    if (isonly)
                        tmpQ = cust_db;

                    // A candidate is undone unless it raised the score and its tmpQ reached the
                    // subcooling target.
                    if ((cntxVisitorFlag <= s_mix_uth) || (tmpQ < cust_db))
                    {
                        cntxVisitorFlag = s_mix_uth;
                        var4_process = select_circuit_uth;
                    }

                    // A candidate that beats the first-pass score below icirc-1 lowers icirc,
                    // which moves later entries into higher states sooner.
                    if (cntxVisitorFlag > s_mix_hth)
                    {
                        if (list_possible[x].m_GlobalMapping < (icirc - 1))
                            icirc = list_possible[x].m_GlobalMapping + 1;
                    }
                    state = state_new;
                }
                // The first SetupValue result wins whenever it still scores higher than everything
                // tried in the loop.
                if (s_mix_hth > cntxVisitorFlag)
                {
                    var4_process = mix;
                    cntxVisitorFlag = s_mix_hth;
                }
            }
            else
            {
                // No circuit count was found, so only the zero-target ListValue is tried, and it
                // is undone unless it raises the score.
                double s_mix_uth = cntxVisitorFlag;
                ClientOrderException select_circuit_uth = var4_process;

                double tmpQ;
                this.ListValue(
                    (n == 1), 0, (n == 1) ? null : listCircuits, cust, tr_pid, cl1_instance, var6_process, found_1, registry2, notsubcooler5,
                    appmenu, task3_fVref2, timerforce, scriptlist, noteice, ref task1, ref cntxVisitorFlag, ref var4_process, ref col1_attr_pos, out tmpQ);

                if (cntxVisitorFlag <= s_mix_uth)
                {
                    cntxVisitorFlag = s_mix_uth;
                    var4_process = select_circuit_uth;
                }
            }
            if (var4_process.propertyMapping == 0 && n == 1)
            {
                var4_process.m_ComposerMapping = 0;
            }
        }
        /// <summary>
        /// Lighter subcooler search. It builds candidates with SetupValue, keeps only the chosen
        /// circuit count, the one below it and sentinels, and refines them with two more SetupValue
        /// passes. The incoming selection is restored when its score stays higher.
        /// </summary>
        private void PostValue(
            List<int> listCircuits, double pos, VI rtp_id, double cl1_instance, double var6_process, VI found_1, VI registry2, bool notsubcooler5, 
            int appmenu, double task3_fVref2, bool timerforce, int scriptlist, GetterMapping noteice, ref PublisherMapping task1, ref double cntxVisitorFlag,
            ref ClientOrderException var4_process, ref int col_attr_pos)
        {
            ClientOrderException select_circuit = var4_process;
            double s_mix = cntxVisitorFlag;

            List<CreatorMapping> list_possible = new List<CreatorMapping>();
            int i_min, i_id;
            this.SetupValue(
                listCircuits, pos, rtp_id, cl1_instance, var6_process, found_1, registry2,
                notsubcooler5, appmenu, task3_fVref2, timerforce, scriptlist, list_possible,
                noteice, ref task1, ref cntxVisitorFlag, ref var4_process, ref col_attr_pos, 
                out i_min, out i_id);
            if (var4_process.m_ComposerMapping > 0)
            {
                for (int x = list_possible.Count - 1; x >= 0; x--)
                {
                    int iCircuit = list_possible[x].m_GlobalMapping;
                    // A count of 0 marks a sentinel and is kept so SetupValue does not need to
                    // insert another at the front.
                    if (iCircuit != var4_process.m_ComposerMapping && iCircuit != (var4_process.m_ComposerMapping - 1) && iCircuit != 0)
                        list_possible.RemoveAt(x);
                }
                // Two passes (nn = 2 and 3) over the non-empty list, each updating results in
                // place and possibly the selection.
                for (int nn = 2; nn <= 3; nn++)
                    this.SetupValue(
                        listCircuits, pos, rtp_id, cl1_instance, var6_process, found_1, registry2,
                        notsubcooler5, appmenu, task3_fVref2, timerforce, scriptlist, list_possible,
                        noteice, ref task1, ref cntxVisitorFlag, ref var4_process, ref col_attr_pos,
                        out i_min, out i_id);
            }
            if (s_mix > cntxVisitorFlag)
            {
                cntxVisitorFlag = s_mix;
                var4_process = select_circuit;
            }
        }
        /// <summary>
        /// Tries up to seven circuit values, nearest first to the saved m_ItemMapping. Each gets a
        /// full downward SetupValue search, and the improving result with the fewest circuits
        /// (m_ComposerMapping) is kept; otherwise the saved state is restored.
        /// </summary>
        private void ConnectValue(
            List<int> listCircuits, double cust, VI program_preload, double valuesbeg, double poly, VI tag, VI ptp, bool setValue,
            int o_zonedDateTime, double adrHit, bool setConditions, int scriptlist_v1, GetterMapping todoif,
            ref PublisherMapping task1, ref double counter, ref ClientOrderException var4_process, ref int col1_attr_pos)
        {
            int ntry = 7;
            ClientOrderException var4_process_save = var4_process;
            double counter_save = counter;
            ClientOrderException var4_process_best = var4_process;
            double counter_best = counter;
            int var_row_cot = -1;

            List<CreatorMapping> circuitsAll = this.MapAttr(true, false);
            List<int> circuits = new List<int>();
            // Distinct _ObjectMapping values sorted ascending; with fewer than seven, all of them
            // are tried.
            foreach (CreatorMapping t in circuitsAll)
            {
                int i = t._ObjectMapping;
                if (circuits.IndexOf(i) < 0)
                    circuits.Add(i);
            }
            circuits.Sort();
            if (circuits.Count < ntry)
                ntry = circuits.Count;

            for (int j = 0; j < ntry; j++)
            {
                int v_cot_diff = int.MaxValue;
                int v_cot_min = -1;
                // Nearest remaining value by absolute distance; the strict comparison keeps the
                // lower value on ties. With [4, 6, 8, 10] and 7 saved, the order is 6, 8, 4, 10.
                for (int k = 0; k < circuits.Count; k++)
                {
                    int v_cot_circ = Math.Abs(circuits[k] - var4_process_save.m_ItemMapping);
                    if (v_cot_circ < v_cot_diff)
                    {
                        v_cot_min = k;
                        v_cot_diff = v_cot_circ;
                    }
                }
                int v_cot = circuits[v_cot_min];
                circuits.RemoveAt(v_cot_min);

                // Each trial starts from the saved state so results do not compound across trials.
                var4_process = var4_process_save;
                counter = counter_save;

                var4_process.m_ItemMapping = v_cot;

                int i_stop, thr_index;
                // The negated count switches SetupValue into its exhaustive mode, and the null
                // list means no candidate list is recorded.
                this.SetupValue(null, cust, program_preload, valuesbeg, poly, tag, ptp,
                                setValue, -o_zonedDateTime, adrHit, setConditions, scriptlist_v1, null,
                                todoif, ref task1, ref counter, ref var4_process, ref col1_attr_pos,
                                out i_stop, out thr_index);

                if (counter > counter_save)
                {
                    // Among trials that beat the saved score, fewer circuits wins; a best with 0
                    // circuits is replaced by any improving trial.
                    if (var4_process.m_ComposerMapping < var4_process_best.m_ComposerMapping || var4_process_best.m_ComposerMapping == 0)
                    {
                        counter_best = counter;
                        var_row_cot = v_cot;
                        var4_process_best = var4_process;
                    }
                }
            }
            // var_row_cot stays -1 unless some trial improved, so this also guards against
            // restoring an untouched best.
            if (var_row_cot > 0)
            {
                var4_process = var4_process_best;
                counter = counter_best;
                return;
            }
            var4_process = var4_process_save;
            counter = counter_save;
        }
        /// <summary>
        /// Scans circuit counts from an estimate down to 1. For each count it evaluates every class
        /// listed for that count with IncludeValue and ViewValue, keeping the highest score whose
        /// SubcoolingOut exceeds the Subcooling value. The best qualifying count replaces
        /// var4_process and counter when it beats the running score. list_all, when given, receives
        /// each evaluation's row number.
        /// </summary>
        private void SetupValue(
          List<int> listCircuits, double cust, VI program_preload, double valuesbeg, double poly, VI tag, VI ptp, bool setValue, 
          int o_zonedDateTime, double adrHit, bool setConditions, int scriptlist_v1, List<CreatorMapping> list_all, GetterMapping todoif,
          ref PublisherMapping task1, ref double counter, ref ClientOrderException var4_process, ref int col1_attr_pos,
          out int i_stop, out int thr_index)
        {
            // Defaults: no extra circuits added to the estimate, todev_max 3 passed to
            // IncludeValue, and the scan stops on the second consecutive count that falls short
            // (ndim = 1).
            int todev_min = 0, todev_max = 3, ndim = 1;
            bool onlyBest = false;

            // A negative count selects exhaustive mode: five extra circuits on the start estimate,
            // todev_max 0, and effectively no early stop (ndim = 99).
            if (o_zonedDateTime < 0)
            {
                o_zonedDateTime = -o_zonedDateTime;
                todev_max = 0;
                todev_min = 5;
                ndim = 99;
            }

            thr_index = -1;

            // An empty, non-null list means the caller wants it built. In that case each count
            // stops at its first qualifying class, and a result is accepted whenever the current
            // best has no circuit count.
            bool incompletelist = (list_all != null && list_all.Count == 0);
            double cntxVisitorFlag_old = counter;

            double minSCCostLimit = this.InstantiateWrapper()[SelneRo.Select.Values.VI.Subcooling].AsDouble;

            int n = 0;
            List<CreatorMapping> listAll;
            bool incremental = true;
            // A filled list is reused and rewritten in place. A circuit-0 sentinel is ensured at
            // index 0, which also keeps real entries off index 0 in the start table below.
            if (list_all != null && list_all.Count > 0)
            {
                listAll = list_all;
                if (list_all[0].m_GlobalMapping != 0)
                    listAll.Insert(0, new CreatorMapping(0, 0, 0, -1, -1));
                incremental = false;
            }
            else
                listAll = this.SelectAttr();

            // Start table indexed by circuit count: the first listAll index of each count, with
            // the last slot holding listAll.Count. Every m_GlobalMapping must lie in
            // 0..scriptlist_v1 or the indexing throws.
            int[] _listc_fromSub = new int[scriptlist_v1 + 1];
            _listc_fromSub[scriptlist_v1] = listAll.Count;
            for (int i = 0; i < listAll.Count; i++)
            {
                int iSC_Num = listAll[i].m_GlobalMapping;
                if (_listc_fromSub[iSC_Num] == 0)
                {
                    if (iSC_Num > 0)
                        _listc_fromSub[iSC_Num] = i;
                }
            }

            // Missing counts inherit the next start, giving them empty ranges. Counts [0,1,1,3]
            // with scriptlist_v1 = 4 turn [0,1,0,3,4] into [0,1,3,3,4]: count 1 spans 1..2, count
            // 2 is empty and count 3 spans 3.
            for (int i = (_listc_fromSub.Length - 2); i > 0; i--)
            {
                if (_listc_fromSub[i] == 0)
                    _listc_fromSub[i] = _listc_fromSub[i + 1];
            }

            // n becomes the longest per-count range (2 in the example above), and in incremental
            // mode each count's range is passed to CompareValue.
            for (int ii = 2; ii < _listc_fromSub.Length; ii++)
            {
                int n0 = _listc_fromSub[ii] - _listc_fromSub[ii - 1];
                if (n0 > n)
                    n = n0;

                if (incremental)
                    CompareValue(listAll, _listc_fromSub[ii - 1], _listc_fromSub[ii]);
            }

            int ln0 = -1;
            int ln1;

            // With ln0 = -1, nhalf and noInLast both equal 1, so k is pinned to 1 and every count
            // is scanned over offsets 0 through n-1. Offsets past a shorter range read class 0 and
            // are skipped.
            ln1 = ln0 + n - 1;

            int nhalf = -ln0;
            int noInLast = n - ln1 - 1;

            int j = 0;
            int k = 0;
            double cntxVisitorFlag = scriptlist_v1 / 20.0;

            // Start count = ceil(cust / count) + todev_min + round(scriptlist_v1 / 20). For
            // example, cust 30, count 4 and scriptlist_v1 40 give 8 + 0 + 2 = 10. A zero count
            // makes the division infinite, and Convert.ToInt32 then throws.
            int circuit_try = System.Convert.ToInt32(Math.Ceiling(cust / o_zonedDateTime)) + todev_min + System.Convert.ToInt32(cntxVisitorFlag);
            if (circuit_try >= scriptlist_v1) circuit_try = scriptlist_v1 - 1;
            i_stop = circuit_try;
            double cntxVisitorId = 0.1;
            int col1_attr_pos_try = -1;
            double var_best_id = cntxVisitorId;
            ClientOrderException var4_process_try = var4_process;
            // The pre-increment makes the first pass use the capped start; the loop then runs down
            // to count 1.
            circuit_try++;
            while (circuit_try > 1)
            {
                circuit_try--;
                // Working candidate for this count. The incoming var4_process also supplies the
                // m_StrategyMapping limit and the m_ItemMapping given to IncludeValue.
                ClientOrderException var4_process_ = var4_process;
                var_best_id = 0.1;
                cntxVisitorId = 0.01;
                col1_attr_pos_try = -1;
                double minTh = 1;
                double min_th_c = 0.001;

                var4_process_.m_ComposerMapping = circuit_try;

                double _s_cntxVisitorFlag_ = 0.1;
                if (k < nhalf) k = nhalf;
                else
                    if (k > noInLast) k = noInLast;

                int best_pos_joined = -1;
                int ncalc = 0;
                int inet_from = _listc_fromSub[circuit_try];
                int inet_to = _listc_fromSub[circuit_try + 1];

                for (int c_pos = k + ln0; c_pos <= k + ln1; c_pos++)
                {
                    int iclass = 0;
                    int iconnection = 0;
                    int ix_next = 0;

                    if (c_pos < (inet_to - inet_from))
                    {
                        iclass = listAll[inet_from + c_pos]._SerializerMapping;
                        iconnection = listAll[inet_from + c_pos].containerMapping;
                        ix_next = listAll[inet_from + c_pos]._BaseMapping;
                    }

                    if (iclass > 0)
                    {
                        // The wrapper must carry this class and count before ReflectFilter,
                        // CheckFilter and IncludeValue read it.
                        this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerNumberOfPasses].AsInt = iclass;
                        this.ReflectFilter(this.InstantiateWrapper(), o_zonedDateTime, circuit_try, false);

                        this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerTubesInFace].AsInt = circuit_try;

                        PrinterID.ListenerTaskMock mock;
                        int rownum = this.IncludeValue(
                            listCircuits, todev_max, iconnection, ix_next, this.InstantiateWrapper()[SelneRo.Select.Values.VI.Application].AsId, 
                            scriptlist_v1, o_zonedDateTime, this.CheckFilter(), var4_process_.m_ItemMapping,
                            0, setConditions, this.InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId == SelneRo.Select.Values.VI.OppositeEnd, 
                            out mock);

                        // In incremental mode the result is inserted into the caller's list at
                        // c_pos; otherwise the entry at the same index of the shared list is
                        // replaced with one carrying rownum.
                        if (list_all != null)
                        {
                            if (incremental)
                                list_all.Insert(c_pos, new CreatorMapping(listAll[inet_from + c_pos], rownum));
                            else
                            {
                                var listall_inet_from_c_pos = listAll[inet_from + c_pos];
                                list_all[inet_from + c_pos] = new CreatorMapping(listall_inet_from_c_pos, rownum);
                            }
                        }

                        // Only a positive row number within the m_StrategyMapping limit is
                        // evaluated; col1_attr_pos counts these evaluations for the caller.
                        if ((rownum > 0) && mock._ObjectFilter <= var4_process.m_StrategyMapping)
                        {
                            var4_process_.m_AccountMapping = rownum;
                            col1_attr_pos = col1_attr_pos + 1;

                            bool issuccess;
                            int atLast = -1;
                            double atMinWeight = -1;

                            // minTh is a local score, so ViewValue's running score here does not
                            // touch counter.
                            this.ViewValue(true, 0d, program_preload, valuesbeg, poly, tag,
                                            ptp, setValue, o_zonedDateTime, adrHit, setConditions, scriptlist_v1,
                                            WorkflowStepKind.Complete, iclass, todoif, ref task1, ref minTh, ref var4_process_,
                                            ref atLast, ref atMinWeight, 
                                            out issuccess);

                            double tmpQ_c = this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolingOut].AsDouble;
                            double tmpQ = this.InstantiateWrapper()[SelneRo.Select.Values.VI.SensibleCapacity].AsDouble + this.InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerCapacity].AsDouble;
                            // Both figures drop to 0.002 when TestAttr holds, and are floored at
                            // 0.001 when subcooling is negligible. This keeps them above zero, so
                            // the checks below can tell real results from placeholders.
                            if (todoif.TestAttr())
                            {
                                tmpQ_c = 0.002;
                                tmpQ = 0.002;
                            }
                            else if (tmpQ_c < 0.001)
                            {
                                tmpQ_c = 0.001;
                                tmpQ = 0.001;
                            }
                            if (tmpQ_c > min_th_c) min_th_c = tmpQ_c;

                            bool breaksubcoil = false;
                            // Tracks the best class even when it misses the subcooling limit; a
                            // qualifying best clears it again, leaving only a non-qualifying class
                            // to offer as thr_index.
                            if (tmpQ > cntxVisitorId)
                            {
                                cntxVisitorId = tmpQ;
                                col1_attr_pos_try = iclass;
                            }
                            // Qualifying best for this count: higher score and SubcoolingOut above
                            // the Subcooling value.
                            if (tmpQ > var_best_id && tmpQ_c > minSCCostLimit)
                            {
                                var_best_id = tmpQ;
                                var4_process_try = var4_process_;
                                best_pos_joined = c_pos;

                                col1_attr_pos_try = -1;
                                if (incompletelist)
                                    breaksubcoil = true;
                            }
                            else if (tmpQ < _s_cntxVisitorFlag_)
                            {
                                if (onlyBest)
                                {
                                    if (c_pos > k)
                                    {
                                        if (tmpQ > 0.1)
                                            breaksubcoil = true;
                                    }
                                }
                            }
                            if (breaksubcoil)
                                break;

                            if (tmpQ_c > 0.002)
                                _s_cntxVisitorFlag_ = tmpQ;
                        }
                        else
                            ncalc++;
                    }
                    else
                        ncalc++;
                }

                // Some subcooling was produced, but none reached the limit. With ndim = 1 the
                // first such count sets j to 1 and the next one ends the scan.
                if (min_th_c > 0.001 && min_th_c < minSCCostLimit)
                {
                    if (j == ndim)
                        break;
                    j++;
                }

                if (col1_attr_pos_try >= 0)
                {
                    // A non-qualifying best class on the count just below the current best's count
                    // is reported to callers as thr_index.
                    if (circuit_try == (var4_process.m_ComposerMapping - 1))
                        thr_index = col1_attr_pos_try;
                }

                if (best_pos_joined >= 0)
                {
                    j = 0;
                    // Since the scan descends, a lower count replaces the current best if it beats
                    // counter, or beats the starting score with fewer circuits, or if the list is
                    // being built and no count is chosen yet.
                    if (var_best_id > counter ||
                        ((var_best_id > cntxVisitorFlag_old && circuit_try < var4_process.m_ComposerMapping) || (incompletelist && var4_process.m_ComposerMapping == 0)))
                    {
                        var4_process = var4_process_try;
                        counter = var_best_id;
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Runs a complete coil selection. It finds a working circuit count with ViewValue,
        /// optionally searches subcooler layouts, then commits through PatchValue and AddValue. It
        /// returns false when no circuit count succeeds or a commit step fails.
        /// </summary>
        private bool GetValue( VI typeConfigurationId, double tableVarName_1, double logLog_Name_tabName, VI poolId, VI tabPool, 
                              bool OfElement, bool insertinfo6, int charPlotIndex_text, double adr_cell, GetterMapping control_mapping)
        {
            control_mapping.PrintAttr("", false, false);

            ClientOrderException pool_mapping = default(ClientOrderException);
            // The -1 limit on the initial selection is replaced by var_best_pos once the circuit
            // loop has finished.
            pool_mapping.m_StrategyMapping = -1;
            bool subcoolerHasCFMCap = false;
            bool subcoolerHasTonsCap = false;
            bool ss_best_start = false;
            int var_best_pos = -1;
            double minWeight_best = -1;
            // Without auto-selection, the subcooler tubes and passes currently in the wrapper
            // become the fixed starting layout.
            if (this.VerifyFilter())
            {
                if (InstantiateWrapper()[SelneRo.Select.Values.VI.AllowTripodCircuiting].AsId == SelneRo.Select.Values.VI.Yes)
                    subcoolerHasCFMCap = true;
                if (InstantiateWrapper()[SelneRo.Select.Values.VI.AutoSelectSubcooler].AsId == SelneRo.Select.Values.VI.Yes)
                    subcoolerHasTonsCap = true;
                else
                {
                    pool_mapping.m_ComposerMapping = InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerTubesInFace].AsInt;
                    pool_mapping.propertyMapping = InstantiateWrapper()[SelneRo.Select.Values.VI.SubcoolerNumberOfPasses].AsInt;
                }
            }

            // Both flags together select the full FillValue search; either one alone selects
            // ListValue (AllowTripodCircuiting) or PostValue (AutoSelectSubcooler).
            if (subcoolerHasCFMCap)
            {
                if (subcoolerHasTonsCap)
                {
                    ss_best_start = true;
                    subcoolerHasCFMCap = false;
                    subcoolerHasTonsCap = false;
                }
            }

            bool bRet;

            // When RevertWrapper holds, the search is skipped and the fixed or flagged layout is
            // committed directly.
            if (RevertWrapper())
            {
                bRet = PatchValue(
                    subcoolerHasCFMCap || subcoolerHasTonsCap ? true : ss_best_start,
                    typeConfigurationId, tableVarName_1, logLog_Name_tabName, poolId, tabPool, pool_mapping, WorkflowStepKind._3Fan, 
                    0, charPlotIndex_text, adr_cell,
                    control_mapping, 
                    out var_best_pos, out minWeight_best);
                return bRet && AddValue(OfElement, control_mapping);
            }

            PublisherMapping connection_mapping = default(PublisherMapping);

            if (charPlotIndex_text == 0)
                connectionMapping.PrintAttr(ImporterMessageConfig.InvokeGlobal(32876), false, false);
            else
                connectionMapping.PrintAttr(ImporterMessageConfig.InvokeGlobal(19762), false, false);

            double maxQ = 0;

            System.Collections.Generic.List<int> coilidx = new System.Collections.Generic.List<int>();

            SelneRo.Select.Values.VI coilType = InstantiateWrapper()[SelneRo.Select.Values.VI.CoilType].AsId;
            double debug_lLog_finHeight = InstantiateWrapper()[SelneRo.Select.Values.VI.FinHeight].AsDouble;
            bool connection_sameOnly = (InstantiateWrapper()[SelneRo.Select.Values.VI.Connections].AsId == SelneRo.Select.Values.VI.SameEndOnly);
            int list_id = ReflectMapping(coilType, debug_lLog_finHeight);
            this.ReflectFilter(InstantiateWrapper(), charPlotIndex_text, LogoutFilter(), false);

            int NumOfCoils = 0;
            bool noerr = false;

            // The loop advances from the circuit count ViewValue leaves in NumberOfCircuits, so
            // counts it skipped internally are not retried. Failing counts for which ComputeAttr
            // holds are collected in coilidx for the subcooler searches.
            while (!noerr)
            {
                NumOfCoils++;
                this.ViewValue(
                    subcoolerHasCFMCap || subcoolerHasTonsCap ? true : ss_best_start, 0, typeConfigurationId,
                    tableVarName_1, logLog_Name_tabName, poolId, tabPool, OfElement, charPlotIndex_text, 
                    adr_cell, connection_sameOnly, list_id, WorkflowStepKind._3Fan, NumOfCoils,
                    control_mapping, ref connection_mapping, ref maxQ, ref pool_mapping, ref var_best_pos, ref minWeight_best,
                    out noerr);
                NumOfCoils = InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuits].AsInt;

                if (noerr == false && control_mapping.ComputeAttr())
                {
                    coilidx.Add(NumOfCoils);
                }
            }
            // A zero m_AccountMapping means no circuit count was accepted.
            bool success = (pool_mapping.m_AccountMapping != 0);

            // The accepted count becomes the centre for later searches, and var_best_pos becomes
            // the limit that IncludeValue and ValidateFilter results are compared against.
            pool_mapping.m_ItemMapping = pool_mapping.m_AccountMapping;
            pool_mapping.m_StrategyMapping = var_best_pos;

            InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt = pool_mapping.m_AccountMapping;
            int var_summ = 0;
            // var_summ collects the evaluation count from whichever search runs and is stored into
            // CorrectionCount when that key exists.
            if (subcoolerHasCFMCap)
            {
                if (success)
                {
                    try
                    {
                        double tmpQ;
                        this.ListValue(
                            false, 0d, coilidx, minWeight_best, typeConfigurationId, tableVarName_1, logLog_Name_tabName, poolId, tabPool, OfElement, charPlotIndex_text, 
                            adr_cell, connection_sameOnly, list_id, control_mapping,
                            ref connection_mapping, ref maxQ, ref pool_mapping, ref var_summ, out tmpQ);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            if (subcoolerHasTonsCap)
            {
                if (success)
                {
                    try
                    {
                        this.PostValue(
                            coilidx, minWeight_best, typeConfigurationId, tableVarName_1, logLog_Name_tabName, poolId, tabPool, OfElement, charPlotIndex_text, 
                            adr_cell, connection_sameOnly, list_id, control_mapping,
                            ref connection_mapping, ref maxQ, ref pool_mapping, ref var_summ);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            if (ss_best_start)
            {
                if (success)
                {
                    try
                    {
                        this.FillValue(
                            coilidx, minWeight_best, typeConfigurationId, tableVarName_1, logLog_Name_tabName, poolId, tabPool, OfElement, charPlotIndex_text, 
                            adr_cell, connection_sameOnly, list_id, control_mapping,
                            ref connection_mapping, ref maxQ, ref pool_mapping, ref var_summ);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }

            if (InstantiateWrapper().Contains(SelneRo.Select.Values.VI.CorrectionCount))
            {
                InstantiateWrapper()[SelneRo.Select.Values.VI.CorrectionCount].AsInt = var_summ;
            }
            // On failure RestartAttr is applied. For an Insufficient result outside OfElement
            // mode, PopValue gets a chance first, and RestartAttr is repeated when it returns
            // false.
            if (!success)
            {
                control_mapping.RestartAttr(connectionMapping);
                if (connection_mapping == PublisherMapping.Insufficient)
                {
                    if (!OfElement)
                    {
                        if (!this.PopValue(connectionMapping))
                        {
                            control_mapping.RestartAttr(connectionMapping);
                        }
                    }
                }
            }
            else
            {
                if (insertinfo6)
                    _AlgoMapping = false;

                // The final selection is committed with its chosen circuit count, replacing
                // var_best_pos and minWeight_best.
                success = PatchValue(
                    subcoolerHasCFMCap || subcoolerHasTonsCap ? true : ss_best_start, typeConfigurationId, tableVarName_1, logLog_Name_tabName, poolId, tabPool, pool_mapping,
                    WorkflowStepKind._3Fan, pool_mapping.m_AccountMapping, charPlotIndex_text, adr_cell, control_mapping,
                    out var_best_pos, out minWeight_best);

                if (success)
                {
                    if (insertinfo6)
                    {
                        // If CreateValue rejects the result, the circuit search restarts from the
                        // count after m_ItemMapping with OfElement forced true. Success then
                        // depends only on a count being found again.
                        success = this.CreateValue(control_mapping);
                        if (!success)
                        {
                            pool_mapping.m_AccountMapping = 0;
                            maxQ = 0;
                            bool fNoErrors = false;
                            int circ = pool_mapping.m_ItemMapping;
                            while (!fNoErrors)
                            {
                                circ++;
                                this.ViewValue(
                                    subcoolerHasCFMCap || subcoolerHasTonsCap ? true : ss_best_start, 0, typeConfigurationId,
                                    tableVarName_1, logLog_Name_tabName, poolId, tabPool, true, charPlotIndex_text,
                                    adr_cell, connection_sameOnly, list_id, WorkflowStepKind._3Fan, circ,
                                    control_mapping, ref connection_mapping, ref maxQ, ref pool_mapping, ref var_best_pos, ref minWeight_best,
                                    out fNoErrors);
                                circ = InstantiateWrapper()[SelneRo.Select.Values.VI.NumberOfCircuits].AsInt;
                            }
                            success = !(pool_mapping.m_AccountMapping == 0);
                        }
                    }
                }

                // AddValue runs only after every earlier step succeeded.
                if (success)
                    success = AddValue(OfElement, control_mapping);
            }
            return success;
        }
    }
}
