/*
 * Holds one VI selection out of a list of allowed choices and converts it to and from text and XML
 * through ValueId descriptions. Every public setter goes through VisitToken to UpdateToken, which
 * stores the value and calls Changed only when it differs. Text input is matched against each
 * choice's description, optionally after Owner adjusts the descriptions or the input. Replacing
 * the choice list through LogoutToken moves the value to the first choice when the list is not
 * empty.
 */
using System;
using System.Xml;

using SelneRo.Select.Values;

using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Mocks;
using SelneRo.Dispatcher;
using SelneRo.Managers;
using SelneRo.States;
using IValue = SelneRo.Select.Values.IValue;

namespace CoilSelectorAssembly.Exceptions {

	[XmlName("StopSwitcher")]
	public class ConfigOrderException : RulesTaskMock, IValue {
		private VI setter;
		private HelperTokenConfig m_DecoratorTest;

		private void LogoutToken (HelperTokenConfig value) {
			m_DecoratorTest = value;
			// A null or empty list leaves setter unchanged, so the parameterless constructor keeps
			// the default VI.
			if (m_DecoratorTest != null && m_DecoratorTest.Count > 0) {
				setter = m_DecoratorTest[0];
			}
		}

		protected override string GetAsString () {
			return ValueId.GetDescription(ComputeToken());
		}

		protected override void SetAsString (string info) {
			// Passing true skips Owner's adjustment of descriptions, so only the plain
			// descriptions are compared.
			VI reference = RestartToken(info, true);
			if (reference != VI.InvalidId) {
				VisitToken(reference);
			}
		}

		protected void UpdateToken (VI reference) {
			if (ComputeToken() != reference) {
				setter = reference;
				Changed();
			}
		}

		protected override void XmlReadValue (XmlNode item, int predsize) {
			// When predsize is 1 or less, the text is converted by
			// ProcessSpecification.NewInitializer instead of ValueId.ParseXml.
			if (predsize <= 1) {
				setter = (VI)ProcessSpecification.NewInitializer(item.InnerText);
				return;
			}
			VI reference = ValueId.ParseXml(item.InnerText);
			// Unparsable text is reported through the dispatcher and the previous value is kept.
			if (reference == VI.InvalidId) {
				ItemValueDispatcher.CustomizeObserver().InsertObserver(ImporterMessageConfig.InvokeGlobal(112114), base.Description, item.InnerText, predsize);
				return;
			}
			setter = reference;
		}

		public VI RestartToken (string reference, bool ismap = false) {
			// Returns the first choice whose description matches exactly, or InvalidId when none
			// does.
			foreach (VI value in m_DecoratorTest) {
				string description = ValueId.GetDescription(value);
				if (Owner != null && !ismap) {
					Owner.RestartObserver(this, ref description);
				}
				if (description == reference) return value;
			}
			return VI.InvalidId;
		}

		protected override void SetAsStringWithOverride (string last) {
			VI val = RestartToken(last, false);
			if (val != VI.InvalidId) {
				VisitToken(val);
				return;
			}
			// Second attempt: Owner may rewrite the input, which is then matched against the
			// unadjusted descriptions.
			if (Owner != null) {
				Owner.PrintObserver(this, ref last);
				val = RestartToken(last, true);
				if (val != VI.InvalidId) {
					VisitToken(val);
				}
			}
		}

		protected override void XmlWriteValue (XmlWriter init, StateOrderException caller) {
			init.WriteString(ValueId.ToXml(ComputeToken()));
		}

		public ConfigOrderException () {
			MockSerializerStatus.LoginTests();
			LogoutToken(new HelperTokenConfig());
		}

		public ConfigOrderException (params VI[] choices) {
			MockSerializerStatus.LoginTests();
			LogoutToken(new HelperTokenConfig(choices));
		}

		public override void Assign (RulesTaskMock source) {
			base.Assign(source);
			// Clones the list so the two objects do not share it; source must be a
			// ConfigOrderException.
			m_DecoratorTest = (HelperTokenConfig)(source as ConfigOrderException).m_DecoratorTest.Clone();
		}

		public override void AssignValue (IValue task) {
			// Writes setter directly, so Changed is not raised.
			setter = (task as ConfigOrderException).ComputeToken();
		}

		public bool PrintToken () {
			return ReflectToken().IndexOf(ComputeToken()) != -1;
		}

		public override VI AsId {
			get { return ComputeToken(); }
			set { VisitToken(value); }
		}

		public override object AsObject {
			get { return ComputeToken(); }
			set { VisitToken((VI)value); }
		}

		[VariableSpecAccessor]public HelperTokenConfig ReflectToken() {
			return m_DecoratorTest;
		}

		[VariableSpecAccessor]public void TestToken(HelperTokenConfig res) {
			LogoutToken(res);
		}

		[VariableSpecAccessor]public VI ComputeToken() {
			return setter;
		}

		[VariableSpecAccessor]public void VisitToken(VI v) {
			UpdateToken(v);
		}

		protected override bool GetIsNumeric () {
			return false;
		}
	}
}
