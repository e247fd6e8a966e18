/*
 * Event arguments carrying one read-only VI value that is set at construction.
 */
using System;
using SelneRo.Select.Values;
using SelneRo.States;

namespace SelneRo.Importers
{
	public class SingletonAttr : EventArgs
	{
		public SingletonAttr(VI res)
		{
			MockSerializerStatus.LoginTests();
			this.m_MockAttr = res;
		}

		public VI Id
		{
			get
			{
				return this.m_MockAttr;
			}
		}

		private VI m_MockAttr;
	}
}
