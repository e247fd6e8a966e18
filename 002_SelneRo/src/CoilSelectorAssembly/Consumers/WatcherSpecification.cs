/*
 * Holds one string value that is read from and written to a single XML element, and reports itself
 * as both a quote and user input. Reading, writing and Assign all go through the one private
 * field. The report text is that value, a looked-up string and Description joined in that order.
 */
using System.Xml;
using CoilSelectorAssembly.Configurations;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Listeners;
using SelneRo.Serialization;

namespace CoilSelectorAssembly.Consumers
{
	[VisitorInvocation("Quote")]
	public class WatcherSpecification : ConfigMappingSerializer
	{
		private string _FilterSpecification;

		[System.Runtime.CompilerServices.SpecialName]
		public string SetInterpreter()
		{
			return _FilterSpecification;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void ForgotInterpreter(string item)
		{
			this._FilterSpecification = item;
		}

		public override void Assign(ContextTaskMock last)
		{
			// The cast throws InvalidCastException if last is not a WatcherSpecification, so only
			// instances of this class can be assigned from each other.
			_FilterSpecification = ((WatcherSpecification)last)._FilterSpecification;
		}

		protected override bool ExcludeFromWrite() { return false; }

		protected override string GetReportDescription()
		{
			return SetInterpreter() + ImporterMessageConfig.InvokeGlobal(2804)
				+ this.Description;
		}

		public override bool IsQuote()
		{
			return true;
		}

		public override bool IsUserInput()
		{
			return true;
		}

		public override void XmlReadValues(XmlNode param, int version_col)
		{
			// The element name read here matches the one written in XmlWriteValues, so a written
			// value reads back unchanged; version_col is not used.
			ForgotInterpreter(ChangeToken(param,
				ImporterMessageConfig.InvokeGlobal(128462)));
		}

		public override void XmlWriteValues(XmlWriter last, StateOrderException map)
		{
			last.WriteElementString(
				ImporterMessageConfig.InvokeGlobal(128462), SetInterpreter());
		}


		public WatcherSpecification() {
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
