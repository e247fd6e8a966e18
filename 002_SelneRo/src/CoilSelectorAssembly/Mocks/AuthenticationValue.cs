/*
 * Holds a name, a description and an array of doubles in public fields, which the constructor sets
 * after calling MockSerializerStatus.LoginTests.
 */
using SelneRo.States;

namespace CoilSelectorAssembly.Mocks
{
	/// <summary>
	/// Logistics info field.
	/// </summary>
	public struct AuthenticationValue 
	{
		public string _TemplateValue;
		public string exporterValue;
		public double[] customerValue;
		public AuthenticationValue(string name, string description, double[] values)
		{
			MockSerializerStatus.LoginTests();
			_TemplateValue = name;
			exporterValue = description;
			customerValue = values;
		}
	}
}
