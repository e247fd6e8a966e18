/*
 * Keeps a list of two-dimensional PrototypeID grids with one bool flag per grid, and offers
 * protected helpers that derived classes use to read cells, search ranges and compute values. The
 * indexer addresses a grid by zero-based position and a cell by 1-based row and column. It returns
 * the shared _Test value for empty cells and routes every write through EnforceConstraints. Range
 * helpers take a ProductIdentifierResolver: _RecordException names the grid, _CallbackException to
 * helperException give the rows, and tokenizerException to m_InterceptorException give the
 * columns. PatchWatcher sizes the list and flags, and AwakeWatcher fills each grid slot; both must
 * run before cells are read or written.
 */
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Consumers;
using CoilSelectorAssembly.Resolver;
using SelneRo.Identifiers;
using SelneRo.Serialization;
using SelneRo.States;
using System;
using System.Collections.Generic;
using System.Linq;
using SelneRo.Maps;
using PelmeBex.Select.General;

namespace SelneRo
{
    namespace Filters
    {
        public abstract class WrapperValueFilter
        {
            /// <summary>
            /// One grid per slot. Slots start as null after PatchWatcher and later hold
            /// PrototypeID[,] arrays indexed [row - 1, column - 1].
            /// </summary>
            private List<PrototypeID[,]> m_Watcher;

            /// <summary>
            /// Per-grid flags, kept the same length as m_Watcher by PatchWatcher. ConcatWatcher
            /// sets them and DestroyWatcher reads them, and flag 0 also changes how AssetWatcher
            /// and WriteWatcher choose their mode.
            /// </summary>
            private bool[] wrapper;

            /// <summary>
            /// m_Filter, mapping, _Value and attr form a one-entry cache of the last successful
            /// WriteWatcher search: the range, the key, the column found and the mode value.
            /// </summary>
            private ProductIdentifierResolver m_Filter;

            private PrototypeID mapping;

            private int _Value;

            private PrototypeID attr;

            /// <summary>
            /// Created once by the static constructor and shared by every instance. The indexer
            /// returns it for every null cell, and DestroyWatcher compares cells against it.
            /// </summary>
            private static PrototypeID _Test;

            /// <summary>
            /// The indexer setter calls this with the same grid, row and column and the new value
            /// before storing it, so if this throws, the cell keeps its old value.
            /// </summary>
            protected abstract void EnforceConstraints(int v_amount, int cust_counter, int column_state, PrototypeID last2);

            protected abstract PrototypeID GetValueByName(string init);

            public abstract void LoadValues();

            public abstract void RunFormulas();

            public PrototypeID this[int def_counter, int mean_pred, int size_tag]
            {
                get
                {
                    object ctrl = null;
                    // Row and column are shifted to zero-based array indices, so this[0, 1, 1]
                    // reads m_Watcher[0][0, 0]. An index outside the list or the array throws, and
                    // a null grid slot throws NullReferenceException.
                    ctrl = m_Watcher[def_counter][mean_pred - 1, size_tag - 1];
                    // Empty cells read back as the shared _Test instance rather than null, so
                    // callers never receive null from the indexer.
                    if (ctrl == null)
                        return _Test;
                    else
                        return (PrototypeID) ctrl;
                }
                set
                {
                    EnforceConstraints(def_counter, mean_pred, size_tag, value);
                    m_Watcher[def_counter][mean_pred - 1, size_tag - 1] = value;
                    return;
                }
            }

            /// <summary>
            /// Renders every grid as text, one line per column, with the cells of that column taken
            /// from top to bottom.
            /// </summary>
            public string StopWatcher()
            {
                return CancelWatcher();
            }

