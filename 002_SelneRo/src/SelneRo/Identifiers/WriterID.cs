using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Managers;
using SelneRo.Select.Values;
using SelneRo.Structs;
using System.Xml;

namespace SelneRo.Identifiers
{
    /// <summary>
    /// A value that references a ContextTaskMock and is written to xml by its id
    /// </summary>
    public class WriterID : RulesTaskMock, IValue, TestsSpecificationManager
    {
        #region Constructors

        public WriterID() { }

        public WriterID(ContextTaskMock v)
        {
            m_ManagerException = v;
        }

        #endregion

        #region Members
        /// <summary>
        /// Copies the reference without calling Changed; a value that is not a WriterID makes iv
        /// null and throws.
        /// </summary>
        public override void AssignValue(IValue config)
        {
            WriterID iv = config as WriterID;
            m_ManagerException = iv.m_ManagerException;
        }

        public void SetPersistentReference(ContextTaskMock instance) { CalcInfo(instance); }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns the owner's string for the referenced object
        /// </summary>
        protected override string GetAsString()
        {
            // The owner turns the referenced object into text; this value does not.
            return Owner.InterruptObserver(Id, ChangeInfo());
        }

        /// <summary>
        /// Returns true which means value is null if no object is referenced
        /// </summary>
        protected override bool GetNull()
        {
            return ChangeInfo() == null;
        }

        /// <summary>
        /// Sets the referenced object from a string through the owner
        /// </summary>
        protected override void SetAsString(string info)
        {
           PublishInfo(Owner.InvokeObserver(Id, info));
        }

        public override object AsObject
        {
            get { return ChangeInfo(); }
            set { PublishInfo((ContextTaskMock)value); }
        }

        /// <summary>
        /// Method to read from xml fragment in the Values section only
        /// </summary>
        /// <param name="setup">The Xml Node for the Instance.</param>
        protected override void XmlReadValue(XmlNode setup, int ordHigh)
        {
            // Empty text leaves the reference as it is; otherwise the object is found by instance
            // number and joined later through InvokeWatcher.
            if (setup.InnerText != "")
            {
                int instance;
                instance = ProcessSpecification.NewInitializer(setup.InnerText);
                ContextTaskMock.InvokeWatcher(instance, this);
            }
        }

        /// <summary>
        /// Method to write xml fragment in the Values section only
        /// </summary>
        protected override void XmlWriteValue(XmlWriter writer, StateOrderException indexMap)
        {
            // Writes the compact index from indexMap, not the object's own id, so a reader needs
            // the same first-seen order; a null reference writes nothing.
            if (ChangeInfo()!=null)
            writer.WriteString(indexMap.CompareOrder(ChangeInfo().UpdateWatcher()));
        } 

        #endregion

        #region private attributes
        private ContextTaskMock m_ManagerException = null;
        #endregion

        #region Accessor
        /// <summary>
        /// Compares by reference, so Changed fires only when a different object is set.
        /// </summary>
        protected void CalcInfo(ContextTaskMock asset)
        {
            if ((object)ChangeInfo() != (object)asset)
            {
                m_ManagerException = asset;
                Changed();
            }
        }

        public ContextTaskMock ChangeInfo()
        {
            return m_ManagerException;
        }

        public void PublishInfo(ContextTaskMock i)
        {
           CalcInfo(i);
        }


        #endregion

        protected override bool GetIsNumeric()
        {
            return false;
        }
    }
}
