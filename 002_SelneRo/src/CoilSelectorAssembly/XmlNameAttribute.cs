using System;

namespace CoilSelectorAssembly
{
	// The XML tag under which a class or field is saved.
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class XmlNameAttribute : Attribute
	{
		public XmlNameAttribute(string xmlTag)
		{
			XmlTag = xmlTag;
		}

		public string XmlTag { get; private set; }
	}
}
