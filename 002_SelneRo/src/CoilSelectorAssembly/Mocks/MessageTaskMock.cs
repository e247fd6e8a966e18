/*
 * Wraps a ServiceRepository as a numeric, right-aligned value. Changes made through text, AsCurr,
 * AsObject or GetPage pass through ConnectPage. ConnectPage stores the new value and raises
 * Changed() only when the current value's InterruptDatabase check returns false. XML reading and
 * AssignValue set the field directly, with no notification.
 */
using System;
using System.Xml;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Select.Values;
using SelneRo.Listeners;
using SelneRo.States;
namespace CoilSelectorAssembly.Mocks
{
    public class MessageTaskMock : RulesTaskMock, IValue
    {
        private ServiceRepository _RepositoryRepository;
        protected override string GetAsString()
        {
            // Prints the value with PrintDatabase(0), followed by the suffix CustomizeTest gives
            // for the compare value.
            return _RepositoryRepository.PrintDatabase(0)
                + CustomizeTest(GetValueForCompare());
        }
        protected override bool GetShouldRightAlign()
        {
            return true;
        }
        protected override void SetAsString(string config)
        {
            // Everything from the first '(' on is dropped and the rest trimmed, so "12 (note)"
            // becomes "12".
            int idx = config.IndexOf('(');
            if (idx >= 0)
                config = config.Substring(0, idx).Trim();

            // Any exception from parsing is swallowed, leaving the stored value unchanged.
            try
            {
                GetPage(new ServiceRepository(config));
            }
            catch
            {
            }
        }
        protected void ConnectPage(ServiceRepository spec)
        {
            if (!SetupPage().InterruptDatabase(spec))
            {
                _RepositoryRepository = spec;
                Changed();
            }
        }
        protected override void XmlReadValue(XmlNode last, int previous_cust)
        {
            _RepositoryRepository = ServiceRepository.TestDatabase(last.InnerText);
        }
        protected override void XmlWriteValue(XmlWriter last, StateOrderException ord)
        {
            last.WriteString(ServiceRepository.ReflectDatabase(_RepositoryRepository));
        }
        public MessageTaskMock()
        {
            MockSerializerStatus.LoginTests();
        }
        public MessageTaskMock(ServiceRepository first)
        {
            MockSerializerStatus.LoginTests();

            _RepositoryRepository = first;
        }
        public override void AssignValue(IValue setup)
        {
            // Expects setup to be a MessageTaskMock.
            _RepositoryRepository = (setup as MessageTaskMock).SetupPage();
        }
        public override ServiceRepository AsCurr
        {
            get { return SetupPage(); }
            set { GetPage(value); }
        }
        public override object AsObject
        {
            get { return SetupPage(); }
            set { GetPage((ServiceRepository) value); }
        }
        public ServiceRepository SetupPage()
        {
            return _RepositoryRepository;
        }
        public void GetPage(ServiceRepository config)
        {
            ConnectPage(config);
        }
        protected override bool GetIsNumeric()
        {
            return true;
        }
    }
}