            private string CancelWatcher()
            {
                List<string> lst = new List<string>();
                foreach (var wc in m_Watcher)
                {
                    // d3 is the row count and d2 the column count, so each line built below walks
                    // one column through all of its rows.
                    int d3 = wc.GetLength(0), d2 = 0;
                    d2 = wc.GetLength(1);
                    for (int k = 0; k < d2; k++)
                    {
                        string txt = "";
                        object ah = null;
                        for (int j = 0; j < d3; j++)
                        {
                            ah = wc[j, k];
                            // Null cells and cells whose CalculatePage is true add only the
                            // separator, which keeps later cells at the same position in the line.
                            // Other cells add the separator followed by their RatePage text.
                            if (ah == null)
                                txt += ImporterMessageConfig.InvokeGlobal(0);
                            else if (((PrototypeID) ah).CalculatePage())
                                txt += ImporterMessageConfig.InvokeGlobal(0);
                            else
                                txt = txt + ImporterMessageConfig.InvokeGlobal(0) + ((PrototypeID) ah).RatePage();
                        }
                        // Substring(1) removes the first character of the line, which is the start
                        // of the separator written before the first cell.
                        lst.Add(txt.Substring(1));
                    }
                }
                // Lines from all grids are collected into one list in grid order, then joined into
                // a single string.
                return StrLib.Join(lst, null);
            }

            protected bool NewWatcher(PrototypeID value)
            {
                // Returns the negation of EventTestStatus.MapInfo applied to the value's StopPage
                // and 0.0. SetWatcher and SearchWatcher apply the same test to their mode
                // argument.
                return !EventTestStatus.MapInfo(value.StopPage(), 0.0);
            }

            /// <summary>
            /// Picks map when NewWatcher(param) holds and third otherwise. Both candidates arrive
            /// as arguments, so the caller has already evaluated both.
            /// </summary>
            protected PrototypeID ResetWatcher(PrototypeID param, PrototypeID map, PrototypeID third)
            {
                if (NewWatcher(param))
                    return map;
                else
                    return third;
            }

            protected PrototypeID ReadWatcher(PrototypeID param)
            {
                // Values whose CalculatePage is true come back as an empty PrototypeID. Other
                // values are floored, so 3.7 gives 3 and -3.7 gives -4.
                if (param.CalculatePage())
                    return new PrototypeID();
                else
                    return new PrototypeID(Math.Floor(param.StopPage()));
            }

            protected bool ResolveWatcher(PrototypeID value)
            {
                return value.CalculatePage();
            }

            protected PrototypeID FlushWatcher(PrototypeID param, PrototypeID pred)
            {
                // Keeps the first n characters of param's text. n is pred's number converted by
                // Convert.ToInt32, which rounds ties to even, so 2.5 keeps two characters. An n
                // longer than the text throws ArgumentOutOfRangeException.
                return new PrototypeID(param.RatePage().Substring(0, Convert.ToInt32(pred.StopPage())));
            }

            protected PrototypeID RunWatcher(PrototypeID ident, ProductIdentifierResolver cfg, PrototypeID pool)
            {
                return AssetWatcher(ident, cfg, pool, new PrototypeID(1));
            }

            /// <summary>
            /// Looks a key up down one column of a range and returns the cell from the same row in
            /// another column. For example, with rows 3 to 9, tokenizerException 2 and state 3, a
            /// match in row 5 returns this[grid, 5, 4]. If nothing matches, the result stays the
            /// empty value from InsertWatcher.
            /// </summary>
            protected PrototypeID AssetWatcher(PrototypeID last, ProductIdentifierResolver cont, PrototypeID state, PrototypeID task2)
            {
                PrototypeID rtn = InsertWatcher();
                // When flag 0 is set, the caller's mode is replaced: it becomes 0 if
                // last.SelectPage() is true and 1 otherwise.
                if (DestroyWatcher(0))
                {
                    rtn = new PrototypeID();
                    if (last.SelectPage())
                        task2 = new PrototypeID(0);
                    else
                        task2 = new PrototypeID(1);
                }
                // SetWatcher scans rows _CallbackException to helperException of column
                // tokenizerException and returns the matching row, or -1 if there is none.
                var ind = SetWatcher(last, cont, task2);
                // The result column is tokenizerException + state - 1, so a state of 1 reads the
                // key column itself. state is converted with Convert.ToInt32 rounding.
                if (ind != -1)
                    rtn = this[cont._RecordException, ind, (cont.tokenizerException + Convert.ToInt32(state.StopPage()) - 1)];
                return rtn;
            }

