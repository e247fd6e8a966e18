/*
 * Gives each distinct integer id a sequential index in the order the ids are first seen, and
 * returns that index as text.
 */
using System.Collections.Generic;

namespace CoilSelectorAssembly.Exceptions
{
    /// <summary>
    /// Maps ids to sequential indices.
    /// </summary>
    public class StateOrderException
    {
        private Dictionary<int, int> _ThreadException;

        public StateOrderException()
        {
            _ThreadException = new Dictionary<int, int>();
        }

        /// <summary>
        /// For example, the ids 42, 7, 42 give "0", "1", "0". A repeated id reuses its stored
        /// index, and a new id gets the current count.
        /// </summary>
        public string CompareOrder(int param_ID)
        {
            if (_ThreadException.ContainsKey(param_ID))
            {
                return _ThreadException[param_ID].ToString();
            }
            else
            {
                int index = _ThreadException.Count;
                _ThreadException.Add(param_ID, index);
                return index.ToString();
            }
        }
    }
}
