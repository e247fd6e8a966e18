/*
 * Passes a message, and optionally an inner exception, through to the InterceptorTokenConfig base
 * constructor, then calls MockSerializerStatus.LoginTests.
 */
using SelneRo.States;
using System;

namespace CoilSelectorAssembly.Configurations
{
	public class RulesTokenConfig : InterceptorTokenConfig
	{
		public RulesTokenConfig(string message) : base(message)
		{
			MockSerializerStatus.LoginTests();
		}

		public RulesTokenConfig(string message, Exception innerException) : base(message, innerException)
		{
			MockSerializerStatus.LoginTests();
		}
	}
}