            /// <summary>
            /// Only cells whose SelectPage agrees with the key's are compared. A cell whose MapPage
            /// against the key is 0 ends the scan at once. Otherwise, when MapInfo on the role's
            /// StopPage and 0.0 is false, cells with a negative MapPage against the key become
            /// candidates. A candidate replaces the current best when its MapPage against that best
            /// is zero or positive, so ties go to the later row.
            /// </summary>
            private int SetWatcher(PrototypeID key, ProductIdentifierResolver cust, PrototypeID role)
            {
                bool hit = false;
                // cp is read only after hit becomes true, because (!hit) short-circuits the
                // comparison, so its empty starting value is never compared.
                PrototypeID cp = new PrototypeID();
                int ind = -1;
                for (int i = cust._CallbackException; i <= cust.helperException; i++)
                {
                    var chk = this[cust._RecordException, i, cust.tokenizerException];
                    if (chk.SelectPage() == key.SelectPage())
                    {
                        int com = chk.MapPage(key);
                        if (com == 0)
                        {
                            ind = i;
                            break;
                        }
                        else if (!EventTestStatus.MapInfo(role.StopPage(), 0.0))
                        {
                            if (com < 0)
                            {
                                if ((! hit) || (chk.MapPage(cp) >= 0))
                                {
                                    ind = i;
                                    hit = true;
                                    cp = chk;
                                }
                            }
                        }
                    }
                }
                return ind;
            }

            /// <summary>
            /// Returns 0 only when MapInfo holds for both inputs' StopPage against 0.0, and 1 in
            /// every other case.
            /// </summary>
            protected PrototypeID ForgotWatcher(PrototypeID setup, PrototypeID vis)
            {
                var dfi = 0;
                if ((EventTestStatus.MapInfo(setup.StopPage(), 0.0)) && (EventTestStatus.MapInfo(vis.StopPage(), 0.0)))
                    dfi = 0;
                else
                    dfi = 1;
                return new PrototypeID(dfi);
            }

            protected PrototypeID DisableWatcher(PrototypeID key)
            {
                // Text that is blank after trimming gives 0 without any parsing.
                string ky = key.ToString().Trim();
                if (ky == "")
                    return new PrototypeID(0);
                // Text in which StrLib.Pos reports the InvokeGlobal(6) string at a position above
                // 0 is rejected with an exception instead of being parsed.
                if (StrLib.Pos(ImporterMessageConfig.InvokeGlobal(6), ky) > 0)
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(12));
                double rtu = 0;
                try
                {
                    // A parse failure of any kind gives the caller an empty PrototypeID rather
                    // than an exception.
                    rtu = (double)ImporterIssuerConsumer.FlushDatabase(ky);
                }
                catch
                {
                    return new PrototypeID();
                }
                return new PrototypeID(rtu);
            }

            protected PrototypeID CollectWatcher(PrototypeID config, ProductIdentifierResolver b, PrototypeID field)
            {
                return WriteWatcher(config, b, field, new PrototypeID(1));
            }

            /// <summary>
            /// Finds the column in row _CallbackException whose cell matches info, then reads that
            /// column from row _CallbackException + d1 - 1. d1 comes from
            /// ImporterIssuerConsumer.SortPage on template's text. For example, with rows starting
            /// at 4 and d1 equal to 3, a match in column 7 returns this[grid, 6, 7].
            /// </summary>
            protected PrototypeID WriteWatcher(PrototypeID info, ProductIdentifierResolver result, PrototypeID template, PrototypeID config2)
            {
                int d1 = ImporterIssuerConsumer.SortPage(template.RatePage(), -1, -1);
                PrototypeID rtn = InsertWatcher();
                // As in AssetWatcher, flag 0 replaces the mode with one derived from
                // info.SelectPage().
                if (DestroyWatcher(0))
                {
                    rtn = new PrototypeID();
                    if (info.SelectPage())
                        config2 = new PrototypeID(0);
                    else
                        config2 = new PrototypeID(1);
                }
                int ind;
                // The cached column is reused only when all four row and column bounds, the key
                // and the mode equal those of the last successful call.
                if ((result._CallbackException == m_Filter._CallbackException) && (result.tokenizerException == m_Filter.tokenizerException) && (result.helperException == m_Filter.helperException) && (result.m_InterceptorException == m_Filter.m_InterceptorException) && (info.MapPage(mapping) == 0) && (config2.MapPage(attr) == 0))
                    ind = _Value;
                else
                    ind = SearchWatcher(info, result, config2);
                // The read and the cache update both happen only on a hit. A failed search
                // therefore returns the empty value and leaves the previous cache entry in place.
                if (ind != -1)
                {
                    rtn = this[result._RecordException, (result._CallbackException + d1 - 1), ind];
                    m_Filter = result;
                    mapping = info;
                    _Value = ind;
                    attr = config2;
                }
                return rtn;
            }

