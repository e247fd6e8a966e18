using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using CoilSelectorAssembly.Mocks;
using CoilSelectorAssembly.Rules;
using SelneRo.Roles;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Structs;

namespace SelneRo.Select.CoilSelectorAssembly
{
	/// <summary>
	/// Creates product items by their persistent tag and holds the process-wide unit system.
	/// </summary>
	public static class ProductItemFactory
	{
		public static IProductItem CreateProductItem(string tagName)
		{
			Type type = ContextTaskMock.DefineWatcher(tagName);
			if (type == null)
			{
				throw new GetterExceptionStruct(1015, tagName);
			}
			try
			{
				return (IProductItem)Activator.CreateInstance(type);
			}
			catch (TargetInvocationException e)
			{
				// The constructor's own error (a refused licence, say) is the caller's answer.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static IProductItems CreateProductItemList(IProductItem first = null)
		{
			ManagerIssuerRule list = new ManagerIssuerRule();
			if (first != null)
			{
				list.Add(first);
			}
			return list;
		}

		public static Measure.System MeasurementSystem
		{
			get { return Observer.InsertWrapper(); }
			set { Observer.IncludeWrapper(value); }
		}
	}
}
