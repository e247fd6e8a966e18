using System;
using SelneRo.Filters;
using SelneRo.Identifiers;
using SelneRo.Select.CoilSelectorAssembly;
using SelneRo.Select.ProductItems;
using SelneRo.Select.Values;
using SelneRo.Serialization;
using Xunit;

namespace Tests.Coil
{
	// Ratings in English units of a 4-row coil, 24 in. high and 48 in. long, at 2000 cfm. Every
	// rating still stops at its weights step (the weights spreadsheet reads hidden strings as data,
	// see the README), after the solver has filled its results; a rating that stops leaves
	// RatingSuccess false.
	public class RatingTests
	{
		private static IProductItem Rated(params string[] settings)
		{
			IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
			item.LoadDefaultInputs();
			IValueList values = item.GetValues();
			foreach (string setting in new[] { "Size=Specify", "Rows=4", "FinHeight=24", "FinLength=48", "AirFlow=2000" })
			{
				Set(values, setting);
			}
			foreach (string setting in settings)
			{
				Set(values, setting);
			}
			try
			{
				item.Rate();
			}
			catch (Exception)
			{
				Assert.False(values[VI.RatingSuccess].AsBool);
			}
			return item;
		}

		private static void Set(IValueList values, string setting)
		{
			string[] parts = setting.Split('=');
			values[(VI)Enum.Parse(typeof(VI), parts[0])].AsString = parts[1];
		}

		private static double Value(IProductItem item, VI id)
		{
			return item.GetValues()[id].AsDouble;
		}

		// Sensible heat the air takes, in MBH: 1.08 Btu/h per cfm and degree F.
		private static double AirSide(IProductItem item)
		{
			return 1.08 * 2000 * Math.Abs(Value(item, VI.LeavingDryBulbOut) - Value(item, VI.EnteringDryBulb)) / 1000;
		}

		[Fact]
		public void HotWaterHeatsTheAirByWhatTheWaterGives()
		{
			IProductItem item = Rated();
			double capacity = Value(item, VI.TotalCapacity);
			Assert.InRange(Value(item, VI.LeavingDryBulbOut), Value(item, VI.EnteringDryBulb), Value(item, VI.EnteringFluidTemp));
			Assert.InRange(AirSide(item) / capacity, 0.97, 1.03);
			// Water at about 170 F carries about 489 Btu/h per gpm and degree F.
			double waterSide = 489 * Value(item, VI.FluidFlowRateOut) * Value(item, VI.FluidDeltaTempOut) / 1000;
			Assert.InRange(waterSide / capacity, 0.97, 1.03);
			// Water at a mean of about 77 C has a Prandtl number of about 2.35.
			Assert.InRange(item.GetValues()[VI.FluidPrandtlNumber].AsDouble, 2.2, 2.5);
			Assert.True(Value(item, VI.FluidPressureDrop) > 0);
			Assert.True(item.GetValues()[VI.NumberOfCircuitsOut].AsInt > 0);
		}

		[Fact]
		public void ChilledWaterCoolsAndDehumidifiesTheAir()
		{
			IProductItem item = Rated("Application=ChilledWater", "EnteringDryBulb=80", "EnteringWetBulb=67", "EnteringFluidTemp=45", "FluidDeltaTemp=10");
			double total = Value(item, VI.TotalCapacity);
			Assert.InRange(Value(item, VI.LeavingDryBulbOut), 45, 80);
			Assert.InRange(Value(item, VI.LeavingWetBulbOut), 45, 67);
			Assert.True(Value(item, VI.SensibleCapacity) < total);
			Assert.InRange(AirSide(item) / Value(item, VI.SensibleCapacity), 0.97, 1.03);
			double waterSide = 500 * Value(item, VI.FluidFlowRateOut) * 10 / 1000;
			Assert.InRange(waterSide / total, 0.97, 1.03);
		}

		[Fact]
		public void GlycolFreezesBelowWaterAndCarriesLessHeat()
		{
			IProductItem item = Rated("FluidType=EthyleneGlycol", "FluidConc=30");
			// 30 % ethylene glycol freezes at about -15.6 C and is about twice as viscous as water.
			Assert.InRange(item.GetValues()[VI.FluidFreezingTemp].AsMetric, -16.5, -14.5);
			Assert.InRange(item.GetValues()[VI.FluidPrandtlNumber].AsDouble, 4.5, 6.5);
			Assert.InRange(Value(item, VI.LeavingDryBulbOut), Value(item, VI.EnteringDryBulb), Value(item, VI.EnteringFluidTemp));
		}

