/*
 * Subclasses InterceptorTokenConfig and adds only a call to MockSerializerStatus.LoginTests in its
 * constructor.
 */
using CoilSelectorAssembly.Configurations;
using SelneRo.Managers;
using CoilSelectorAssembly.Messages;
using SelneRo.States;
using System.Xml.XPath;
using System.Net.Mime;
using System.Web;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Candidates;
using SelneRo.Serialization;
using RegValue = CoilSelectorAssembly.Mocks.RegValue;
using DescriptorRegValue = CoilSelectorAssembly.Mocks.RegValue;
using SelneRo.Select;
using SelneRo.Wrappers;
using CoilSelectorAssembly.Mocks;
using SelneRo.Database;
using VI = SelneRo.Select.Values.VI;
using ValueId = SelneRo.Select.Values.ValueId;
using CoilSelectorAssembly;

namespace SelneRo.Wrappers
{
	public class PolicyExceptionWrapper : InterceptorTokenConfig
	{
		/// <summary>
		/// The base constructor receives init unchanged and runs before this body.
		/// </summary>
		public PolicyExceptionWrapper(string init) : base(init)
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
