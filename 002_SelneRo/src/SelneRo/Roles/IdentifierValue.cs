/*
 * Adapts a SchemaAttr as a value with no string form. XML reading, writing and assignment all
 * delegate to the wrapped SchemaAttr, which AsList also returns.
 */
using System;
using System.Xml;
using SelneRo.Maps;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Structs;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Exceptions;

namespace SelneRo.Roles
{
    public class IdentifierValue : RulesTaskMock, IValue
    {
        SchemaAttr tokenValue;

        protected override string GetAsString()
        {
            return "";
        }

        /// <summary>
        /// Ignores the text, consistent with the empty string form.
        /// </summary>
        protected override void SetAsString(string ident)
        {
        }

		protected override void XmlReadValue(XmlNode instance, Int32 connection_end)
        {
			NewException().XmlReadValues(instance, connection_end);
        }

        protected override void XmlWriteValue(XmlWriter param, StateOrderException connection)
        {
            NewException().XmlWriteValues(param, connection);
        }

        public IdentifierValue(SchemaAttr i)
        {
            tokenValue = i;
        }

        /// <summary>
        /// setup must be an IdentifierValue. Any other value makes the as-cast null, and the call
        /// then throws NullReferenceException.
        /// </summary>
        public override void AssignValue(IValue setup)
        {
            NewException().Assign(((setup as IdentifierValue).NewException()));
        }

		public override ICustomPersistentList AsList
		{
			get
			{
				return tokenValue;
			}
		}


		public SchemaAttr NewException()
		{
			return tokenValue;
		}

		


        protected override bool GetIsNumeric()
        {
            return false;
        }
    }
}