		[Fact]
		public void GlycolOutsideItsPropertyTableIsRefusedWithTheRangeError()
		{
			IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
			item.LoadDefaultInputs();
			IValueList values = item.GetValues();
			foreach (string setting in new[] { "FinLength=48", "AirFlow=2000", "FluidType=EthyleneGlycol", "FluidConc=30", "EnteringFluidTemp=240" })
			{
				Set(values, setting);
			}
			Exception e = Assert.ThrowsAny<Exception>(() => item.Rate());
			// The glycol table ends at 100 C; the mean fluid temperature is about 110 C.
			Assert.Contains("EthyleneGlycol" + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(2804) + "FluidMeanTemp", e.Message);
			Assert.False(values[VI.RatingSuccess].AsBool);
		}

		[Fact]
		public void SteamCondensesToHeatTheAir()
		{
			IProductItem item = Rated("Application=StandardSteam");
			double capacity = Value(item, VI.TotalCapacity);
			// Steam gives about 960 Btu per lb as it condenses.
			Assert.InRange(Value(item, VI.SteamLoading) * 0.960 / capacity, 0.95, 1.05);
			Assert.InRange(AirSide(item) / capacity, 0.97, 1.03);
			Assert.InRange(Value(item, VI.LeavingDryBulbOut), Value(item, VI.EnteringDryBulb), Value(item, VI.SteamTemp));
		}

		[Fact]
		public void DirectExpansionBoilsTheRefrigerant()
		{
			IProductItem item = Rated("Application=DirectExpansion", "Refrigerant=R410A", "Rows=1");
			double capacity = Value(item, VI.TotalCapacity);
			Assert.True(capacity > 0);
			// R410A takes up about 70 to 80 Btu per lb between liquid at the valve and suction gas.
			Assert.InRange(capacity * 1000 / Value(item, VI.RefMassFlow), 65, 85);
			Assert.InRange(Value(item, VI.LeavingDryBulbOut), Value(item, VI.SuctionTemp), Value(item, VI.EnteringDryBulb));
		}

		[Fact]
		public void RatingThatCannotBeDoneLeavesRatingSuccessFalse()
		{
			IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
			item.LoadDefaultInputs();
			item.GetValues()[VI.AirFlow].AsString = "2000";
			item.GetValues()[VI.FinLength].AsDouble = 0.5;
			FactoryMappingSerializer e = Assert.Throws<FactoryMappingSerializer>(() => item.Rate());
			Assert.StartsWith("FinLength is below the minimum", e.Message);
			Assert.False(item.GetValues()[VI.RatingSuccess].AsBool);
		}

		[Fact]
		public void CellCheckReadsTheFlagOfItsOwnTable()
		{
			// The piping volume table that the operating weight reads: one table, enabled.
			WrapperValueFilter table = (WrapperValueFilter)Activator.CreateInstance(typeof(WrapperValueFilter).Assembly.GetType("CoilSelectorAssembly.Resolver.ProccesorIdentifierResolver"));
			table.ConcatWatcher(0, true);
			table[0, 2, 3] = new PrototypeID(5);
			Assert.True(table.DestroyWatcher(1, 2, 3));
			Assert.False(table.DestroyWatcher(1, 2, 4));
		}
	}
}

namespace Tests.Coil
{
	public class ValueDumpTests
	{
		[Fact]
		public void EachRatingWritesTheItemsValuesIntoTheDumpFile()
		{
			string path = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(path, CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(1366) + "\n");
			SelneRo.Roles.Observer.CloneWrapper(path);
			try
			{
				IProductItem item = new CoilSelector().CreateProduct("PEFTN_COIL");
				item.LoadDefaultInputs();
				item.GetValues()[VI.FinLength].AsString = "48";
				item.GetValues()[VI.AirFlow].AsString = "2000";
				try
				{
					item.Rate();
				}
				catch (Exception)
				{
				}
				string[] lines = System.IO.File.ReadAllLines(path);
				Assert.Contains("FinLength\t48\t", string.Join("\n", lines));
				Assert.Contains(lines, line => line.StartsWith("TotalCapacity\t"));
				// Ids the item does not show stay bare: a hot-water coil shows no sensible capacity.
				Assert.Contains("SensibleCapacity", lines);
			}
			finally
			{
				SelneRo.Roles.Observer.CloneWrapper(null);
				System.IO.File.Delete(path);
			}
		}
	}
}
