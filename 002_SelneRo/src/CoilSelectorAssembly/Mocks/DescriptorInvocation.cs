/*
 * Reads and writes one VI value as an XML element named by the text
 * ImporterMessageConfig.InvokeGlobal(117010) returns. XmlReadValues turns the element text into
 * DynId, and XmlWriteValues writes DynId back with ValueId.ToXml.
 */
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo;
using SelneRo.Managers;
using SelneRo.Listeners;
using SelneRo.Serialization;
using SelneRo.Select;
using System.Xml;
using VI = SelneRo.Select.Values.VI;
using ValueId = SelneRo.Select.Values.ValueId;

namespace CoilSelectorAssembly.Mocks
{
	[VisitorInvocation("Dynamic")]
	public class DescriptorInvocation : ConfigMappingSerializer
	{

		string _ComparatorInvocation;
		public DescriptorInvocation()
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
			_ComparatorInvocation = CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(117010);

		}
		private VI m_MethodInvocation;
		public VI DynId { get { return m_MethodInvocation; } set { m_MethodInvocation = value; } }
		public override void Assign(ContextTaskMock task)
		{
			// The cast throws InvalidCastException unless task is a DescriptorInvocation; only the
			// VI is copied.
			m_MethodInvocation = ((DescriptorInvocation)task).m_MethodInvocation;
		}
		public override void XmlReadValues(XmlNode task, int insertTOKENAt)
		{
			string taskId;
			taskId = ChangeToken(task, _ComparatorInvocation);
			// Values of 1 or less go through ProcessSpecification.NewInitializer. Larger values
			// use ValueId.ParseXml, and a VI.Null result is reported to the observer with the
			// element text and that number, leaving DynId unchanged.
			if (insertTOKENAt <= 1)
			{
				DynId = (VI)ProcessSpecification.NewInitializer(taskId);
			}
			else
			{
				VI error = ValueId.ParseXml(taskId);
				if (error == VI.Null)
				{
					SelneRo.Dispatcher.ItemValueDispatcher.CustomizeObserver().InsertObserver(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(116884), Description,
																		task.InnerText, insertTOKENAt);
				}
				else
				{
					DynId = error;
				}
			}


		}
		public override void XmlWriteValues(XmlWriter def, StateOrderException cust)
		{
			def.WriteElementString(_ComparatorInvocation, ValueId.ToXml(DynId));
		}
	}
}