            /// <summary>
            /// Uses the same matching rules as SetWatcher, but walks columns tokenizerException to
            /// m_InterceptorException along row _CallbackException and skips the SelectPage
            /// comparison.
            /// </summary>
            private int SearchWatcher(PrototypeID value, ProductIdentifierResolver selection, PrototypeID field)
            {
                PrototypeID cp = new PrototypeID();
                bool hit = false;
                int ind = -1;
                for (int i = selection.tokenizerException; i <= selection.m_InterceptorException; i++)
                {
                    var chk = this[selection._RecordException, selection._CallbackException, i];
                    int com = chk.MapPage(value);
                    if (com == 0)
                    {
                        ind = i;
                        break;
                    }
                    else if (!EventTestStatus.MapInfo(field.StopPage(), 0.0))
                    {
                        if (com < 0)
                        {
                            if ((! hit) || (chk.MapPage(cp) >= 0))
                            {
                                hit = true;
                                cp = chk;
                                ind = i;
                            }
                        }
                    }
                }
                return ind;
            }

            /// <summary>
            /// Locates the key in one range and returns the cell at the same offset in another
            /// range. A range whose first and last rows are equal is treated as a row and searched
            /// across its columns; any other range is searched down its rows. For example, if ord
            /// covers row 5, columns 2 to 6, and matches at column 4, the offset is 2; if third
            /// covers rows 10 to 14 in column 3, the result is this[grid, 12, 3].
            /// </summary>
            protected PrototypeID FindWatcher(PrototypeID value, ProductIdentifierResolver ord, ProductIdentifierResolver third)
            {
                PrototypeID rtn = InsertWatcher();
                int ind;
                if (ord._CallbackException == ord.helperException)
                {
                    ind = SearchWatcher(value, ord, new PrototypeID(1));
                    ind -= ord.tokenizerException;
                }
                else
                {
                    ind = SetWatcher(value, ord, new PrototypeID(1));
                    ind -= ord._CallbackException;
                }
                // On a miss, ind becomes -1 minus the start index, which is negative for any start
                // of 0 or more, so the empty value is returned.
                if (ind >= 0)
                {
                    if (third._CallbackException == third.helperException)
                        rtn = this[third._RecordException, third._CallbackException, (third.tokenizerException + ind)];
                    else
                        rtn = this[third._RecordException, (third._CallbackException + ind), third.tokenizerException];
                }
                return rtn;
            }

            protected PrototypeID OrderWatcher(PrototypeID reference)
            {
                // Keeps only the last character of the text.
                return PushWatcher(reference, new PrototypeID(1));
            }

            protected PrototypeID PushWatcher(PrototypeID info, PrototypeID connection)
            {
                // The character count comes from Convert.ToInt32 on connection's number, which
                // rounds ties to even.
                return new PrototypeID(StrLib.Right(info.RatePage(), Convert.ToInt32(connection.StopPage())));
            }

            protected PrototypeID CalcWatcher(PrototypeID info, PrototypeID connection)
            {
                if (info.CalculatePage())
                    return new PrototypeID();
                double u = info.StopPage();
                // The number of places is rounded first with Math.Round, whose default sends ties
                // to even, so 1.5 and 2.5 places both mean 2.
                double d = Math.Pow(10, Math.Round(connection.StopPage()));
                // Rounds half away from zero. For example, 1.25 to 1 place gives 12.5 + 0.5 = 13,
                // then 1.3, and -1.25 gives -12.5 - 0.5 = -13, then -1.3. Values that are not
                // exact in binary can land on either side of a half.
                return new PrototypeID(Math.Truncate(u * d + 0.5 * Math.Sign(u)) / d);
            }

