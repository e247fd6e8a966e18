using System;
using System.Collections;
using CoilSelectorAssembly.Configurations;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.ProductItems;
using SelneRo.Structs;
using Xunit;

namespace Tests.Coil
{
	public class FactoryTests
	{
		[Fact]
		public void CreatesCoilByTag()
		{
			IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
			Assert.Equal("CoilSelectorAssembly.Consumers.InterpreterIssuerConsumer", item.GetType().FullName);
		}

		[Fact]
		public void UnknownTagIsRefused()
		{
			GetterExceptionStruct e = Assert.Throws<GetterExceptionStruct>(() => new CoilSelector().CreateProduct("NO_SUCH_ITEM"));
			Assert.Equal(1015, e.Code);
		}

		[Fact]
		public void ItemListAddsCountsIndexesEnumeratesAndClears()
		{
			ICoilSelector selector = new CoilSelector();
			IProductItem first = selector.CreateProduct("PEFTN_COIL");
			IProductItem second = selector.CreateProduct("PEFTN_COIL");
			IProductItems list = selector.CreateProductItemList(first);
			list.Add(second);
			Assert.Equal(2, list.Count);
			Assert.Same(second, list[1]);
			IProductItemsEnum items = list.GetEnumerator();
			Assert.True(items.MoveNext());
			Assert.Same(first, items.Current);
			Assert.True(items.MoveNext());
			Assert.Same(second, items.GetCurrent());
			Assert.False(items.MoveNext());
			IEnumerator viaCom = list._NewEnum();
			Assert.True(viaCom.MoveNext());
			Assert.Same(first, viaCom.Current);
			list.Clear();
			Assert.Equal(0, list.Count);
			Assert.Equal(0, selector.CreateProductItemList().Count);
		}
	}

	public class LicenceTests
	{
		[Theory]
		[InlineData("RSCoil")]
		[InlineData("RSFinAndTubeDesign")]
		public void LicensedItemsAreRefusedWithoutTheKey(string tag)
		{
			Exception e = Assert.ThrowsAny<Exception>(() => new CoilSelector().CreateProduct(tag));
			Assert.Equal(ImporterMessageConfig.InvokeGlobal(674), e.Message);
		}

		[Fact]
		public void CoilIsCreatedAndRatedWithoutAKey()
		{
			IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
			item.LoadDefaultInputs();
			item.GetValues()[SelneRo.Select.Values.VI.FinLength].AsString = "48";
			item.GetValues()[SelneRo.Select.Values.VI.AirFlow].AsString = "2000";
			try
			{
				item.Rate();
			}
			catch (Exception e)
			{
				Assert.NotEqual(ImporterMessageConfig.InvokeGlobal(674), e.Message);
				Assert.NotEqual(ImporterMessageConfig.InvokeGlobal(586), e.Message);
			}
			Assert.True(item.GetValues()[SelneRo.Select.Values.VI.TotalCapacity].AsDouble > 0);
		}

		[Fact]
		public void WrongKeyIsRefused()
		{
			SelneRo.Select.CoilSelectorAssembly.CoilSelectorAssembly.ActivationKey = SelneRo.Select.CoilSelectorAssembly.CoilSelectorAssembly.SessionKey + 1L;
			try
			{
				Exception e = Assert.ThrowsAny<Exception>(() => new CoilSelector().CreateProduct("RSCoil"));
				Assert.Equal(ImporterMessageConfig.InvokeGlobal(674), e.Message);
			}
			finally
			{
				SelneRo.Select.CoilSelectorAssembly.CoilSelectorAssembly.ActivationKey = 0;
			}
		}
	}
}
