/*
 * Keeps a key name, a RenameType, a database string, a description and an index in private fields,
 * each read and written through its own pair of methods. Whether an instance counts as empty is
 * left to subclasses through GetEmpty, which ReadException forwards to.
 */
using CoilSelectorAssembly.Exceptions;
using SelneRo.States;

namespace CoilSelectorAssembly.Mocks
{
    /// <summary>
    /// Abstract class for storing/retrieving DB keys to the registry.
    /// </summary>
    public abstract class RegValue
    {
        private string _keyName;
        private RenameType _type;
        private string _database;
        private string _description;
		private int _index;

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is empty; otherwise, <c>false</c>.
        /// </value>
        protected abstract bool GetEmpty();

        /// <summary>
        /// Starts the description as an empty string and the index at 1. The key name and database
        /// stay null, and the type stays at its default value, until their setters are called.
        /// </summary>
        public RegValue()
        {
            MockSerializerStatus.LoginTests();
            _description = "";
            _index = 1;
        }

        /// <summary>
        /// Exposes the subclass's emptiness test, since the base class keeps no empty flag of its
        /// own.
        /// </summary>
        public bool ReadException()
        {
            return GetEmpty();
        }

        public string FlushException()
        {
            return _keyName;
        }

        public void RunException(string value)
        {
            _keyName = value;
        }

        public RenameType SetException()
        {
            return _type;
        }

        public void ForgotException(RenameType value)
        {
            _type = value;
        }

        public string CollectException()
        {
            return _database;
        }

        public void WriteException(string value)
        {
            _database = value;
        }

        public string FindException()
        {
            return _description;
        }

        public void OrderException(string value)
        {
            _description = value;
        }

        public int CalcException()
        {
            return _index;
        }

        public void ChangeException(int value)
        {
            _index = value;
        }
    }
}
