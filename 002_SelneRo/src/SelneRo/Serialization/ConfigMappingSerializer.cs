/*
 * Holds one price entry made of two ServiceRepository values and a description. These are read
 * from and written to XML as three child elements whose names come from
 * ImporterMessageConfig.InvokeGlobal. Assign copies all three fields from another entry, and
 * CalcToken compares two entries by quote flag, description and both repositories. IsQuote,
 * IsUserInput and GetReportDescription are virtual, so subclasses can change the comparison and
 * the text CountToken reports.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

using SelneRo.Listeners;
using SelneRo.Serialization;
using CoilSelectorAssembly.Exceptions;
namespace SelneRo.Serialization
{
    [SelneRo.Listeners.VisitorInvocation("Price")]
    public class ConfigMappingSerializer : CoilSelectorAssembly.Mocks.ContextTaskMock
    {
        private ServiceRepository _ListenerTest;
        private ServiceRepository rulesTest;
        private string registryTest;  

        public ServiceRepository PublishToken()
        {
            return _ListenerTest;
        }

        public void DestroyToken(ServiceRepository value)
        {
            _ListenerTest = value;
        }

        public ServiceRepository ConcatToken()
        {
            return rulesTest;
        }

        public void ManageToken(ServiceRepository v)
        {
            rulesTest = v;
        }

        public string Description
        {
            get { return registryTest; }
            set { registryTest = value; }
        }

        /// <summary>
        /// Returns GetReportDescription, so a subclass override changes this text while Description
        /// itself stays the same.
        /// </summary>
        public string CountToken()
        {
            return GetReportDescription();
        }
        
        /// <summary>
        /// The key must be a ConfigMappingSerializer, or the cast throws InvalidCastException.
        /// </summary>
        public override void Assign(CoilSelectorAssembly.Mocks.ContextTaskMock key)
        {
            _ListenerTest = ((ConfigMappingSerializer)key)._ListenerTest;
            rulesTest = ((ConfigMappingSerializer)key).rulesTest;
            registryTest = ((ConfigMappingSerializer)key).registryTest;
        }

        /// <summary>
        /// Returns true for this class and for any subclass that doesn't override it.
        /// </summary>
        protected override bool ExcludeFromWrite()
        {
            return true;
        }

        protected virtual String GetReportDescription()
        {            
                return Description;            
        }

        /// <summary>
        /// A match needs equal IsQuote results, descriptions equal ignoring case ("Coil" matches
        /// "COIL"), and InterruptDatabase true for the PublishToken values and then for the
        /// ConcatToken values. The second repository check runs only if the first passes. A null
        /// Description on this entry, or a null asset, throws NullReferenceException.
        /// </summary>
        public bool CalcToken(ConfigMappingSerializer asset)
        {
            if (IsQuote() == asset.IsQuote() &&
                Description.Equals(asset.Description, StringComparison.OrdinalIgnoreCase))
            {
                ServiceRepository D = PublishToken();
                if (D.InterruptDatabase(asset.PublishToken()))
                {
                    return ConcatToken().InterruptDatabase(asset.ConcatToken());
                }

            }

            return false;

        }

        /// <summary>
        /// Both flags are false here; CalcToken treats entries whose IsQuote results differ as
        /// unequal.
        /// </summary>
        public virtual Boolean IsQuote()
        {
            return false;
        }

        public virtual Boolean IsUserInput()
        {
            return false;
        }

        /// <summary>
        /// The text of the child element named b of the line's element; a missing node gives "".
        /// </summary>
        protected string ChangeToken(XmlNode last, string b)
        {
            // b is evaluated as an XPath expression relative to last, and only the first matching
            // node is used.
            XmlNode node_code = last.SelectSingleNode(b);

            if (node_code != null)
            {
                return node_code.InnerText;
            }

            return "";
        }

        public override void XmlReadValues(XmlNode info, int versionpred)
        {
           

            // Each element's text is turned into a repository by ServiceRepository.TestDatabase,
            // under the same element names XmlWriteValues uses.
            DestroyToken(ServiceRepository.TestDatabase(ChangeToken(info, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2928))));
            ManageToken(ServiceRepository.TestDatabase(ChangeToken(info, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2940))));
            Description = ChangeToken(info, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(108280));
            
        }

        public override void XmlWriteValues(XmlWriter reference, StateOrderException result)
        {
            
            // Writes the three element names XmlReadValues reads, turning each repository into
            // text with ServiceRepository.ReflectDatabase.
            reference.WriteElementString(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2928), ServiceRepository.ReflectDatabase(PublishToken()));
            reference.WriteElementString(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2940), ServiceRepository.ReflectDatabase(ConcatToken()));
            reference.WriteElementString(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(108280), Description);
            
        }
    }
}