            protected PrototypeID ChangeWatcher(PrototypeID info, PrototypeID selection)
            {
                if (info.CalculatePage())
                    return new PrototypeID();
                double u = info.StopPage();
                double d = Math.Pow(10, Math.Round(selection.StopPage()));
                // Truncates toward zero instead of rounding, so 1.29 to 1 place gives 12.9, then
                // 12, then 1.2, and -1.29 gives -1.2.
                return new PrototypeID(Math.Truncate(u * d) / d);
            }

            /// <summary>
            /// Adds up every cell in the range for which both SelectPage and CalculatePage are
            /// false, starting from 0 and using PrototypeID's + operator.
            /// </summary>
            protected PrototypeID PublishWatcher(ProductIdentifierResolver info)
            {
                PrototypeID fsb2 = new PrototypeID(0);
                for (int i = info._CallbackException; i <= info.helperException; i++)
                {
                    for (int j = info.tokenizerException; j <= info.m_InterceptorException; j++)
                    {
                        var kt = this[info._RecordException, i, j];
                        if (!kt.SelectPage())
                        {
                            if (!kt.CalculatePage())
                                fsb2 = fsb2 + kt;
                        }
                    }
                }
                return fsb2;
            }

            public bool DestroyWatcher(int first_start)
            {
                // Reads one zero-based flag directly, so an index past the end of the array throws
                // IndexOutOfRangeException.
                return wrapper[first_start];
            }

            /// <summary>
            /// Passes the grid slot to SerializerWrapperMap.DefineException by reference, with the
            /// two sizes, and stores back whatever array that call leaves in the variable.
            /// </summary>
            protected void AwakeWatcher(int next_info, int second_high, int rule_Y)
            {
                var srm = m_Watcher[next_info];
                SerializerWrapperMap.DefineException<PrototypeID>(ref srm, second_high, rule_Y);
                m_Watcher[next_info] = srm;
            }

            /// <summary>
            /// Sets the flag for one grid. Flag 0 also makes AssetWatcher and WriteWatcher derive
            /// their mode from the key.
            /// </summary>
            public void ConcatWatcher(int length_info, bool ispred)
            {
                wrapper[length_info] = ispred;
            }

            protected ProductIdentifierResolver ManageWatcher(int end_setup, int predamount, int previousres, int version_x2, int IDpred3)
            {
                return new ProductIdentifierResolver(end_setup, predamount, previousres, version_x2, IDpred3);
            }

            /// <summary>
            /// Returns result when MapPage of reference against result is zero or negative, so ties
            /// favour result.
            /// </summary>
            protected PrototypeID QueryWatcher(PrototypeID reference, PrototypeID result)
            {
                if (reference.MapPage(result) <= 0)
                    return result;
                return reference;
            }

            protected PrototypeID PrepareWatcher(ProductIdentifierResolver init)
            {
                // Folds QueryWatcher over the range row by row, keeping the value that MapPage
                // does not rank below any other. When values tie, the later cell wins. The first
                // cell of the range seeds the fold.
                PrototypeID mny = this[init._RecordException, init._CallbackException, init.tokenizerException];
                for (int i = init._CallbackException; i <= init.helperException; i++)
                {
                    for (int j = init.tokenizerException; j <= init.m_InterceptorException; j++)
                    {
                        mny = QueryWatcher(mny, this[init._RecordException, i, j]);
                    }
                }
                return mny;
            }

            protected PrototypeID CloneWatcher(PrototypeID i, PrototypeID pred, PrototypeID proc)
            {
                // The start position is 1-based and the second number is a length, so text abcdef
                // with 2 and 3 gives bcd. Both numbers go through Convert.ToInt32, and a span past
                // the end of the text throws ArgumentOutOfRangeException.
                return new PrototypeID(i.RatePage().Substring(Convert.ToInt32(pred.StopPage()) - 1, Convert.ToInt32(proc.StopPage())));
            }

            /// <summary>
            /// Returns pred only when value ranks above it under MapPage, so ties keep value.
            /// LoginWatcher folds this over a range, keeping the lowest-ranked cell and, on ties,
            /// the first one.
            /// </summary>
            protected PrototypeID CountWatcher(PrototypeID value, PrototypeID pred)
            {
                if (value.MapPage(pred) > 0)
                    return pred;
                return value;
            }

