/*
 * Holds one set of contact details (contact name, business name, address, phone, fax and email)
 * and exposes them through the IValue overrides of RulesTaskMock. Six private fields back six
 * properties, and XmlReadValue, XmlWriteValue and AssignValue all work on those same six pairs.
 * The read and write methods use the same six InvokeGlobal keys, so what XmlWriteValue emits,
 * XmlReadValue reads back into the same properties. The single-string view picks the business name
 * when it is not blank and the contact name otherwise, while the report view joins every non-blank
 * detail.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using SelneRo.Select.Values;
using CoilSelectorAssembly.Messages;
using System.Xml;
using CoilSelectorAssembly.Configurations;
using SelneRo.Wrappers;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Select;
using SelneRo.States;
using CoilSelectorAssembly.Mocks;


namespace CoilSelectorAssembly.Resolver
{
    public class ModelIdentifierResolver : RulesTaskMock, IValue
    {
        /// <summary>
        /// Appends each non-blank detail in a fixed order (contact, business, address, phone, fax,
        /// email), each preceded by the InvokeGlobal(7736) separator; phone and fax first go
        /// through format strings from ResetIdentifier. Example: with only ContactName "A" and
        /// Email "B" set, the text built is sep+"A"+sep+"B", which the last step trims to
        /// "A"+sep+"B".
        /// </summary>
        protected override string GetAsReportString()
        {
            string ad = "";
            if (ContactName.Trim() != "") ad += ImporterMessageConfig.InvokeGlobal(7736) + ContactName;
            if (BusinessName.Trim() != "") ad += ImporterMessageConfig.InvokeGlobal(7736) + BusinessName;
            if (Address.Trim() != "") ad += ImporterMessageConfig.InvokeGlobal(7736) + Address;
            if (Phone.Trim() != "") ad += ImporterMessageConfig.InvokeGlobal(7736) + string.Format(IdentifierExceptionWrapper.ResetIdentifier((XlFilterAction)9), Phone);
            if (Fax.Trim() != "") ad += ImporterMessageConfig.InvokeGlobal(7736) + string.Format(IdentifierExceptionWrapper.ResetIdentifier((XlFilterAction)0), Fax);
            if (Email.Trim() != "") ad += ImporterMessageConfig.InvokeGlobal(7736) + Email;
            // Drops the single leading separator; when every detail is blank the result stays the
            // empty string.
            if (ad != "") ad = ad.Remove(0, ImporterMessageConfig.InvokeGlobal(7736).Length);
            return ad;
        }
        protected override string GetAsString()
        {
            if (BusinessName.Trim() != "") return BusinessName;
            return ContactName;
        }
        /// <summary>
        /// Writes to the same field GetAsString reads, chosen by whether BusinessName is blank
        /// right now, so a set followed by a get returns the value just set.
        /// </summary>
        protected override void SetAsString(string value)
        {
            if (BusinessName.Trim() != "") BusinessName = value;
            else ContactName = value;
        }

        /// <summary>
        /// Looks the element up among the children of the node passed in; a missing
        /// element gives an empty string, not null.
        /// </summary>
        private string CreateInterpreter(XmlNode setup, string caller)
        {
            XmlNode a = setup.SelectSingleNode(caller);
            if (a != null) return a.InnerText;
            return "";
        }

        /// <summary>
        /// Every field is overwritten; an element missing from the node leaves its field empty
        /// rather than unchanged.
        /// </summary>
        protected override void XmlReadValue(XmlNode ident, int insert_ORDAt)
        {
            m_DicSpecification = CreateInterpreter(ident, ImporterMessageConfig.InvokeGlobal(137788));
            m_ContextSpecification = CreateInterpreter(ident, ImporterMessageConfig.InvokeGlobal(137802));
            listenerSpecification = CreateInterpreter(ident, ImporterMessageConfig.InvokeGlobal(137820));
            _RulesSpecification = CreateInterpreter(ident, ImporterMessageConfig.InvokeGlobal(137846));
            m_RegistrySpecification = CreateInterpreter(ident, ImporterMessageConfig.InvokeGlobal(137874));
            _ConnectionSpecification = CreateInterpreter(ident, ImporterMessageConfig.InvokeGlobal(137888));
        }
        /// <summary>
        /// Uses the same element keys as XmlReadValue, pairing each key with the same property, so
        /// output written here reads back unchanged.
        /// </summary>
        protected override void XmlWriteValue(XmlWriter value, StateOrderException result)
        {
            value.WriteElementString(ImporterMessageConfig.InvokeGlobal(137788), Phone);
            value.WriteElementString(ImporterMessageConfig.InvokeGlobal(137802), Address);
            value.WriteElementString(ImporterMessageConfig.InvokeGlobal(137820), ContactName);
            value.WriteElementString(ImporterMessageConfig.InvokeGlobal(137846), BusinessName);
            value.WriteElementString(ImporterMessageConfig.InvokeGlobal(137874), Email);
            value.WriteElementString(ImporterMessageConfig.InvokeGlobal(137888), Fax);
        }
        /// <summary>
        /// Precondition: info is a ModelIdentifierResolver; all six details are copied from it.
        /// </summary>
        public override void AssignValue(IValue info)
        {
            ModelIdentifierResolver a = info as ModelIdentifierResolver;
            m_DicSpecification = a.Phone;
            m_ContextSpecification = a.Address;
            listenerSpecification = a.ContactName;
            _RulesSpecification = a.BusinessName;
            m_RegistrySpecification = a.Email;
            _ConnectionSpecification = a.Fax;
        }

        /// <summary>
        /// The backing field names do not match their properties: m_DicSpecification is Phone,
        /// m_ContextSpecification Address, listenerSpecification ContactName, _RulesSpecification
        /// BusinessName, m_RegistrySpecification Email and _ConnectionSpecification Fax.
        /// </summary>
        private string m_DicSpecification;
        private string m_ContextSpecification;
        private string listenerSpecification;
        private string _RulesSpecification;
        private string m_RegistrySpecification;
        private string _ConnectionSpecification;
        public string ContactName { get { return listenerSpecification; } set { listenerSpecification = value; } }
        public string BusinessName { get { return _RulesSpecification; } set { _RulesSpecification = value; } }
        public string Phone { get { return m_DicSpecification; } set { m_DicSpecification = value; } }
        public string Fax { get { return _ConnectionSpecification; } set { _ConnectionSpecification = value; } }
        public string Email { get { return m_RegistrySpecification; } set { m_RegistrySpecification = value; } }
        public string Address { get { return m_ContextSpecification; } set { m_ContextSpecification = value; } }

        protected override bool GetIsNumeric()
        {
            return false;
        }

        /// <summary>
        /// Fields stay null until they are set, read from XML or assigned.
        /// </summary>
        public ModelIdentifierResolver()
        {
            MockSerializerStatus.LoginTests();
        }
    }



}
