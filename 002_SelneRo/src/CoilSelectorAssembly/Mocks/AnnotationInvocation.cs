/*
 * Holds two strings and an array of doubles, all set once by the constructor after it calls
 * MockSerializerStatus.LoginTests.
 */
using SelneRo.States;

namespace CoilSelectorAssembly.Mocks
{
	public struct AnnotationInvocation
	{
		public string m_FieldInvocation;
			public string _ObjectInvocation;
			public double[] m_ContainerInvocation;

			public AnnotationInvocation(string param, string token, double[] comp)
			{
				MockSerializerStatus.LoginTests();
				m_FieldInvocation = param;
				_ObjectInvocation = token;
				m_ContainerInvocation = comp;
			}
	}
} // namespace CoilSelectorAssembly.Mocks