            protected PrototypeID LoginWatcher(ProductIdentifierResolver info)
            {
                PrototypeID mny = this[info._RecordException, info._CallbackException, info.tokenizerException];
                for (int i = info._CallbackException; i <= info.helperException; i++)
                {
                    for (int j = info.tokenizerException; j <= info.m_InterceptorException; j++)
                    {
                        mny = CountWatcher(mny, this[info._RecordException, i, j]);
                    }
                }
                return mny;
            }

            protected PrototypeID RemoveWatcher()
            {
                return new PrototypeID(Math.PI);
            }

            /// <summary>
            /// Raises v's number to the power of caller's with Math.Pow, so 2 and 10 give 1024.
            /// </summary>
            protected PrototypeID RegisterWatcher(PrototypeID v, PrototypeID caller)
            {
                return new PrototypeID(Math.Pow(v.StopPage(), caller.StopPage()));
            }

            /// <summary>
            /// This empty PrototypeID is the no-result value that AssetWatcher, WriteWatcher and
            /// FindWatcher return on a miss.
            /// </summary>
            protected PrototypeID InsertWatcher()
            {
                return new PrototypeID();
            }

            protected PrototypeID IncludeWatcher(PrototypeID ident)
            {
                // Math.Sqrt returns NaN for a negative input rather than throwing.
                return new PrototypeID(Math.Sqrt(ident.StopPage()));
            }

            private bool ValidateWatcher(PrototypeID v)
            {
                return v.SelectPage();
            }

            protected PrototypeID EnableWatcher(PrototypeID info, PrototypeID cont)
            {
                // Returns 1 when MapPage returns 0 and 0 for any other comparison result.
                if (info.MapPage(cont) != 0)
                    return new PrototypeID(0);
                return new PrototypeID(1);
            }

            /// <summary>
            /// Resizes the grid list to init_max, either dropping slots from the end or appending
            /// null slots, and resizes the flag array to match through
            /// SerializerWrapperMap.MoveException. Slots that are kept keep their grids, and new
            /// slots stay null until AwakeWatcher is called for them.
            /// </summary>
            protected void PatchWatcher(int init_max)
            {
                // The list is created on the first call, so this can be the first method run after
                // construction.
                if (m_Watcher == null)
                    m_Watcher = new List<PrototypeID[,]>();
                while (m_Watcher.Count > init_max)
                {
                    m_Watcher.RemoveAt(m_Watcher.Count - 1);
                }

                while (m_Watcher.Count < init_max)
                {
                    m_Watcher.Add(null);
                }
                SerializerWrapperMap.MoveException<bool>(ref wrapper, init_max);
                return ;
            }

            protected PrototypeID InstantiateWatcher(PrototypeID first, PrototypeID cont)
            {
                // InstantiateWatcher, CreateWatcher, CustomizeWatcher, PopWatcher and AddWatcher
                // join the text of two to six values in argument order.
                return new PrototypeID(first.RatePage() + cont.RatePage());
            }

            protected PrototypeID CreateWatcher(PrototypeID task, PrototypeID second, PrototypeID third)
            {
                return new PrototypeID(task.RatePage() + second.RatePage() + third.RatePage());
            }

            protected PrototypeID CustomizeWatcher(PrototypeID last, PrototypeID vis, PrototypeID comp, PrototypeID reference2)
            {
                return new PrototypeID(last.RatePage() + vis.RatePage() + comp.RatePage() + reference2.RatePage());
            }

            protected PrototypeID PopWatcher(PrototypeID instance, PrototypeID pol, PrototypeID proc, PrototypeID cont2, PrototypeID visitor3)
            {
                return new PrototypeID(instance.RatePage() + pol.RatePage() + proc.RatePage() + cont2.RatePage() + visitor3.RatePage());
            }

            protected PrototypeID AddWatcher(PrototypeID item, PrototypeID result, PrototypeID proc, PrototypeID res2, PrototypeID init3, PrototypeID ident4)
            {
                return new PrototypeID(item.RatePage() + result.RatePage() + proc.RatePage() + res2.RatePage() + init3.RatePage() + ident4.RatePage());
            }

