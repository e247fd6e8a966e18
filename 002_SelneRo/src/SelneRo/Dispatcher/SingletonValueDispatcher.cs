/*
 * A plain value holder for a string, two doubles and two bytes, filled from the constructor
 * arguments in order.
 */
using SelneRo.Filters;
using SelneRo.States;

namespace SelneRo.Dispatcher
{
	public struct SingletonValueDispatcher
	{
		public string procMapping;
		public double watcherValue;
		public double m_WrapperValue;
		public byte filterValue;
		public byte mappingValue;
		public SingletonValueDispatcher(string instance, double result, double control, byte counter2, byte pol3)
		{
			MockSerializerStatus.LoginTests();
			this.procMapping = instance;
			this.watcherValue = result;
			this.m_WrapperValue = control;
			this.filterValue = counter2;
			this.mappingValue = pol3;
		}
	}
}
