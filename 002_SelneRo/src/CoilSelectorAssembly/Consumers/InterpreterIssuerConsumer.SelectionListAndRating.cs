/*
 * Builds a table of coil candidates and rates each one. CreateSelectionList checks the size
 * setting and hands off to RunValue. RunValue uses FlushValue and ResolveValue to choose the
 * output columns, then walks the candidate index range given by AssetValue. When AddMapping() is
 * true, CollectValue loads a fixed model from a lookup table; otherwise SetValue turns the index
 * into a search step and a calculation type. DoRate rates each candidate, using SearchValue and
 * WriteValue to find the table entry again and FindValue for internal volume. The object is
 * changed in place across candidates and restored from a clone after the loop.
 */
using SelneRo.Roles;
using System;
using System.Collections.Generic;
using System.Linq;
using SelneRo.Select;
using SelneRo.Importers;
using SelneRo.Select.Values;
using SelneRo.Identifiers;
using SelneRo.Maps;
using SelneRo.Listeners;
using SelneRo.Dispatcher;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Configurations;
using SelneRo.Select.General;
using SelneRo.Filters;
using SelneRo.States;
using System.Timers;
using SelneRo.Candidates;
using System.Reflection.Emit;
using SelneRo.Select.ProductItems;
using SelneRo.Serialization;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Consumers
{
    public partial class InterpreterIssuerConsumer : PrinterID, IProductItem 
    {
        /// <summary>
        /// Returns the column header text for one value id, which FlushValue places in the registry
        /// header.
        /// </summary>
        string ReadValue(VI setup)
        {
            switch (setup)
            {
                case VI.FluidFlowRate:
                    // The flow-rate header comes from the value's own role object, not from a
                    // fixed message.
                    return ((ParserAttrRole)(object)InstantiateWrapper()[setup]).ChangePage();
                case VI.AirPressureDrop:
                case VI.FaceVelocity:
                case VI.FluidPressureDrop:
                case VI.RefPressureDrop:
                case VI.LeavingAirTemp:
                    // These headers are the value description turned into an acronym.
                    return StrLib.PhraseToAcronym(ValueId.GetDescription(setup));
                case VI.UnitPrice:
                    return ImporterMessageConfig.InvokeGlobal(27168);
                case VI.Capacity:
                    return ImporterMessageConfig.InvokeGlobal(27182);
                case VI.FinSpacing:
                    // Fin spacing has two headers, and the measure system chooses between them.
                    if (Observer.InsertWrapper() == Measure.System.MetricSi)
                        return ImporterMessageConfig.InvokeGlobal(27194);
                    else
                        return ImporterMessageConfig.InvokeGlobal(27204);
                case VI.NumberOfCircuits:
                case VI.NumberOfCircuitsOut:
                    return ImporterMessageConfig.InvokeGlobal(27222);
                case VI.FinHeight:
                    return ImporterMessageConfig.InvokeGlobal(27238);
                case VI.FinLength:
                    return ImporterMessageConfig.InvokeGlobal(27254);
                case VI.FluidDeltaTemp:
                    return ImporterMessageConfig.InvokeGlobal(27270);
                // FluidDeltaTempOut has no case of its own, so it falls through to the plain
                // description.
                case VI.FluidDeltaTempOut:
                default:
                    return ValueId.GetDescription(setup);
            }
        }

        /// <summary>
        /// Adds one output column, but only if init2 is in the visible set. The column index is the
        /// current length of ivk, so header, column kind and id list stay aligned. For example,
        /// with three columns already added, the new header goes to slot 3 and the id becomes
        /// ivk[3].
        /// </summary>
        private void ResolveValue(RegistryFilterImporter init, List<VI> ivk, HelperTokenConfig filter, VI init2, ListViewColumns visitor3 = ListViewColumns.DefaultColumn
            )
        {
            
            // Ids not visible in output are skipped without leaving a gap, so later columns shift
            // left.
            if (filter.Contains(init2))
            {
                init.DeleteReg()[ivk.Count] = ReadValue(init2);
                init.ListReg()[ivk.Count] = visitor3;
                ivk.Add(init2);
            }
        }
        
        /// <summary>
        /// Fills connection with the output columns in a fixed left-to-right order, and writes
        /// their headers and kinds into init. RunValue later uses the same list to read each
        /// candidate's report strings.
        /// </summary>
        private void FlushValue(RegistryFilterImporter init, List<VI> connection)
        {
            // Sizes the registry before any header slot is written by ResolveValue.
            init.CustomizeReg(30, 1);

            // Only ids visible in the output context become columns.
            HelperTokenConfig helperTokenConfig = GetVisibleIds(VisibilityContext.Output);
            this.ResolveValue(init, connection, helperTokenConfig, VI.Model, ListViewColumns.Model);
            this.ResolveValue(init, connection, helperTokenConfig, VI.UnitPrice, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.Capacity, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.LeavingAirTemp, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.AirPressureDrop, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.FluidPressureDrop, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.RefPressureDrop, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.FaceVelocity, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.Rows, ListViewColumns.DefaultColumn);
            this.ResolveValue(init, connection, helperTokenConfig, VI.FinSpacing, ListViewColumns.DefaultColumn);
            // The circuit column uses the Model column kind, like the model name.
            this.ResolveValue(init, connection, helperTokenConfig, VI.NumberOfCircuitsOut, ListViewColumns.Model);
            // Fin height and length columns exist only when AddMapping() is true, the same mode in
            // which CollectValue picks models from the table.
            if (AddMapping())
            {
                this.ResolveValue(init, connection, helperTokenConfig, VI.FinHeight, ListViewColumns.DefaultColumn);
                this.ResolveValue(init, connection, helperTokenConfig, VI.FinLength, ListViewColumns.DefaultColumn);
            }
        }

        /// <summary>
        /// Rates every candidate index and fills reference with one column per output id and one
        /// row per success. It adds a clone of each success to dir and a message per failure to
        /// caller, when caller is not null.
        /// </summary>
        public void RunValue<T>(RegistryFilterImporter reference, List<string> caller, List<T> dir
            ) where T: Observer
        {
            
            // Rules are checked once, before the columns are built and before any candidate is
            // tried.
            ValidateAllRules();

            // Stays VI.Rating unless SetValue changes it. In the AddMapping branch SetValue is not
            // called, so vi keeps its last value.
            VI vi = VI.Rating;
            List<VI> list = new List<VI>();

            InterpreterIssuerConsumer selectionBase ;

            FlushValue(reference, list);
            int matchCount;

            int num;

            // The candidate count depends on the mode: table rows or search steps.
            matchCount = AssetValue();
            num = 0;
            
            // First sized for every candidate. The final resize after the loop trims it to the
            // rows actually filled.
            reference.CustomizeReg(list.Count, matchCount);
            // Snapshot of the state before any candidate changes it. Assign restores it after the
            // loop.
            selectionBase = (InterpreterIssuerConsumer)this.Clone();

            // State is not reset between iterations. Each search step starts from the values the
            // previous candidate left behind, such as fin spacing or rows.
            for (int size_first = 0; size_first < matchCount; size_first ++)
            {
                // In table mode, the index is a table entry that must match the current casing and
                // rows. In the other mode, it is cast to a search step.
                if (AddMapping())
                {
                    if (!CollectValue(size_first))
                    {
                        continue;
                    }
                }
                else
                {
                    // A false result means the step cannot be applied, for example when no smaller
                    // fin spacing is left, so the index is skipped.
                    if (!SetValue((SecurityContextDisableFlow)size_first, out vi))
                    {
                        continue;
                    }
                }
                try
                {
                    // DoRate reads listenerMapping to choose the calculation type.
                    this.listenerMapping = vi;

                    
                    bool IsBestModel;

                    // BestModel is turned off while rating and put back in the finally block, even
                    // when rating throws.
                    IsBestModel = this.InstantiateWrapper()[VI.BestModel].AsBool;
                    this.InstantiateWrapper()[VI.BestModel].AsBool = false;
                    try
                    {
                        this.DoRate();

                        InterpreterIssuerConsumer.GetterMapping ReflectAttr = new InterpreterIssuerConsumer.GetterMapping();

                        // From the second candidate on, when CancelFilter() is true and the fluid
                        // is not water, NewAttr checks the fluid velocity. A failure throws with
                        // the message that NewAttr left in ReflectAttr.
                        if (size_first > 0 && CancelFilter()
                            && this.InstantiateWrapper()[VI.FluidType].AsId != VI.Water
                            && !NewAttr(
                                this.InstantiateWrapper()[VI.FluidType].AsId, 
                                this.InstantiateWrapper()[VI.FluidVelocity].AsDouble, 
                                ReflectAttr))    
                        {
                            throw new Exception(ReflectAttr.ReflectAttr());
                        }
                        this.RefreshCalculatedValues();
                    }
                    finally
                    {
                        this.InstantiateWrapper()[VI.BestModel].AsBool = IsBestModel;
                    }
                    // In table mode, the rated coil must also pass ValidateFilter for its
                    // application, rows, circuits and end connections, or it is rejected.
                    if (AddMapping())
                    {
                        ListenerTaskMock listenerTaskMock;

                        double finHeight = this.InstantiateWrapper()[VI.FinHeight].AsDouble;

                        int num2 = ReflectMapping(this.InstantiateWrapper()[VI.CoilType].AsId, finHeight);
                        this.ReflectFilter(this.InstantiateWrapper(), this.InstantiateWrapper()[VI.Rows].AsInt, this.LogoutFilter(), false);

                        if (!this.ValidateFilter(this.InstantiateWrapper()[VI.Application].AsId, num2, this.InstantiateWrapper()[VI.Rows].AsInt, this.CheckFilter(), this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt, this.CalculateFilter(), this.ListMapping(), this.InstantiateWrapper()[VI.Connections].AsId == VI.OppositeEnd, out listenerTaskMock))
                        {
                            throw new Exception(ImporterMessageConfig.InvokeGlobal(27278));
                        }
                    }
                    // A best-selection run chooses its own circuit count, which is copied back as
                    // an input so later steps start from it.
                    if (this.listenerMapping == VI.Selection)
                    {
                        this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt = this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt;
                    }
                    // Fills row num with each column's report string, in the same order as list.
                    for (int i = 0; i < list.Count; i++)
                    {
                        reference[i, num] = this.InstantiateWrapper()[list[i]].AsReportString;
                    }
                    // Stores a copy, because this object keeps changing for later candidates.
                    dir.Add((T)(object)this.Clone());
                    num++;
                }
                catch (Exception ex)
                {
                    // On failure, the candidate's model name and the error message, ended as a
                    // sentence, are added to caller.
                    IndexerValue.CreateInvocation(this, AddMapping());
                    if (caller != null)
                    {
                        caller.Add(this.InstantiateWrapper()[VI.Model].AsString + ImporterMessageConfig.InvokeGlobal(2804) + StrLib.TerminateSentence(ex.Message));
                    }
                    // If the very first candidate fails, the rest are not tried.
                    if (size_first == 0)
                    {
                        break;
                    }
                }
                // Resets the calculation type so the next candidate does not inherit Selection or
                // circuit optimization.
                this.listenerMapping = VI.Rating;
            }
            // Restores the pre-loop state, so the caller's object does not keep the last
            // candidate's values.
            Assign(selectionBase);
            reference.CustomizeReg(list.Count, num);
        }

        /// <summary>
        /// Entry point for the selection list. The registry built here is temporary; only res
        /// (messages) and vis (candidates) are returned.
        /// </summary>
        public override void CreateSelectionList<T>(List<string> res, List<T> vis)
        {
            // A fixed size is rejected unless the table mode of AddMapping() is active.
            if (InstantiateWrapper()[VI.Size].AsId != VI.Auto && !AddMapping())
            {
                throw new Exception(ImporterMessageConfig.InvokeGlobal(27402));
            }
            RegistryFilterImporter init = new RegistryFilterImporter("", 1, 1);
            this.RunValue<T>(init, res, vis);
        }
        
        
        /// <summary>
        /// Number of candidate indices for RunValue: search steps (dicMapping) normally, or table
        /// entries (_RecordMapping) in table mode.
        /// </summary>
        private int AssetValue()
        {
            if (!AddMapping())
            {
                return dicMapping;
            }
            return _RecordMapping; 
        }
        /// <summary>
        /// Turns a search step into a calculation type in result and changes the matching input. It
        /// returns false when the step does not apply, and RunValue then skips that index.
        /// </summary>
        private bool SetValue(SecurityContextDisableFlow v, out VI result)
        {
            bool result2 = false;
            switch (v)
            {
                // The best-selection step always applies and uses the Selection calculation type.
                case SecurityContextDisableFlow.BestSelection:
                    result = VI.Selection;
                    result2 = true;
                    break;
                case SecurityContextDisableFlow.IncrementWaterCircuits:
                    result = VI.Rating;
                    // Adding circuits is tried only when CancelFilter() is true or the application
                    // is desaturation, and only if the circuit value's DeleteTest succeeds.
                    result2 = (CancelFilter() || this.InstantiateWrapper()[VI.Application].AsId == VI.Desaturation);
                    if (result2)
                    {
                        result2 = this.InstantiateWrapper()[VI.NumberOfCircuits].DeleteTest();
                    }
                    break;
                case SecurityContextDisableFlow.DecrementFpi1:
                case SecurityContextDisableFlow.DecrementFpi2:
                    // Both fin-spacing steps use the same StartTest call, so each applied step
                    // moves fin spacing again from its current value.
                    result2 = this.InstantiateWrapper()[VI.FinSpacing].StartTest();
                    result = VI.RatingWithCircuitOptimization;
                    break;
                case SecurityContextDisableFlow.DecrementRowAndMaximizeFpi:
                    // Moves rows one step at a time and keeps going while the row count is not in
                    // _ProxyMapping. It stops at the first allowed count or when StartTest fails.
                    do
                    {
                        result2 = this.InstantiateWrapper()[VI.Rows].StartTest();
                    }
                    while (result2 && SerializerWrapperMap.AddException(this.InstantiateWrapper()[VI.Rows].AsInt, CompareOp.Eq, _ProxyMapping) == -1);
                    // Fin spacing is set to the last entry of PrintValue(), even when no allowed
                    // row count was found.
                    double[] array = PrintValue();
                    this.InstantiateWrapper()[VI.FinSpacing].AsDouble = array[array.Length - 1];
                    result = VI.RatingWithCircuitOptimization;
                    break;
                default:
                    // Any unlisted step throws, and the message includes the enum name.
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(27570) + v.ToString());
            }
            return result2;
        }

        /// <summary>
        /// Searches the DisableObserver table for the first entry whose _MockInvocation is near
        /// item, using MapInfo with tolerance 0.1, and whose range
        /// _InstanceInvocation..accountInvocation includes counter, bounds included. It returns
        /// that entry's _SingletonInvocation, or -1 if none fits.
        /// </summary>
        private int ForgotValue(double item, double counter)
        {
            for (int i = 0; i < DescriptorOrderException.DisableObserver().Length; i++)
            {
                if (EventTestStatus.MapInfo(item - DescriptorOrderException.DisableObserver()[i]._MockInvocation, 0.1) &&
                    counter >= DescriptorOrderException.DisableObserver()[i]._InstanceInvocation &&
                    counter <= DescriptorOrderException.DisableObserver()[i].accountInvocation)
                {
                    return Convert.ToInt32(DescriptorOrderException.DisableObserver()[i]._SingletonInvocation);
                }
            }
            return -1;
        }

        /// <summary>
        /// Decodes table index meandef into one model entry. Row meandef / _ServerMapping.Length
        /// picks the SingletonValueDispatcher, and column meandef % _ServerMapping.Length picks x3.
        /// With a length of 3, index 7 gives row 2 and x3 = _ServerMapping[1].
        /// </summary>
        private void DisableValue(int meandef, int connection, int startcontrol, out string token2, out int x3, out bool first4, out bool info5, out bool init6, out SingletonValueDispatcher col7)
        {
            int num = ForgotValue(connection, startcontrol);
            col7 = SelneRo.Candidates.ValueValue.ResetTest()[meandef / this._ServerMapping.Length];
            // The entry counts only when its watcherValue equals the ForgotValue group for this
            // height and length. Otherwise every output is empty, zero or false, and callers rely
            // on x3 = 0 to reject it.
            if (Convert.ToInt32(col7.watcherValue) != num)
            {
                token2 = "";
                x3 = 0;
                first4 = false;
                info5 = false;
                init6 = false;
            }
            else
            {
                x3 = this._ServerMapping[meandef % this._ServerMapping.Length];
                // The model name comes from the entry's template, with three placeholders replaced
                // by x3, the height and the length.
                token2 = col7.procMapping.Replace(ImporterMessageConfig.InvokeGlobal(27668), x3.ToString());
                token2 = token2.Replace(ImporterMessageConfig.InvokeGlobal(27680), connection.ToString());
                token2 = token2.Replace(ImporterMessageConfig.InvokeGlobal(27692), startcontrol.ToString());
                // The three flags are read from markers in the name before the filterValue suffix
                // is added. The contains-marker is then removed from the name.
                first4 = token2.StartsWith(ImporterMessageConfig.InvokeGlobal(27704), StringComparison.OrdinalIgnoreCase);
                info5 = token2.EndsWith(ImporterMessageConfig.InvokeGlobal(27712), StringComparison.OrdinalIgnoreCase);
                init6 = (token2.IndexOf(ImporterMessageConfig.InvokeGlobal(27718), StringComparison.OrdinalIgnoreCase) >= 0);
                token2 = token2.Replace(ImporterMessageConfig.InvokeGlobal(27718), "");
                int filterValue = col7.filterValue;
                token2 += filterValue.ToString();
            }
        }

        /// <summary>
        /// Loads table entry size_last into the current values and returns whether it applies. The
        /// entry must decode with a positive x3, its casing must match the current casing, and its
        /// row count must equal the current rows.
        /// </summary>
        private bool CollectValue(int size_last)
        {
            // Indices past the table size are rejected before any decoding.
            if (size_last >= this._RecordMapping)
            {
                return false;
            }

            double finHeight = this.InstantiateWrapper()[VI.FinHeight].AsDouble;
            double finLength = this.InstantiateWrapper()[VI.FinLength].AsDouble;
            SingletonValueDispatcher singletonValueDispatcher;
            int num;
            string text;
            bool flag;
            bool flag2;
            bool flag3;
            this.DisableValue(size_last, Convert.ToInt32(finHeight), Convert.ToInt32(finLength), out text, out num, out flag, out flag2, out flag3, out singletonValueDispatcher);
            VI vi = VI.StandardBooster;
            // The start marker means a slip-and-drive casing; without it the entry is a standard
            // booster.
            if (flag)
            {
                vi = VI.SlipAndDrive;
            }
            bool flag4 = num > 0 && vi == this.InstantiateWrapper()[VI.Casing].AsId && this.InstantiateWrapper()[VI.Rows].AsInt == singletonValueDispatcher.mappingValue;
            if (!flag4)
            {
                return flag4;
            }
            // After a match, the model name, connection sizes and circuit count come from the
            // entry, and fin spacing is x3. The other construction options are set to fixed
            // values.
            this.InstantiateWrapper()[VI.Model].AsString = text;
            this.InstantiateWrapper()[VI.SupplyConnSize].AsDouble = singletonValueDispatcher.m_WrapperValue;
            this.InstantiateWrapper()[VI.ReturnConnSize].AsDouble = singletonValueDispatcher.m_WrapperValue;
            this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt = singletonValueDispatcher.filterValue;
            this.InstantiateWrapper()[VI.CoilType].AsId = VI.FiveEighths;
            this.InstantiateWrapper()[VI.FinMaterial].AsId = VI.Aluminum;
            this.InstantiateWrapper()[VI.FinType].AsId = VI.SineWave;
            
            this.InstantiateWrapper()[VI.FinSpacing].AsDouble = num;
            // The end marker in the name decides whether the coil has a standard header.
            if (flag2)
            {
                this.InstantiateWrapper()[VI.Header].AsId = VI.Standard;
            }
            else
            {
                this.InstantiateWrapper()[VI.Header].AsId = VI.None;
            }
            this.InstantiateWrapper()[VI.RightAngleConnections].AsId = VI.None;
            this.InstantiateWrapper()[VI.Split].AsId = VI.None;
            this.InstantiateWrapper()[VI.CasingMaterial].AsId = VI.SixteenGaGalvSteelStd;
            this.InstantiateWrapper()[VI.ConnectionMaterial].AsId = VI.Copper;
            this.InstantiateWrapper()[VI.ConnectionType].AsId = VI.Mpt;
            this.InstantiateWrapper()[VI.Coating].AsId = VI.None;
            this.InstantiateWrapper()[VI.IntermediateDrainPan].AsId = VI.None;
            return flag4;
        }
        /// <summary>
        /// Finds the table index whose decoded entry matches the given fin spacing, header, casing
        /// flag, marker flag and rows, and whose group matches the given height and length. It then
        /// loads that entry with CollectValue.
        /// </summary>
        private void WriteValue(int initstart, int sizeresult, int previousfield, int spec2_amount, bool isvisitor3, bool includeresult4, bool requiresfirst5)
        {
            try
            {
                // The group for the given height and length is worked out once and compared with
                // each entry.
                int a = this.ForgotValue((double)initstart, (double)sizeresult);
                for (int i = 0; i < this._RecordMapping; i++)
                {
                    int num;
                    string text;
                    SingletonValueDispatcher singletonValueDispatcher;
                    bool flag;
                    bool flag2;
                    bool flag3;
                    this.DisableValue(i, initstart, sizeresult, out text, out num, out flag, out flag2, out flag3, out singletonValueDispatcher);

                    if (num == previousfield
                        && flag2 == isvisitor3
                        && flag == includeresult4
                        && flag3 == requiresfirst5
                        && spec2_amount == singletonValueDispatcher.mappingValue
                        && singletonValueDispatcher.watcherValue == a)
                    {
                        this.CollectValue(i);
                        return;
                    }
                }
                // With no match, this throws, and the catch replaces it with the formatted
                // message.
                throw new Exception();
            }
            catch
            {
                // Any failure, including one raised while decoding, becomes a single message that
                // lists the requested height, length, spacing and rows, plus the marker words for
                // each flag.
                throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(27728), new object[]
                {
                    initstart,
                    sizeresult,
                    previousfield,
                    spec2_amount,
                    isvisitor3 ? ImporterMessageConfig.InvokeGlobal(27712) : ImporterMessageConfig.InvokeGlobal(27932),
                    includeresult4 ? ImporterMessageConfig.InvokeGlobal(27704) : ImporterMessageConfig.InvokeGlobal(27938),
                    requiresfirst5 ? ImporterMessageConfig.InvokeGlobal(27718) : ""
                }));
            }
        }
        /// <summary>
        /// In table mode, finds the table entry for the current geometry again before rating, so
        /// the model name and fixed options match the inputs.
        /// </summary>
        private void SearchValue()
        {
            if (!AddMapping())
            {
                return;
            }

            // The current circuit count is saved so the table lookup can be checked against it.
            int numCircuits = this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt;
            int finHeight = Convert.ToInt32(this.InstantiateWrapper()[VI.FinHeight].AsDouble);
            int finLength = Convert.ToInt32(this.InstantiateWrapper()[VI.FinLength].AsDouble);
            int finSpacing = Convert.ToInt32(this.InstantiateWrapper()[VI.FinSpacing].AsDouble);
            int rows = this.InstantiateWrapper()[VI.Rows].AsInt;
            bool flag = this.InstantiateWrapper()[VI.Header].AsId != VI.None;
            bool flag2 = this.InstantiateWrapper()[VI.Casing].AsId == VI.SlipAndDrive;
            // The first lookup uses the entry without the contains-marker.
            WriteValue(finHeight, finLength, finSpacing, rows, flag, flag2, false);

            // If the unmarked entry changed the circuit count, the marked entry for the same
            // geometry is loaded instead. No further check follows that second lookup.
            if (numCircuits != this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt)
            {
                WriteValue(finHeight, finLength, finSpacing, rows, flag, flag2, true);
            }
            this.EnforceAllChoiceRules();
        }
        /// <summary>
        /// Rates the current coil. It sets connections, casing and calculation type, runs the
        /// calculation and checks that header and connection sizes stayed the same. It then fills
        /// weight, internal volume and price, and the finally block cleans up.
        /// </summary>
        protected override void DoRate()
        {
            this.SearchValue();
            // When PopMapping() is false, only same-end connections are allowed.
            if (!PopMapping())
            {
                this.InstantiateWrapper()[VI.Connections].AsId = VI.SameEndOnly;
            }
            if (ViewMapping())
            {
                this.InstantiateWrapper()[VI.Casing].AsId = VI.Standard;
                this.InstantiateWrapper()[VI.Connections].AsId = RevertWrapper() ? VI.OppositeEnd : VI.SameEndOnly;
            }
            bool flag = false;
            // In rating with no circuit count outside table mode, the calculation optimizes
            // circuits. The flag, set when RevertWrapper() is false, resets the circuit input to
            // zero afterwards.
            if (this.listenerMapping == VI.Rating && this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt == 0 && !AddMapping())
            {
                this.InstantiateWrapper()[VI.CalcType].AsId = VI.RatingWithCircuitOptimization;
                flag = !RevertWrapper();
                this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt = 0;
            }
            else
            {
                this.InstantiateWrapper()[VI.CalcType].AsId = this.listenerMapping;
            }
            this.InstantiateWrapper()[VI.CoilsPerBank].AsInt = RateMapping();
            try
            {
                // Paired with CollectWrapper in the finally block, so that pairing holds on every
                // exit path.
                this.AssetMapping().DisableWrapper();
                this.ChangeValue();

                // Header and output connection sizes are saved before the rules run, so any change
                // made by the rules can be detected below.
                VI header = this.InstantiateWrapper()[VI.Header].AsId;
                double supplyConnSizeOut = this.InstantiateWrapper()[VI.SupplyConnSizeOut].AsDouble;
                double returnConnSizeOut = this.InstantiateWrapper()[VI.ReturnConnSizeOut].AsDouble;
                // At input stage 110, ResetWrapper(false) runs at stage 80. Stage 110 is put back
                // both on success and before the error is thrown again.
                if (this.InstantiateWrapper()[VI.InputStage].AsInt == 110)
                {
                    this.InitValue();
                    try
                    {
                        this.InstantiateWrapper()[VI.InputStage].AsInt = 80;
                        this.ResetWrapper(false);
                        this.InstantiateWrapper()[VI.InputStage].AsInt = 110;
                    }
                    catch (Exception ex)
                    {
                        this.InstantiateWrapper()[VI.InputStage].AsInt = 110;
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(27944) + ex.Message);
                    }
                }
                else
                {
                    this.EnforceAllChoiceRules();
                }
                // A rated coil whose header was changed by the rules is rejected, not returned
                // with a different header.
                if (header != this.InstantiateWrapper()[VI.Header].AsId)
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(28008));
                }
                // The output connection sizes are compared with StopInfo; any change rejects the
                // coil.
                if (!EventTestStatus.StopInfo(supplyConnSizeOut, this.InstantiateWrapper()[VI.SupplyConnSizeOut].AsDouble)
                    || !EventTestStatus.StopInfo(returnConnSizeOut, this.InstantiateWrapper()[VI.ReturnConnSizeOut].AsDouble))
                {
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(28158));
                }

                this.InstantiateWrapper()[VI.SplitSpecification].AsString = this.InstantiateWrapper()[VI.Split].AsString + ImporterMessageConfig.InvokeGlobal(19738) + this.InstantiateWrapper()[VI.SplitRatio].AsString;

                FacadeInvocationCandidate.PublishInvocation(this, ref _RegistryMapping);

                double specificAttr;

                this.ExcludeAttr(out specificAttr);

                double num;
                double num2;
                // Weight and operating weight both come from AwakeReg, using the value produced by
                // ExcludeAttr.
                this.DefineAttr().AwakeReg(this, specificAttr, out num, out num2);
                this.InstantiateWrapper()[VI.Weight].AsDouble = num;
                this.InstantiateWrapper()[VI.ApproxOperatingWeight].AsDouble = num2;
                double coilInternalVolume;
                this.FindValue(out coilInternalVolume);

                // Updating internal volume
                this.InstantiateWrapper()[VI.CoilInternalVolume].AsMetric = coilInternalVolume / 1000000.0;
                // Distributor tube length and lead diameter are cleared unless
                // m_InterpreterMapping is Teal or Black.
                if (this.m_InterpreterMapping != KnownColors.Teal && this.m_InterpreterMapping != KnownColors.Black)
                {
                    this.InstantiateWrapper()[VI.DistTubeLength].AsDouble = 0.0;
                    this.InstantiateWrapper()[VI.DistLeadDiameter].AsDouble = 0.0;
                }
                this.Price();
            }
            finally
            {
                this.AssetMapping().CollectWrapper();
                this.VisitWatcher();
                this.PushWrapper();
                this.ManageValue();
                // Puts the circuit input back to zero after circuit optimization, so the next
                // rating optimizes again instead of reusing the result.
                if (flag)
                {
                    int asInt = this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt;
                    int asInt2 = this.InstantiateWrapper()[VI.NumberOfCircuitsOut].AsInt;
                    this.InstantiateWrapper()[VI.NumberOfCircuits].AsInt = 0;
                }
            }
        }
        /// <summary>
        /// Reports zero on this path; the volume stored by DoRate comes from FindValue.
        /// </summary>
        protected override void CalcInternalVolume(ref double spec)
        {
            spec = 0.0;
        }

        /// <summary>
        /// Computes the coil's raw internal volume from tube size, header diameters, distributor
        /// sizes and coil layout by calling CancelInvocation.
        /// </summary>
        private void FindValue(out double reference)
        {
            VI vi = this.InstantiateWrapper()[VI.Application].AsId;
            // The tube outside diameter is converted from inches to millimetres. The inside
            // diameter subtracts two wall thicknesses, so 0.625 in (15.875 mm) with a 0.4 mm wall
            // gives 15.075 mm.
            double num = Measure.Convert(UM.Inches, UM.MilliMeters, this.CancelValue(this.InstantiateWrapper()[VI.CoilType].AsId));
            double num2 = num;
            double num3 = num2 - 2.0 * this.InstantiateWrapper()[VI.TubeWallThickness].AsMetric;
            // When ConnectMapping() is false, direct expansion is treated as chilled water for
            // this calculation.
            if (vi == VI.DirectExpansion && !this.ConnectMapping())
            {
                vi = VI.ChilledWater;
            }
            // TestWrapper runs before the header diameters are read.
            this.TestWrapper();
            double headerDiameter = this.GetHeaderDiameter(PrinterID.BitsErrorCondition.Supply);

            double returnDiameter = GetHeaderDiameter(BitsErrorCondition.Return);
            
            SetterMappingSerializer.WorkerValue val = default(SetterMappingSerializer.WorkerValue);

            val.m_MessageValue = -999.0;
            val._ReponseValue = -999.0;
            val.utilsValue = -999.0;
            val.parserValue = this.CalcValue(headerDiameter, returnDiameter) - Measure.Convert(UM.MilliMeters, UM.Inches, exceptionWrapper);
            val._StatusValue = -999.0;
            val._IteratorValue = this.OrderValue(headerDiameter, returnDiameter);
            val.codeValue = this.PushValue(headerDiameter, returnDiameter);
            val.publisherValue = 0.006;
            val.readerValue = 0.125;
            val.queueValue = 0.028;
            // The count passed as coilsInSeries is contextFilter minus CalculateFilter().
            // IncludeFilter uses it to produce cas.
            int coilsInSeries = contextFilter - this.CalculateFilter();
            int cas;
            double minCASNoStaggering;
            PrinterID.IncludeFilter(rulesFilter, CheckFilter(), m_SystemFilter, coilsInSeries, CalculateFilter(), out cas, out minCASNoStaggering);
            
            reference = SetterMappingSerializer.CancelInvocation(vi, this.InstantiateWrapper()[VI.DistLeadDiameter].AsMetric, this.InstantiateWrapper()[VI.DistTubeLength].AsMetric, num3, this.exceptionWrapper, this.m_ComparatorWrapper, returnDiameter, this._PropertyWrapper, this._GetterWrapper, headerDiameter, this.algoFilter, this.m_SystemFilter, this.rulesFilter, cas, this.OrderAttr(), this.ConcatAttr(), val);
        }
    }
}
