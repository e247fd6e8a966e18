/*
 * Maps the tab-separated header line of a test table onto the observer's value identifiers, then
 * replays each data row through the observer and marks the cells whose computed value differs.
 * SelectInterpreter passes every header cell to CalculateInterpreter, which fills a column-index
 * to StatusSpecification map, adds one description per column and clears a shared success flag on
 * any failure. StopInterpreter and RateInterpreter only report that mapping, while
 * InvokeInterpreter reuses it for every row and throws before touching rows if it fails.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Messages;
using CoilSelectorAssembly.Resolver;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Roles;
using SelneRo.States;
using SelneRo.Serialization;
using SelneRo.Maps;
using SelneRo.Filters;
using SelneRo.Dispatcher;
using PelmeBex.Select.General;

namespace SelneRo.Shared
{
    internal partial class WorkerSpecification
    {

        /// <summary>
        /// Called after each evaluated data row with its zero-based index, the observer, the
        /// exception message (empty on success) and the ParameterSpecification whose lists go into
        /// the output.
        /// </summary>
        public delegate void ExpressionRepositoryEntry(int TestNum, Observer Item, string ExceptionMsg, ParameterSpecification ColumnsToAdd);


        public delegate void RuleIssuerConsumer(int TestNum, Observer Item);

        /// <summary>
        /// True when the identifier is already the primary or secondary identifier of some mapped
        /// column; VI.None never counts, so any number of ignored columns can coexist.
        /// </summary>
        private static bool GetInterpreter(Dictionary<int, StatusSpecification> IsGroupBy, VI VI)
        {
            if (VI != VI.None)
            {
                foreach (KeyValuePair<int, StatusSpecification> updateValuesSpecification in IsGroupBy)
                {
                    if (VI == updateValuesSpecification.Value.iteratorSpecification || VI == updateValuesSpecification.Value.codeSpecification)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the first specified identifier that is among the candidates; afterOverride tells
        /// whether the entries just before it were VI.Override. [Override, X] gives true and true,
        /// while [Override, Y, X] with Y not a candidate resets the flag at Y and gives true and
        /// false.
        /// </summary>
        private static bool ExcludeInterpreter(VI[] SpecifiedVis, List<VI> createTempNodeSpecification, out bool afterOverride)
        {
            afterOverride = false;
            if (SpecifiedVis != null)
            {
                for (int buildQueryParams = 0; buildQueryParams < SpecifiedVis.Length; buildQueryParams++)
                {
                    if (SpecifiedVis[buildQueryParams] == VI.Override)
                        afterOverride = true;
                    else
                    {
                        if (createTempNodeSpecification.Contains(SpecifiedVis[buildQueryParams]))
                            return true;
                        afterOverride = false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps one header cell (column config_ID) and inserts exactly one description into columns
        /// at index_init on every path. Any failure sets second to false and adds no entry to
        /// selection. Returns true only when the chosen identifier is not in visibleIds.
        /// </summary>
        private static bool CalculateInterpreter(int config_ID, string counter, VI[] specifiedVis, Observer observer, HelperTokenConfig visibleIds, Dictionary<int, StatusSpecification> selection, List<string> columns, bool comparecont, int index_init, ref bool second)
        {
            List<VI> a;
            string products;
            int index;
            bool csvContainsHeader = false;

            a = observer.ForgotWrapper(counter.Trim());
            if (a.Count == 0)
            {
                // A blank header becomes an ignored column with no identifier and Adapt mode, so
                // rows neither write nor compare it.
                if (StrLib.IsBlank(counter))
                {
                    columns.Insert(index_init, counter + ImporterMessageConfig.InvokeGlobal(137898));
                    selection.Add(config_ID, new StatusSpecification(VI.None, VI.None, FieldWrapperMap.Adapt));
                }
                else
                {
                    // A non-blank header with no candidate fails the whole mapping.
                    columns.Insert(index_init, counter + ImporterMessageConfig.InvokeGlobal(137960));
                    second = false;
                }
            }
            else
            {
                bool afterOverride;
                if (ExcludeInterpreter(specifiedVis, a, out afterOverride))
                {
                    if (afterOverride)
                    {
                        // An override needs exactly two candidates: each row's cell is written to
                        // a[0], the secondary identifier, and compared against a[1], the primary,
                        // in Alert mode.
                        if (a.Count != 2)
                        {
                            columns.Insert(index_init, counter + ImporterMessageConfig.InvokeGlobal(138000));
                            second = false;
                        }
                        else
                        {
                            // If another column already uses either identifier, this column fails
                            // rather than sharing it.
                            if (GetInterpreter(selection, a[0]) || GetInterpreter(selection, a[1]))
                            {
                                columns.Insert(index_init, counter + ImporterMessageConfig.InvokeGlobal(138046));
                                second = false;
                            }
                            else
                            {
                                products = counter + ImporterMessageConfig.InvokeGlobal(138132) + a[0].ToString() + ImporterMessageConfig.InvokeGlobal(26158) + a[1].ToString() + ImporterMessageConfig.InvokeGlobal(138144);
                                columns.Insert(index_init, products);
                                selection.Add(config_ID, new StatusSpecification(a[1], a[0], FieldWrapperMap.Alert));
                            }
                        }
                    }
                    else if (a.Count != 1)
                    {
                        // Without an override, a specified identifier must leave exactly one
                        // candidate, so the column is unambiguous.
                        columns.Insert(index_init, counter + ImporterMessageConfig.InvokeGlobal(138158));
                        second = false;
                    }
                    else
                    {
                        products = counter + ImporterMessageConfig.InvokeGlobal(138132) + a[0].ToString() + ImporterMessageConfig.InvokeGlobal(138276);
                        columns.Insert(index_init, products);
                        selection.Add(config_ID, new StatusSpecification(a[0], VI.None, FieldWrapperMap.Usual));
                    }
                }
                else
                {
                    // A forward search starts at the first candidate and a backward one at the
                    // last; the loop takes the first candidate not yet used. Example: for
                    // candidates [P, Q] with P taken, both directions pick Q.
                    index = comparecont ? 0 : a.Count - 1;
                    while (index >= 0 && index < a.Count)
                    {
                        if (!GetInterpreter(selection, a[index]))
                        {
                            products = counter + ImporterMessageConfig.InvokeGlobal(138132) + a[index].ToString();
                            if (a.Count > 1) products += ImporterMessageConfig.InvokeGlobal(30578) + index.ToString() + ImporterMessageConfig.InvokeGlobal(8056);
                            // Visible identifiers keep the default mode and are written from the
                            // cell; any other gets Adapt mode, so rows only compare it, and the
                            // method returns true.
                            if (visibleIds.Contains(a[index]))
                                products += ImporterMessageConfig.InvokeGlobal(138314);
                            else
                            {
                                products += ImporterMessageConfig.InvokeGlobal(138330);
                                csvContainsHeader = true;
                            }
                            columns.Insert(index_init, products);
                            selection.Add(config_ID, new StatusSpecification(a[index], VI.None, csvContainsHeader ? FieldWrapperMap.Adapt : default(FieldWrapperMap)));
                            break;
                        }
                        index += comparecont ? 1 : -1;
                    }
                    // Either pass running past the candidates means no free identifier was
                    // found for the column.
                    if (index < 0 || index >= a.Count)
                    {
                        columns.Insert(index_init, counter + ImporterMessageConfig.InvokeGlobal(138348));
                        second = false;
                    }
                }
            }
            return csvContainsHeader;
        }

        /// <summary>
        /// Columns are mapped left to right until one maps to a non-visible identifier; the rest
        /// are then mapped right to left, searching their candidates from the end. reference3
        /// starts true, and only CalculateInterpreter clears it.
        /// </summary>
        private static string SelectInterpreter(string line, VI[] vis, Observer tag, Dictionary<int, StatusSpecification> ivk2, out bool reference3)
        {
            reference3 = true;
            List<string> a;
            List<string> offset;

            HelperTokenConfig config = tag.GetVisibleIds(VisibilityContext.Input);
            config.Union(tag.GetVisibleIds(VisibilityContext.NonInputXml));
            a = new List<string>();


            offset = StrLib.SplitToStringList(line, new char[] { '\t' });
            int i;
            for (i = 0; i < offset.Count; i++)
            {
                if (CalculateInterpreter(i, offset[i], vis, tag, config, ivk2, a, true, a.Count, ref reference3))
                    break;
            }
            int start = i;

            // Each right-to-left description is inserted at start + 1, which keeps column order.
            // Example: with five columns and the break at column 2, column 4 goes to index 3, then
            // column 3 is inserted at 3 and pushes column 4 to index 4.
            for (i = offset.Count - 1; i > start; i--)
                CalculateInterpreter(i, offset[i], vis, tag, config, ivk2, a, false, start + 1, ref reference3);

            // The marker goes just before the description of the column where the forward pass
            // stopped, or at the end when no column stopped it.
            a.Insert(start, ImporterMessageConfig.InvokeGlobal(138426));
            return StrLib.Join(a, null);
        }

        public static string StopInterpreter(string value, VI[] ord, Observer comp)
        {
            string managerSpecification = global::CoilSelectorAssembly.Messages.MappingSpecification.QueryInterpreter(value, Encoding.UTF8);
            // Only the text before the first InvokeGlobal(7736) separator is mapped, with every
            // InvokeGlobal(113144) removed; the report then ends with the success flag as True or
            // False.
            string ivk = StrLib.StrBefore(ImporterMessageConfig.InvokeGlobal(7736), managerSpecification, 0).Replace(ImporterMessageConfig.InvokeGlobal(113144), "");

            string isTask5;
            bool u;

            isTask5 = SelectInterpreter(ivk, ord, comp, new Dictionary<int, StatusSpecification>(), out u);
            isTask5 += ImporterMessageConfig.InvokeGlobal(138464) + u.ToString();
            return isTask5;
        }

        public static bool RateInterpreter(string res, VI[] selection, Observer tag)
        {
            // Passes the mapping report, with the input's base file name plus the
            // InvokeGlobal(138496) suffix, to ReaderSpecification.SortInterpreter and returns its
            // result.
            return ReaderSpecification.SortInterpreter("", Path.GetFileNameWithoutExtension(res) + ImporterMessageConfig.InvokeGlobal(138496), StopInterpreter(res, selection, tag));
        }

        private static bool MapInterpreter(string i, RulesTaskMock caller)
        {
            if (caller is ParserAttrRole || caller is MockValueDispatcher)
            {
                double a;
                if (StrLib.IsBlank(i))
                    a = RulesTaskMock.ConnectTest();
                else
                    a = Convert.ToDouble(i);
                if (EventTestStatus.MapInfo(a, 0))
                    return EventTestStatus.MapInfo(caller.AsDouble, 0);
                // Checks the relative deviation: an expected 100 and a computed 100.3 give 100.3 /
                // 100 − 1 = 0.003, which goes to MapInfo with tolerance 0.005.
                return EventTestStatus.MapInfo(caller.AsDouble / a - 1, 0.005);
            }
            else if (caller is DescriptorMappingSerializer)
            {
                if (StrLib.IsBlank(i))
                    return StrLib.IsBlank(caller.AsString);
                // Only the integer before the InvokeGlobal(3792) separator is compared with AsInt;
                // InvokeInterpreter applies the same cut when it writes these cells.
                int b = i.IndexOf(ImporterMessageConfig.InvokeGlobal(3792));
                if (b >= 0)
                    return Convert.ToInt32(i.Substring(0, b)) == caller.AsInt;
                return Convert.ToInt32(i) == caller.AsInt;
            }
            return i.Equals(caller.AsString, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// After the header maps successfully, columnMap has one entry per header column, keyed 0
        /// to n−1, so every row with exactly n cells can be looked up by column index. The header
        /// line is returned unchanged apart from any roleSpecification extras.
        /// </summary>
        public static string InvokeInterpreter(string setup, VI[] ivk, Observer serv, ExpressionRepositoryEntry cfg2 = null, bool isvis3 = true, RuleIssuerConsumer task4 = null)
        {
            char[] InterfaceSpecification = new char[] { '\t' };
            ParameterSpecification a = new ParameterSpecification();
            Dictionary<int, StatusSpecification> columnMap = new Dictionary<int, StatusSpecification>();
            List<string> TestFilters, resultLines, productConfigurations;
            resultLines = new List<string>();
            TestFilters = StrLib.SplitToStringList(MappingSpecification.QueryInterpreter(setup, Encoding.UTF8), new char[0]);
            bool u;
            SelectInterpreter(TestFilters[0], ivk, serv, columnMap, out u);
            if (!u) throw new Exception(ImporterMessageConfig.InvokeGlobal(138524));


            resultLines.Add(TestFilters[0]);
            int j;
            StatusSpecification exceptionConfiguration;
            RulesTaskMock targetValue;
            string obj, currentProductType;
            for (int i = 1; i < TestFilters.Count; i++)
            {
                a._ConfigurationSpecification.Clear();
                productConfigurations = StrLib.SplitToStringList(TestFilters[i], InterfaceSpecification);
                if (productConfigurations.Count == columnMap.Count)
                {
                    for (j = 0; j < productConfigurations.Count; j++)
                    {
                        exceptionConfiguration = columnMap[j];
                        // Adapt columns are not written; Alert columns write to the secondary
                        // identifier, and all other columns to the primary.
                        if (exceptionConfiguration.m_PublisherSpecification != FieldWrapperMap.Adapt)
                        {
                            if (exceptionConfiguration.m_PublisherSpecification == FieldWrapperMap.Alert)
                                targetValue = serv.InstantiateWrapper()[exceptionConfiguration.codeSpecification];
                            else
                                targetValue = serv.InstantiateWrapper()[exceptionConfiguration.iteratorSpecification];
                            obj = productConfigurations[j];
                            if (targetValue is DescriptorMappingSerializer && !StrLib.IsBlank(obj))
                            {
                                int k = StrLib.Pos(ImporterMessageConfig.InvokeGlobal(3792), obj);
                                if (k >= 0) obj = StrLib.StrBefore(obj, k);
                                targetValue.AsInt = Convert.ToInt32(obj);
                            }
                            else
                                targetValue.AsString = obj;
                        }
                    }
                    if (task4 != null)
                        task4.Invoke(i - 1, serv);
                    try
                    {
                        if (!isvis3) serv.ResetWrapper(false, null);
                        serv.Rate();
                        if (cfg2 != null)
                            cfg2.Invoke(i - 1, serv, "", a);
                    }
                    catch (Exception ex)
                    {
                        // An exception from Rate or the callback does not stop the run. Its
                        // message is appended to the first cell unless that cell already equals
                        // it, ignoring case, and the callback receives the message.
                        if (!ex.Message.Equals(productConfigurations[0], StringComparison.OrdinalIgnoreCase))
                            productConfigurations[0] = productConfigurations[0] + ImporterMessageConfig.InvokeGlobal(138742) + ex.Message;
                        if (cfg2 != null)
                            cfg2.Invoke(i - 1, serv, ex.Message, a);
                    }
                    for (j = 0; j < productConfigurations.Count; j++)
                    {
                        exceptionConfiguration = columnMap[j];
                        // Every column with a primary identifier, inputs included, is compared
                        // after evaluation. On a mismatch, the computed text, with its separators
                        // replaced, is appended to the cell unless the cell already equals it.
                        if (exceptionConfiguration.iteratorSpecification != VI.None && !MapInterpreter(productConfigurations[j], serv.InstantiateWrapper()[exceptionConfiguration.iteratorSpecification]))
                        {
                            currentProductType = serv.InstantiateWrapper()[exceptionConfiguration.iteratorSpecification].AsString.Replace(ImporterMessageConfig.InvokeGlobal(7736), ImporterMessageConfig.InvokeGlobal(138750)).Replace(ImporterMessageConfig.InvokeGlobal(113144), "");
                            if (!productConfigurations[j].Equals(currentProductType, StringComparison.OrdinalIgnoreCase))
                                productConfigurations[j] = productConfigurations[j] + ImporterMessageConfig.InvokeGlobal(138742) + currentProductType;
                        }
                    }
                    for (j = 0; j < a._ConfigurationSpecification.Count; j++)
                        productConfigurations.Add(a._ConfigurationSpecification[j]);
                }
                else
                {
                    // A row with the wrong cell count throws when it has more than one cell; a
                    // single non-blank cell gets the InvokeGlobal(52390) prefix, and a blank line
                    // passes through unchanged.
                    if (productConfigurations.Count > 1)
                        throw new Exception(ImporterMessageConfig.InvokeGlobal(138756) + columnMap.Count.ToString() + ImporterMessageConfig.InvokeGlobal(138806) + productConfigurations.Count.ToString() + ImporterMessageConfig.InvokeGlobal(138842) + TestFilters[i]);
                    else if (!StrLib.IsBlank(productConfigurations[0]))
                        productConfigurations[0] = ImporterMessageConfig.InvokeGlobal(52390) + productConfigurations[0];
                }
                resultLines.Add(StrLib.Join(productConfigurations, ImporterMessageConfig.InvokeGlobal(0)));
            }
            // Entries gathered in roleSpecification across all rows are appended to the header
            // line once, at the end.
            for (j = 0; j < a.roleSpecification.Count; j++)
                resultLines[0] += ImporterMessageConfig.InvokeGlobal(0) + a.roleSpecification[j];
            return StrLib.Join(resultLines, null);
        }
        public static bool InterruptInterpreter(string v, VI[] map, Observer template, ExpressionRepositoryEntry ivk2 = null, bool isinfo3 = true, RuleIssuerConsumer ord4 = null)
        {
            return ReaderSpecification.SortInterpreter("", System.IO.Path.GetFileNameWithoutExtension(v), InvokeInterpreter(v, map, template, ivk2, isinfo3, ord4));
        }

        public WorkerSpecification()
        {
            MockSerializerStatus.LoginTests();
        }


        /// <summary>
        /// Mapping of one header column: the primary identifier (compared after evaluation), the
        /// secondary identifier (written in Alert mode) and the mode that decides whether the cell
        /// is written.
        /// </summary>
        private struct StatusSpecification
        {
            public VI iteratorSpecification;
            public VI codeSpecification;
            public FieldWrapperMap m_PublisherSpecification;
            public StatusSpecification(VI instance, VI vis, FieldWrapperMap util)
            {
                MockSerializerStatus.LoginTests();
                iteratorSpecification = instance;
                codeSpecification = vis;
                m_PublisherSpecification = util;
            }
        }

    }
}
