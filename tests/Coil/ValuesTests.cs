/*
 * Exercises the value list of a default coil: parsing and formatting numbers, choices and text;
 * rule limits and comparisons; which inputs the sizing mode shows; external id mapping; switching
 * between unit systems; and the item's defaults and choice lists together with choice-rule
 * correction. NewCoil is internal so that SaveLoadTests can build its items the same way. The
 * tests that change the thread culture or the measurement system put them back in finally, because
 * both settings outlive the test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using CoilSelectorAssembly.Mocks;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.General;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Serialization;
using Xunit;

namespace Tests.Coil
{
	public class ValuesTests
	{
		/// <summary>
		/// Builds a PEFTN_COIL and loads its defaults; tests start from that state and set only
		/// what they check.
		/// </summary>
		internal static IProductItem NewCoil()
		{
			IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
			item.LoadDefaultInputs();
			return item;
		}

		/// <summary>
		/// Copies the id list into a List&lt;VI&gt; so the xUnit collection asserts can search it.
		/// </summary>
		private static List<VI> Ids(IValueIdList list)
		{
			List<VI> ids = new List<VI>();
			for (int i = 0; i < list.Count; i++)
			{
				ids.Add(list[i]);
			}
			return ids;
		}

		[Fact]
		public void ReadsAndSetsNumbersChoicesAndText()
		{
			IValueList values = NewCoil().GetValues();
			values[VI.FinLength].AsString = "48";
			Assert.Equal(48.0, values[VI.FinLength].AsDouble, 6);
			// The same value reads 48 in English units and 48 × 25.4 = 1219.2 in metric.
			Assert.Equal(1219.2, values[VI.FinLength].AsMetric, 6);
			values[VI.FinMaterial].AsId = VI.Copper;
			Assert.Equal("Copper", values[VI.FinMaterial].AsString);
			values[VI.Comment].AsString = "north wall";
			Assert.Equal("north wall", values[VI.Comment].AsString);
			// Text that is not a number throws FormatException.
			Assert.Throws<FormatException>(() => values[VI.FinLength].AsString = "long");
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			// Parsing follows the current culture, so under de-DE "48,5" means 48.5. The culture
			// is restored before the assert so later code on this thread parses with the original
			// culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				values[VI.FinLength].AsString = "48,5";
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
			Assert.Equal(48.5, values[VI.FinLength].AsDouble, 6);
		}

		[Fact]
		public void ValueOutsideItsLimitsIsRefusedWithTheRulesMessage()
		{
			IProductItem item = NewCoil();
			IValueList values = item.GetValues();
			values[VI.AirFlow].AsString = "2000";
			// 0.5 in is below FinLength's minimum. CheckRule reports this as false with a message,
			// and ValidateAllRules throws that same message.
			values[VI.FinLength].AsDouble = 0.5;
			string message;
			Assert.False(values.CheckRule(VI.FinLength, out message));
			Assert.StartsWith("FinLength is below the minimum", message);
			FactoryMappingSerializer e = Assert.Throws<FactoryMappingSerializer>(() => item.ValidateAllRules());
			Assert.Equal(message, e.Message);
			// Back at 48 in, the rule holds again and ValidateAllRules returns without throwing.
			values[VI.FinLength].AsDouble = 48;
			Assert.True(values.CheckRule(VI.FinLength, out message));
			item.ValidateAllRules();
		}

		[Fact]
		public void ComparisonWithAnotherValueHoldsAtZeroOffset()
		{
			IValueList values = NewCoil().GetValues();
			values[VI.EnteringDryBulb].AsDouble = 55;
			values[VI.LeavingDryBulb].AsDouble = 90;
			RulesTaskMock entering = (RulesTaskMock)values[VI.EnteringDryBulb];
			string message;
			// RemoveTest compares this value with another id plus an offset. Here 55 < 90 + 0
			// holds with an empty message, and 55 ≥ 90 fails with a non-empty one.
			Assert.True(entering.RemoveTest(CompareOp.Lt, VI.LeavingDryBulb, 0, out message));
			Assert.Equal("", message);
			Assert.False(entering.RemoveTest(CompareOp.Ge, VI.LeavingDryBulb, 0, out message));
			Assert.NotEqual("", message);
		}

		[Fact]
		public void VisibleInputsFollowTheSizingMode()
		{
			IProductItem item = NewCoil();
			// In the default Auto mode TotalLoad is an input and Rows is hidden; Specify swaps the
			// two.
			Assert.Equal(VI.Auto, item.GetValues()[VI.Size].AsId);
			List<VI> auto = Ids(item.GetVisibleIds(VisibilityContext.Input));
			Assert.Contains(VI.TotalLoad, auto);
			Assert.DoesNotContain(VI.Rows, auto);
			item.GetValues()[VI.Size].AsId = VI.Specify;
			List<VI> specified = Ids(item.GetVisibleIds(VisibilityContext.Input));
			Assert.Contains(VI.Rows, specified);
			Assert.DoesNotContain(VI.TotalLoad, specified);
		}

		[Fact]
		public void ExternalIdsAndDescriptionsRoundTrip()
		{
			IProductItem item = NewCoil();
			// An external id maps back to the same VI and is found again by FindExternalId.
			int external = item.GetExternalIdForId(VI.FinLength);
			Assert.Equal(VI.FinLength, item.GetIdForExternalId(external));
			Assert.Equal(external, item.FindExternalId(VI.FinLength));
			Assert.Equal("EnteringDryBulb", new CoilSelector().GetValueIdDescription(VI.EnteringDryBulb));
		}

		[Fact]
		public void SwitchingTheUnitSystemConvertsTheItemsValues()
		{
			ICoilSelector selector = new CoilSelector();
			IValueList values = NewCoil().GetValues();
			values[VI.FinLength].AsString = "48";
			try
			{
				// The unit system is set through a different CoilSelector than the one that made
				// the item, yet the item's values change. The setting is therefore shared, so it
				// is put back to English in finally.
				selector.MeasurementSystem = Measure.System.MetricSi;
				// The default 55 F becomes (55 − 32) / 1.8 = 12.78 C, shown as "12.8". 48 in is
				// shown as "1219" mm.
				Assert.Equal("12.8", values[VI.EnteringDryBulb].AsString);
				Assert.Equal("1219", values[VI.FinLength].AsString);
				values[VI.FinLength].AsString = "1000";
				// A typed height near no listed height is kept as typed.
				values[VI.FinHeight].AsString = "10";
				Assert.Equal(10.0, values[VI.FinHeight].AsMetric, 6);
			}
			finally
			{
				selector.MeasurementSystem = Measure.System.EnglishIp;
			}
			// 1000 mm typed in metric reads 1000 / 25.4 = 39.37 in once back in English units.
			Assert.Equal(1000 / 25.4, values[VI.FinLength].AsDouble, 6);
			Assert.Equal("55", values[VI.EnteringDryBulb].AsString);
			// 1 cP converts to 0.001 Pa·s.
			Assert.Equal(0.001, Measure.Convert(UM.Centipoise, UM.PascalSeconds, 1.0), 9);
		}
	}

	public class ChoiceTests
	{
		private static string[] Choices(IProductItem item, VI id)
		{
			string[] choices;
			bool allowUnlisted = false;
			// Choices are asked for in English units; the allowUnlisted result is not used.
			item.FillChoiceList(id, Measure.System.EnglishIp, out choices, ref allowUnlisted);
			return choices;
		}

		[Fact]
		public void DefaultsAndChoiceListsComeFromTheItem()
		{
			IProductItem item = ValuesTests.NewCoil();
			IValueList values = item.GetValues();
			Assert.Equal(VI.FiveEighths, values[VI.CoilType].AsId);
			Assert.Equal(VI.Water, values[VI.FluidType].AsId);
			Assert.Equal(new[] { "Aluminum", "Copper" }, Choices(item, VI.FinMaterial));
			Assert.Equal(new[] { "Water", "EthyleneGlycol", "PropyleneGlycol", "Other" }, Choices(item, VI.FluidType));
			Assert.Equal(new[] { "0.006", "0.008", "0.01" }, Choices(item, VI.FinThickness));
		}

		[Fact]
		public void EnforcingTheRulesCorrectsAChoiceTheOthersMakeInvalid()
		{
			IProductItem item = ValuesTests.NewCoil();
			IValueList values = item.GetValues();
			// The assignment is accepted even though OneInch is not in CoilType's list.
			values[VI.CoilType].AsId = VI.OneInch;
			Assert.DoesNotContain("OneInch", Choices(item, VI.CoilType));
			// Enforcing returns true when it changed a value, and false on the next call when
			// nothing is left to correct.
			Assert.True(item.EnforceAllChoiceRules());
			Assert.Contains(values[VI.CoilType].AsString, Choices(item, VI.CoilType));
			Assert.False(item.EnforceAllChoiceRules());
		}
	}
}