            protected PrototypeID ViewWatcher(PrototypeID config, PrototypeID ivk)
            {
                int Ind1 = StrLib.Pos(config.RatePage(), ivk.RatePage());
                // A negative result from StrLib.Pos means no match and gives the empty value. Any
                // other result is shifted by one before it is returned.
                if (Ind1 < 0)
                    return new PrototypeID();
                return new PrototypeID(Ind1 + 1);
            }

            /// <summary>
            /// Formats def's number with one of two format strings chosen by cust's text. For the
            /// first choice, repeated copies of a pad string are then stripped from the right end;
            /// for the second, from the left end. Any other cust text throws an exception whose
            /// message ends with that text.
            /// </summary>
            protected PrototypeID CompareWatcher(PrototypeID def, PrototypeID cust)
            {
                IFormatProvider fmt;
                string Val;
                bool go_left = false, go_right = false;
                // This starting value is overwritten on both accepted branches, and the third
                // branch throws, so it never reaches the format call.
                double ltv = EventTestStatus.WriteReg();
                string dt = cust.RatePage();
                if (dt.Equals(ImporterMessageConfig.InvokeGlobal(124)))
                {
                    Val = ImporterMessageConfig.InvokeGlobal(138);
                    ltv = def.StopPage();
                    go_left = true;
                    go_right = false;
                    fmt = PrototypeID.InvokePage();
                }
                else if (dt.Equals(ImporterMessageConfig.InvokeGlobal(154)))
                {
                    Val = ImporterMessageConfig.InvokeGlobal(164);
                    ltv = def.StopPage();
                    go_left = false;
                    go_right = true;
                    fmt = PrototypeID.InvokePage();
                }
                else
                    throw new Exception(ImporterMessageConfig.InvokeGlobal(180) + dt);
                string ret = string.Format(fmt, Val, ltv);
                if (go_left)
                {
                    // The loop ends once the text no longer ends with the pad string, and each
                    // pass shortens the text through StrBefore.
                    while (StrLib.EndsWith(ret, ImporterMessageConfig.InvokeGlobal(280)))
                    {
                        ret = StrLib.StrBefore(ret, ret.Length - 1);
                    }
                }
                if (go_right)
                {
                    while (ret.StartsWith(ImporterMessageConfig.InvokeGlobal(280)))
                    {
                        ret = StrLib.StrAfter(ret, 1);
                    }
                }
                return new PrototypeID(ret);
            }

            /// <summary>
            /// Returns 0 when MapInfo holds for either input against 0.0, and 1 only when it holds
            /// for neither. StartWatcher chains two calls to cover three inputs.
            /// </summary>
            protected PrototypeID ListWatcher(PrototypeID v, PrototypeID col)
            {
                int dfi = 0;
                if ((EventTestStatus.MapInfo(v.StopPage(), 0.0)) || (EventTestStatus.MapInfo(col.StopPage(), 0.0)))
                    dfi = 0;
                else
                    dfi = 1;
                return new PrototypeID(dfi);
            }

            protected PrototypeID StartWatcher(PrototypeID config, PrototypeID caller, PrototypeID c)
            {
                return ListWatcher(ListWatcher(config, caller), c);
            }

            protected PrototypeID DeleteWatcher(PrototypeID task, PrototypeID vis)
            {
                // Takes the mean of the two values using PrototypeID's + and / operators.
                // FillWatcher does the same for three values.
                return (task + vis) / new PrototypeID(2);
            }

            protected PrototypeID FillWatcher(PrototypeID def, PrototypeID col, PrototypeID dir)
            {
                return (def + col + dir) / new PrototypeID(3);
            }

            protected PrototypeID PostWatcher(PrototypeID i)
            {
                if (i.CalculatePage())
                    return new PrototypeID();
                return new PrototypeID(Math.Abs(i.StopPage()));
            }

            protected PrototypeID ConnectWatcher(PrototypeID def)
            {
                if (def.CalculatePage())
                    return new PrototypeID();
                return new PrototypeID(Math.Tanh(def.StopPage()));
            }

            protected PrototypeID SetupWatcher(PrototypeID v)
            {
                if (v.CalculatePage())
                    return new PrototypeID();
                // Math.Log gives negative infinity for 0 and NaN for a negative input, rather than
                // throwing.
                return new PrototypeID(Math.Log(v.StopPage()));
            }

