/*
 * Holds one boolean setting and converts it to and from text, XML and the generic IValue
 * accessors. Every public setter goes through NewAdvisor, so Changed() fires only on a real
 * change; the constructors, XML reading and AssignValue write the field directly and do not call
 * Changed().
 */
using System;
using System.Linq;
using System.Xml;
using SelneRo.Candidates;
using SelneRo.Roles;
using CoilSelectorAssembly.Mocks;
using SelneRo.Managers;
using SelneRo.Select.Values;
using SelneRo.Wrappers;
using SelneRo.States;
using SelneRo.Maps;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Configurations;


namespace CoilSelectorAssembly.Configurations
{
    public class RegistryTokenConfig : RulesTaskMock, IValue
    {
        private bool _ContextRepository;


        protected override string GetAsString()
        {
            return ResetAdvisor() ? IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.true_str) :
                IdentifierExceptionWrapper.ResetIdentifier(XlFilterAction.false_str);
        }


        protected override void SetAsString(string config)
        {
            // Empty text gives false; otherwise only the first character counts, so "Yes", "true"
            // and "T" give true and "no", "1" or " y" give false.
            ReadAdvisor(config.Length > 0 && new[] { 'y', 'Y', 't', 'T' }.Contains(config[0]));
        }
        public RegistryTokenConfig()
        {
            MockSerializerStatus.LoginTests();
        }
        public RegistryTokenConfig(bool acceptvar1)
        {
            MockSerializerStatus.LoginTests();
            _ContextRepository = acceptvar1;
        }


        /// <summary>
        /// Changed() is called only when the value differs, so setting true twice raises one
        /// notification.
        /// </summary>
        protected void NewAdvisor(bool isident)
        {
            if (ResetAdvisor() != isident)
            {
                _ContextRepository = isident;
                Changed();
            }
        }

        protected override void XmlReadValue(XmlNode setup, int colPosition)
        {
            // Assigns the field directly without Changed(), so loading from XML does not count as
            // an edit.
            _ContextRepository = ProcessSpecification.InitInterpreter(setup.InnerText);
        }

        protected override void XmlWriteValue(XmlWriter first, StateOrderException reg)
        {
            first.WriteString(ProcessSpecification.ReadInitializer(ResetAdvisor()));
        }
        public override void AssignValue(IValue param)
        {
            // The as-cast yields null for any other IValue type, and the member call then throws
            // NullReferenceException; Changed() is not called here either.
            _ContextRepository = (param as RegistryTokenConfig).ResetAdvisor();
        }

        public override bool AsBool
        {
            get
            {
                return ResetAdvisor();
            }
            set
            {
                ReadAdvisor(value);
            }
        }

        public override object AsObject
        {
            get
            {
                return ResetAdvisor();
            }
            set
            {
                ReadAdvisor((bool)value);
            }
        }

        protected override bool GetIsNumeric()
        {
            return false;
        }
        public bool ResetAdvisor()
        {
            return _ContextRepository;
        }
        public void ReadAdvisor(bool overridev)
        {
            NewAdvisor(overridev);
        }
    }
}
