/*
 * Holds a main string plus a filter flag, a second string, an integer and another flag, each with
 * a getter and setter. ToString and QueryInfo return the main string, and GetEmpty reports whether
 * it is empty. The constructor passes def to RunException and ivk2 to OrderException rather than
 * storing them itself.
 */
using CoilSelectorAssembly.Configurations;
using SelneRo.Managers;
using CoilSelectorAssembly.Messages;
using SelneRo.States;
using RegValue = CoilSelectorAssembly.Mocks.RegValue;
using CoilSelectorAssembly;
using System.Reflection.Emit;
using System.Drawing.Text;
using SelneRo.Candidates;
using CoilSelectorAssembly.Exceptions;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select;
using DescriptorRegValue = CoilSelectorAssembly.Mocks.RegValue;
using System.Xml.Serialization;
using SelneRo.Listeners;
using SelneRo.Wrappers;
using ICSharpCode.SharpZipLib.Zip;

namespace SelneRo.Database
{
	public class CustomerRepositoryEntry : DescriptorRegValue
	{
		private string m_ErrorInvocation; 
		private bool _EventInvocation;
		private string structInvocation;
		private int m_AuthenticationInvocation;
		private bool templateInvocation;
		/// <summary>
		/// String == compares contents, so a null main string gives false here.
		/// </summary>
		protected override bool GetEmpty()
		{
			return m_ErrorInvocation == "";
		}
		/// <summary>
		/// The integer and the second flag stay 0 and false until EnableInfo or CreateInfo sets
		/// them.
		/// </summary>
		public CustomerRepositoryEntry(string def, string cust, bool isfilter = false, string ivk2 = "", string selection3 = "")
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
			RunException(def);
			PrepareInfo(cust);
			_EventInvocation = isfilter;
			OrderException(ivk2);
			structInvocation = selection3;
		}
		/// <summary>
		/// Returns null when PrepareInfo was given null.
		/// </summary>
		public override string ToString()
		{
			return m_ErrorInvocation;
		}
		public string QueryInfo()
		{
			return m_ErrorInvocation;
		}

		public void PrepareInfo(string value)
		{
			m_ErrorInvocation = value;
		}
		public string CountInfo()
		{
			return structInvocation;
		}

		public void LoginInfo(string instance)
		{
			structInvocation = instance;
		}
		public bool RegisterInfo()
		{
			return _EventInvocation;
		}

		public void InsertInfo(bool comparetask)
		{
			_EventInvocation = comparetask;
		}



		public int ValidateInfo()
		{
			return m_AuthenticationInvocation;
		}

		public void EnableInfo(int i_start)
		{
			m_AuthenticationInvocation= i_start;
		}

		public bool InstantiateInfo()
		{
			return templateInvocation;
		}

		public void CreateInfo(bool islast)
		{
			templateInvocation = islast;
		}
	}
}
