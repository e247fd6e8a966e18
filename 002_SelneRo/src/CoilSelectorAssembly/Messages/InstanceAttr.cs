/*
 * Event arguments for ValueId.GetDescription, carrying a read-only VI id and a Description that
 * handlers may set.
 */
using System;
using SelneRo.Select.Values;
using SelneRo.States;

namespace CoilSelectorAssembly.Messages
{
	public class InstanceAttr : EventArgs
	{
		public InstanceAttr(VI asset, string attr)
		{
			MockSerializerStatus.LoginTests();
			this.m_AccountAttr = asset;
			this.m_ItemAttr = attr;
		}

		public VI Id
		{
			get
			{
				return this.m_AccountAttr;
			}
		}

		public string Description
		{
			get
			{
				return this.m_ItemAttr;
			}
			// Leaving Description null makes GetDescription fall back to ToXml.
			set
			{
				this.m_ItemAttr = value;
			}
		}
		private VI m_AccountAttr;

		private string m_ItemAttr = null;
	}
}