            protected PrototypeID GetWatcher(PrototypeID spec)
            {
                if (spec.CalculatePage())
                    return new PrototypeID();
                // Math.Exp overflows to positive infinity for inputs above about 709.
                return new PrototypeID(Math.Exp(spec.StopPage()));
            }

            /// <summary>
            /// Accepts x2 when its text equals one comma-separated entry of last3, ignoring case
            /// and surrounding spaces, or when both sides parse through
            /// ImporterIssuerConsumer.FlushDatabase to equal values. For example, with last3 set to
            /// "a, B", the value "b" passes on the second entry. Otherwise it throws, and the
            /// message includes the grid, row, column, value and list.
            /// </summary>
            protected void ExcludeWatcher(int v_High, int counter_Z, int remove_RESAt, PrototypeID x2, string last3)
            {
                var vls = last3.Split(',');
                var vl = x2.RatePage();
                for (int i = 0; i < vls.Length; i++)
                {
                    vls[i] = vls[i].Trim();
                    if (vl.Equals(vls[i], StringComparison.OrdinalIgnoreCase))
                        return ;
                    // A failed parse on either side only skips the numeric check for this entry,
                    // and the loop moves on to the next one.
                    try
                    {
                        if (ImporterIssuerConsumer.FlushDatabase(vl) == ImporterIssuerConsumer.FlushDatabase(vls[i]))
                            return ;
                    }
                    catch
                    {
                    }
                }
                throw new Exception(string.Format(ImporterMessageConfig.InvokeGlobal(286), v_High, counter_Z, remove_RESAt, vl, last3));
            }

            public bool DestroyWatcher(PrototypeID v_High, PrototypeID counter_Z, PrototypeID remove_RESAt)
            {
                // Each number is converted with Convert.ToInt32, which rounds ties to even, before
                // the integer overload runs.
                return DestroyWatcher(Convert.ToInt32(v_High.StopPage()), Convert.ToInt32(counter_Z.StopPage()), Convert.ToInt32(remove_RESAt.StopPage()));
            }

            public bool DestroyWatcher(int v_High, int counter_Z, int remove_RESAt)
            {
                bool fsb2 = false;
                // The inputs are 1-based, so after the shift the arguments (2, 3, 4) mean list
                // slot 1 and array cell [2, 3].
                v_High -= 1;
                counter_Z -= 1;
                remove_RESAt -= 1;
                // Only columns 1 to 4 are accepted, and the grid must exist in the list. Rows are
                // not checked here, so a row outside the array throws from the indexer.
                if ((remove_RESAt < 0) || (remove_RESAt > 3))
                    throw new IndexOutOfRangeException(string.Format(ImporterMessageConfig.InvokeGlobal(420), remove_RESAt, m_Watcher.Count));
                if ((v_High < 0) || (v_High >= m_Watcher.Count))
                    throw new IndexOutOfRangeException(string.Format(ImporterMessageConfig.InvokeGlobal(536), v_High, m_Watcher.Count));
                // A null slot fails this type test, so a grid that was never filled reports false
                // instead of throwing.
                if (m_Watcher[v_High] is PrototypeID[,])
                {

                    // Per-table flag first: the cell is only examined when its table is enabled
                    // through ConcatWatcher. The result is true only when the cell is not the
                    // shared _Test value and its SelectPage is false.
                    fsb2 = DestroyWatcher(v_High);
                    if (fsb2 == true)
                    {
                        var pid = m_Watcher[v_High];
                        // The indexer receives the 1-based row and column again, while the grid
                        // index stays zero-based, as the indexer expects.
                        fsb2 = NewWatcher(this[v_High, counter_Z + 1, remove_RESAt + 1] != _Test);
                        if (fsb2 == true)
                        {
                            fsb2 = !pid[counter_Z, remove_RESAt].SelectPage();
                        }
                    }
                    return fsb2;
                }
                return fsb2;
            }

            protected WrapperValueFilter()
            {
                // Each instance runs MockSerializerStatus.LoginTests. The static constructor also
                // runs it once, before the first instance is created.
                MockSerializerStatus.LoginTests();
            }

            static WrapperValueFilter()
            {
                MockSerializerStatus.LoginTests();
                // _Test is created here, after LoginTests, and is shared by every instance.
                _Test = new PrototypeID();
            }
        }
    }
}
