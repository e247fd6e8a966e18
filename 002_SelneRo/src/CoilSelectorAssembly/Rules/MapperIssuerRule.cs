/*
 * Keeps two independent collections. The first is an ordered list of RegValue items that callers
 * append to, clear, prune, index and enumerate. The second is a dictionary of DicTokenConfig
 * entries keyed by code, filled by IncludeOrder from a tab-separated text block whose first line
 * must match an expected header. RegisterOrder reads that dictionary and falls back to a default
 * code when the requested one is missing. Clearing or pruning the list never touches the
 * dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using PelmeBex.Select.General;

namespace CoilSelectorAssembly.Rules
{
    public class MapperIssuerRule : IEnumerable
    {
        // The price map contains a RegValue for every price list in the price file
        private ArrayList _ResolverException;

        // m_DecoratorException contains a DicTokenConfig for every price list code, 
        // so the price lists can be accessed by code in constant time.
        private Dictionary<string, CoilSelectorAssembly.Configurations.DicTokenConfig> m_DecoratorException;

        public MapperIssuerRule()
        {
            _ResolverException = new ArrayList();
            m_DecoratorException = new Dictionary<string, CoilSelectorAssembly.Configurations.DicTokenConfig>();
        }

        /// <summary>
        /// ArrayList.Add returns the position of the new item, which equals the count before the
        /// add; the first item gets 0.
        /// </summary>
        public int CountOrder(CoilSelectorAssembly.Mocks.RegValue reference)
        {
            return _ResolverException.Add(reference);
        }

        /// <summary>
        /// Empties only the RegValue list; entries loaded by IncludeOrder stay.
        /// </summary>
        public void LoginOrder()
        {
            _ResolverException.Clear();
        }

        public void RemoveOrder()
        {
            // The loop walks backward so that RemoveAt, which shifts later items down, never moves
            // an item that has not yet been checked.
            for (int dataPtr = _ResolverException.Count - 1; dataPtr >= 0; dataPtr--)
            {
                if (this[dataPtr].ReadException())
                {
                    _ResolverException.RemoveAt(dataPtr);
                }
            }
        }

        /// <summary>
        /// On a miss, one of two special codes makes it throw; any other code retries with the
        /// default code. The recursion therefore ends after at most one extra call: either the
        /// default is found, or the retry throws because the spec now equals that default.
        /// </summary>
        public CoilSelectorAssembly.Configurations.DicTokenConfig RegisterOrder(string spec)
        {
            if (m_DecoratorException.ContainsKey(spec))
            {
                return m_DecoratorException[spec];
            }
            else
            {
                if (spec == CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(85462) || spec == CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114476))
                    throw (new System.Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114490)));
                else
                    return RegisterOrder(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(85462));
            }
        }
        /// <summary>
        /// Verifies format of records in price file
        /// </summary>
        private void InsertOrder(string first, string map, out string[] role)
        {
            // The whole text is trimmed first, so leading blank lines are dropped before the first
            // line is compared with the header.
            role = StrLib.SplitLines(first.Trim());
            string recordString = role[0].Trim();
            if (recordString != map)
            {
                // The message names both the expected header and the line actually found.
                throw (new System.Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114572) + map + System.Environment.NewLine + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114654) + recordString + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(28822)));
            } 
        }

        public void IncludeOrder(string i)
        {
            string[] record;
            InsertOrder(i, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114692), out record);
            // The expected field count is the number of tab-separated columns in the header. For
            // example, a header "a\tb\tc" gives 3.
            int expectLength = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(114692).Split('\t').Length;
            // The count starts at 1 to skip the header line, and lines that are empty after
            // trimming are ignored.
            for (int fieldPtr = (record.Length - 1), dataPtr = 1; dataPtr <= fieldPtr; dataPtr++)
            {
                if (record[dataPtr].Trim() != "")
                {
                    // The value is assembled field by field without new, so DicTokenConfig is a
                    // value type, and each stored entry is a copy.
                    CoilSelectorAssembly.Configurations.DicTokenConfig TMapperFormat;
                    string[] fields = record[dataPtr].Split('\t');
                    // The field array is passed by reference together with the expected count
                    // before fields 0 to 2 are read.
                    SelneRo.Maps.SerializerWrapperMap.MoveException(ref fields, expectLength);
                    TMapperFormat._ParamsException = fields[0];
                    TMapperFormat.composerException = fields[1];
                    TMapperFormat.propertyException = (float)CoilSelectorAssembly.Consumers.ImporterIssuerConsumer.VerifyPage(fields[2], -1, -1);
                    // The indexer assignment replaces any earlier entry with the same code, so the
                    // last line for a code wins and no duplicate error is raised.
                    m_DecoratorException[TMapperFormat._ParamsException] = TMapperFormat;
                }
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _ResolverException.GetEnumerator();
        }


        public int ValidateOrder()
        {
            return _ResolverException.Count;
        }

        /// <summary>
        /// The stored object is cast back to RegValue; an item of another type would throw
        /// InvalidCastException here.
        /// </summary>
        public CoilSelectorAssembly.Mocks.RegValue this[int meanspec]
        {
            get
            {
                return (CoilSelectorAssembly.Mocks.RegValue)_ResolverException[meanspec];
            }
        }



    }
}
