/*
 * Carries one table row in public fields: a VI size and profile, a level, lower and upper integer
 * limits, and four factor/exponent pairs. The constructor calls MockSerializerStatus.LoginTests
 * and then copies its thirteen arguments into those fields one to one.
 */
using SelneRo.Select.Values;
using SelneRo.States;

namespace SelneRo.Wrappers
{
	/// <summary>
	/// Wrapping struct for returning specifications
	/// </summary>
	public struct RepositoryExceptionWrapper
	{

		public VI m_ImporterValue;
		public VI clientValue;
		public int ruleValue;
		public int serviceValue;
		public int _SetterValue;
		public double _BroadcasterValue;
		public double _FactoryValue;
		public double configValue;
		public double stateValue;
		public double _DescriptorValue;
		public double _ComparatorValue;
		public double methodValue;
		public double errorValue;
		/// <summary>
		/// Field names do not follow the parameter names: factor1 lands in _BroadcasterValue,
		/// exponent1 in _FactoryValue, and so on in declaration order.
		/// </summary>
		public RepositoryExceptionWrapper(VI size, VI profile, int level, int lowerLimit,
		int upperLimit, double factor1, double exponent1, double factor2, double exponent2,
		double factor3, double exponent3, double factor4, double exponent4)
		{
			MockSerializerStatus.LoginTests();
			m_ImporterValue = size;
			clientValue = profile;
			ruleValue = level;
			serviceValue = lowerLimit;
			_SetterValue = upperLimit;
			_BroadcasterValue = factor1;
			_FactoryValue = exponent1;
			configValue = factor2;
			stateValue = exponent2;
			_DescriptorValue = factor3;
			_ComparatorValue = exponent3;
			methodValue = factor4;
			errorValue = exponent4;
		}
	}
}
