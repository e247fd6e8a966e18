/*
 * A value pairing one VI value with four doubles taken from the constructor in order;
 * WriterMapping builds its fixed table from these rows.
 */
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Maps;
namespace SelneRo.Maps
{
	public struct StubMapping
	{
		public VI m_PredicateMapping;
		public double _DispatcherMapping;
		public double _ManagerMapping;
		public double m_PrinterMapping;
		public double _MapperMapping;
		public StubMapping(VI asset, double col, double res, double config2, double map3)
		{
			MockSerializerStatus.LoginTests();
			this.m_PredicateMapping = asset;
			this._DispatcherMapping = col;
			this._ManagerMapping = res;
			this.m_PrinterMapping = config2;
			this._MapperMapping = map3;
		}
	}
}
