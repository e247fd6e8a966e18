/*
 * Looks up liquid properties in flat tables and interpolates them. Each public property method
 * passes LookupRepository a property index, a scale factor and an English/metric unit pair.
 * LookupRepository converts the temperature to °C and picks the concentration row with
 * FindInterval. It checks the temperature against the span from the freezing point
 * (VisitRepository) to the last column, finds the bracketing column, interpolates along
 * temperature in two rows and then across concentration, scales the result and converts it to the
 * caller's units. The tables are built once in the static constructor and are only read
 * afterwards; any out-of-range input throws the exception that RangeError builds.
 */
using System;
using System.Collections.Generic;

using CoilSelectorAssembly.Configurations;
using SelneRo.Select.General;
using SelneRo.Select.Values;
using SelneRo.States;

namespace CoilSelectorAssembly.Resolver
{
	/// <summary>
	/// Liquid properties of water, ethylene glycol and propylene glycol against temperature and
	/// glycol concentration (percent by mass; water takes no concentration). Water is the
	/// saturated liquid of IAPWS-95 with the IAPWS viscosity and conductivity formulations, 0 to
	/// 150 °C. The glycols, 10 to 60 %, follow the ASHRAE Handbook data, freezing points included,
	/// from the freezing point of the concentration (never below -35 °C) up to 100 °C. Between the
	/// tabulated points values are interpolated linearly, viscosity in its logarithm; a temperature
	/// or concentration outside the range throws the range message of
	/// TaskExceptionWrapper.CustomizeAdvisor.
	/// With inSystemUnits false the temperature is in °C and the results are SI (kg/m³,
	/// kJ/(kg K), W/(m K), Pa s) whatever the system; with true both follow the system passed
	/// (for EnglishIp °F, lb/ft³, Btu/(lb °F), Btu/(h ft °F), lb/(ft h)).
	/// </summary>
	internal static class ConfigurationAttr
	{
		/// <summary>
		/// Fills the glycol cells that hold no data. The only guard that keeps interpolation away
		/// from these cells is the lower-bound check in LookupRepository, so any edit to a table or
		/// a freezing point must keep every reachable cell a real, positive number.
		/// </summary>
		private const double NoValue = -2.917848917e+09;

		/// <summary>
		/// Indexes into LiquidTable.Properties. They must match the order in which the static
		/// constructor passes the four arrays, and Interpolate tests for Viscosity to switch to
		/// logarithmic interpolation.
		/// </summary>
		private const int Density = 0;
		private const int SpecificHeat = 1;
		private const int Conductivity = 2;
		private const int Viscosity = 3;

		/// <summary>
		/// One fluid: rows by concentration, columns by temperature, one array per property (in
		/// the order Density, SpecificHeat, Conductivity, Viscosity), and the freezing point of
		/// each row.
		/// </summary>
		private sealed class LiquidTable
		{
			/// <summary>
			/// Row keys in ascending order; FindInterval's forward walk depends on that order.
			/// Water has the single entry 100, and FindInterval and VisitRepository treat a
			/// one-entry table as accepting any concentration without comparing it.
			/// </summary>
			public double[] Concentrations;
			/// <summary>
			/// One entry per concentration row, in °C. VisitRepository interpolates between the two
			/// rows that bracket the requested concentration.
			/// </summary>
			public double[] FreezingPoints;
			/// <summary>
			/// Column keys in ascending °C. The first and last entries bound the accepted
			/// temperatures, and the first is further raised to the freezing point of the
			/// concentration.
			/// </summary>
			public double[] Temperatures;
			/// <summary>
			/// Each array is flat and row-major: the cell for row r and column c is at r *
			/// Temperatures.Length + c. Every array therefore needs Concentrations.Length *
			/// Temperatures.Length entries, which is 11 × 28 = 308 for each glycol array and 31 for
			/// each water array.
			/// </summary>
			public double[][] Properties;

			/// <summary>
			/// Stores the references as given, without copying or length checks; params lets the
			/// static constructor list the four property arrays inline after the key arrays.
			/// </summary>
			public LiquidTable(double[] concentrations, double[] freezingPoints, double[] temperatures, params double[][] properties)
			{
				Concentrations = concentrations;
				FreezingPoints = freezingPoints;
				Temperatures = temperatures;
				Properties = properties;
			}
		}

		/// <summary>
		/// Keyed by fluid. A VI value without an entry makes every lookup throw
		/// KeyNotFoundException from the dictionary indexer.
		/// </summary>
		private static readonly Dictionary<VI, LiquidTable> Liquids;

		/// <summary>
		/// C# runs all static field initializers, in textual order, before the static constructor
		/// body, so the data arrays declared further down are already filled here. Liquids has no
		/// initializer so that it is built here. An initializer on Liquids that read the arrays
		/// would run before theirs and would see them still null.
		/// </summary>
		static ConfigurationAttr()
		{
			Liquids = new Dictionary<VI, LiquidTable>();
			// Water is a one-row table. Its single concentration entry is never compared with the
			// caller's value, and its freezing point of 0 °C equals its first column, so the lower
			// bound stays 0 °C.
			Liquids[VI.Water] = new LiquidTable(new double[] { 100.0 }, new double[] { 0.0 }, WaterTemperatures,
				WaterDensity, WaterSpecificHeat, WaterConductivity, WaterViscosity);
			// Both glycols share the concentration and temperature keys and differ only in their
			// freezing points and property arrays.
			Liquids[VI.EthyleneGlycol] = new LiquidTable(GlycolConcentrations, EthyleneGlycolFreezing, GlycolTemperatures,
				EthyleneGlycolDensity, EthyleneGlycolSpecificHeat, EthyleneGlycolConductivity, EthyleneGlycolViscosity);
			// Propylene glycol reuses the same key arrays; only its freezing points and its four
			// tables are its own.
			Liquids[VI.PropyleneGlycol] = new LiquidTable(GlycolConcentrations, PropyleneGlycolFreezing, GlycolTemperatures,
				PropyleneGlycolDensity, PropyleneGlycolSpecificHeat, PropyleneGlycolConductivity, PropyleneGlycolViscosity);
		}

		/// <summary>
		/// Thermal conductivity, W/(m K).
		/// </summary>
		public static double VerifyRepository(Measure.System system, VI fluid, double conc, double temp, bool inSystemUnits)
		{
			// Conductivity is tabulated in W/(m K), the metric unit passed here, so the scale is
			// 1. The English unit is used only when inSystemUnits is true and the system selects
			// it.
			return LookupRepository(system, fluid, conc, temp, inSystemUnits, Conductivity, 1.0,
				UM.BtusPerHourFootFahrenheit, UM.WattsPerMeterKelvin);
		}

		/// <summary>
		/// Dynamic viscosity, Pa s.
		/// </summary>
		public static double ComputeRepository(Measure.System system, VI fluid, double conc, double temp, bool inSystemUnits)
		{
			// The tables hold mPa s, so the 0.001 scale gives Pa s before any unit conversion. For
			// example, water at 20 °C reads 1.002 mPa s and returns 0.001002 Pa s.
			return LookupRepository(system, fluid, conc, temp, inSystemUnits, Viscosity, 0.001,
				UM.PoundsPerFootHour, UM.PascalSeconds);
		}

		/// <summary>
		/// Density, kg/m³.
		/// </summary>
		public static double SortRepository(Measure.System system, VI fluid, double conc, double temp, bool inSystemUnits)
		{
			// The density tables are already in kg/m³, so the scale is 1.
			return LookupRepository(system, fluid, conc, temp, inSystemUnits, Density, 1.0,
				UM.PoundsPerCubicFoot, UM.KiloGramsPerCubicMeter);
		}

		/// <summary>
		/// Specific heat, kJ/(kg K).
		/// </summary>
		public static double InitRepository(Measure.System system, VI fluid, double conc, double temp, bool inSystemUnits)
		{
			// Specific heat is tabulated in kJ/(kg K), the metric unit passed here, so the scale
			// is 1.
			return LookupRepository(system, fluid, conc, temp, inSystemUnits, SpecificHeat, 1.0,
				UM.BtusPerPoundFahrenheit, UM.KiloJoulesPerKilogramKelvin);
		}

		/// <summary>
		/// Density, as SortRepository.
		/// </summary>
		public static double CallRepository(Measure.System system, VI fluid, double conc, double temp, bool inSystemUnits)
		{
			// Takes the same arguments and returns the same result as SortRepository; it reads no
			// separate table.
			return SortRepository(system, fluid, conc, temp, inSystemUnits);
		}

		/// <summary>
		/// Freezing point in °C, the unit the rating stores it in (FluidFreezingTemp.AsMetric).
		/// </summary>
		public static double VisitRepository(Measure.System system, VI fluid, double conc)
		{
			// Throws KeyNotFoundException for a fluid without a table, before any range check.
			LiquidTable table = Liquids[fluid];
			// For a glycol this also validates conc: a value outside 10 to 60 % throws the range
			// message before any freezing point is computed.
			int row = FindInterval(table, conc, fluid);

			// Water has one row and no neighbouring row to interpolate with, so its stored
			// freezing point is returned for any conc.
			if (table.Concentrations.Length == 1)
			{
				return table.FreezingPoints[0];
			}

			// Interpolates between the bracketing rows. For example, ethylene glycol at 32.5 %
			// lies between row 4 (30 %, -15.7 °C) and row 5 (35 %, -19.88 °C), which gives -17.79
			// °C.
			return EventTestStatus.MoveInfo(table.Concentrations[row], table.FreezingPoints[row],
				table.Concentrations[row + 1], table.FreezingPoints[row + 1], conc);
		}

		/// <summary>
		/// Shared engine of the four property methods. property selects the table array, scale
		/// converts the tabulated unit into metricUnits, and englishUnits and metricUnits are the
		/// pair from which Measure.GetUnitsForSystem picks the caller's unit when inSystemUnits is
		/// true.
		/// </summary>
		private static double LookupRepository(Measure.System system, VI fluid, double conc, double temp, bool inSystemUnits,
			int property, double scale, UM englishUnits, UM metricUnits)
		{
			LiquidTable table = Liquids[fluid];
			// With inSystemUnits false, temp is read as °C for every system; otherwise the system
			// chooses between °F and °C.
			UM temperatureUnits = inSystemUnits ? Measure.GetUnitsForSystem(UM.Fahrenheit, UM.Celsius, system) : UM.Celsius;
			// The range checks and the column search all work in °C, the unit of the Temperatures
			// keys.
			double celsius = Measure.Convert(temperatureUnits, UM.Celsius, temp);
			double[] temperatures = table.Temperatures;

			// Runs before the temperature checks, so a bad concentration is reported ahead of a
			// bad temperature. VisitRepository repeats the same check and finds the same row.
			int row = FindInterval(table, conc, fluid);
			// The lower bound is the higher of the first column and the freezing point of conc.
			// Ethylene glycol at 60 % freezes at -52.02 °C, so its bound is -35 °C; at 32.5 % the
			// bound is -17.79 °C; water gives 0 °C.
			double lowest = Math.Max(temperatures[0], VisitRepository(system, fluid, conc));
			// The upper bound is the last column for every concentration: 150 °C for water and 100
			// °C for the glycols.
			double highest = temperatures[temperatures.Length - 1];

			// A temperature equal to a bound is accepted; only values strictly outside the span
			// throw.
			if (celsius < lowest)
			{
				// The message gives temp as the caller passed it and the bound converted back into
				// the caller's temperature unit, so both read in the same unit.
				throw RangeError(fluid, VI.FluidMeanTemp, temp, Measure.Convert(UM.Celsius, temperatureUnits, lowest), true);
			}

			// Checked only after the lower bound, so a glycol above 100 °C or water above 150 °C
			// throws here; passing false selects the other message text.
			if (celsius > highest)
			{
				throw RangeError(fluid, VI.FluidMeanTemp, temp, Measure.Convert(UM.Celsius, temperatureUnits, highest), false);
			}

			// Searches for the left column of the interval that contains celsius.
			int column = 0;

			// The walk stops at Length - 2 so that column + 1 stays a valid index. At exactly 100
			// °C on the glycol axis the loop ends at column 26, and the interval 95 to 100 then
			// lands on the last cell. At 20 °C the loop stops at column 11, because index 12 holds
			// 25.
			while (column < temperatures.Length - 2 && celsius >= temperatures[column + 1])
			{
				column++;
			}

			// Picks one of the four flat arrays by the property index.
			double[] values = table.Properties[property];
			int width = temperatures.Length;
			// Interpolates along temperature within the lower concentration row. For example,
			// ethylene glycol density at 20 °C and 30 % reads cells 4*28+11 and 4*28+12, which
			// hold 1045.2 and 1043.3, and gives 1045.2.
			double result = Interpolate(temperatures[column], values[row * width + column],
				temperatures[column + 1], values[row * width + column + 1], celsius, property);

			// Only multi-row tables have a second row; water skips this step and so ignores conc.
			if (table.Concentrations.Length > 1)
			{
				// Repeats the temperature interpolation one row up. row + 1 is always valid here
				// because FindInterval never returns the last row of a multi-row table.
				double next = Interpolate(temperatures[column], values[(row + 1) * width + column],
					temperatures[column + 1], values[(row + 1) * width + column + 1], celsius, property);

				// Then interpolates across concentration, using the logarithmic rule again for
				// viscosity. For example, ethylene glycol density at 20 °C and 32.5 % takes 1045.2
				// (30 %) and 1052.6 (35 %) and gives 1048.9 kg/m³.
				result = Interpolate(table.Concentrations[row], result, table.Concentrations[row + 1], next, conc, property);
			}

			// Scaling after interpolation gives the same result as scaling each cell, for the
			// logarithmic rule too, because a constant factor passes through log and exp
			// unchanged.
			result *= scale;

			// The values are in metricUnits at this point. With inSystemUnits true they are
			// converted to whichever unit of the pair the system selects; otherwise they are
			// returned in SI whatever the system.
			return inSystemUnits ? Measure.Convert(metricUnits, Measure.GetUnitsForSystem(englishUnits, metricUnits, system), result) : result;
		}

		/// <summary>
		/// Linear interpolation; viscosity, which falls about exponentially with temperature, is
		/// interpolated in its logarithm.
		/// </summary>
		private static double Interpolate(double x0, double y0, double x1, double y1, double x, int property)
		{
			// Every cell read on this path must be positive: Math.Log gives NaN for a negative
			// value and negative infinity for zero.
			if (property == Viscosity)
			{
				// For example, water at 22.5 °C lies between 1.002 and 0.89 mPa s; the mean of the
				// logarithms gives sqrt(1.002 × 0.89) ≈ 0.9443, against 0.946 on a straight line.
				return Math.Exp(EventTestStatus.MoveInfo(x0, Math.Log(y0), x1, Math.Log(y1), x));
			}

			// Density, specific heat and conductivity are interpolated on a straight line. The
			// same routine serves both the temperature step and the concentration step.
			return EventTestStatus.MoveInfo(x0, y0, x1, y1, x);
		}

		/// <summary>
		/// The first of the two concentration rows around conc; a table of one row (water) takes
		/// any concentration.
		/// </summary>
		private static int FindInterval(LiquidTable table, double conc, VI fluid)
		{
			double[] concentrations = table.Concentrations;

			// One-row tables (water) accept any concentration, even values outside 0 to 100,
			// because conc is not checked.
			if (concentrations.Length == 1)
			{
				// Row 0 is the only row, and LookupRepository then reads row 0 alone.
				return 0;
			}

			// Both bounds are inclusive, so 10 and 60 pass. A value of 9.9 throws with the bound
			// 10 and belowMinimum true.
			if (conc < concentrations[0])
			{
				throw RangeError(fluid, VI.FluidConc, conc, concentrations[0], true);
			}

			if (conc > concentrations[concentrations.Length - 1])
			{
				// A value above 60 throws with the bound 60 and belowMinimum false.
				throw RangeError(fluid, VI.FluidConc, conc, concentrations[concentrations.Length - 1], false);
			}

			int row = 0;

			// Uses the same bracketing walk as the temperature column, stopping at Length - 2 so
			// that row + 1 exists. For 30 % the walk moves past 15, 20, 25 and 30 and stops at row
			// 4, because 35 > 30. For 60 % it stops at row 9 (55 %), and the concentration step
			// then lands exactly on the 60 % row.
			while (row < concentrations.Length - 2 && conc >= concentrations[row + 1])
			{
				row++;
			}

			// For a multi-row table the result always lies between 0 and Length - 2.
			return row;
		}

		/// <summary>
		/// The message TaskExceptionWrapper.CustomizeAdvisor builds: fluid, input, requested
		/// value and the limit it passes.
		/// </summary>
		private static Exception RangeError(VI fluid, VI input, double value, double bound, bool belowMinimum)
		{
			// Returns the exception rather than throwing it, so each caller writes throw
			// RangeError(...) and the compiler sees that the branch ends. The text joins
			// ImporterMessageConfig.InvokeGlobal pieces with the arguments, and belowMinimum picks
			// one of two ids. value and bound are written with double.ToString, which follows the
			// current culture and shows full precision.
			return new Exception(ImporterMessageConfig.InvokeGlobal(123628) +
				fluid.ToString() + ImporterMessageConfig.InvokeGlobal(2804) +
				input.ToString() + ImporterMessageConfig.InvokeGlobal(123666) +
				value.ToString() + ImporterMessageConfig.InvokeGlobal(belowMinimum ? 123678 : 123724) +
				bound.ToString());
		}

		// Water: saturated liquid at 0 (the triple point) to 150 °C.
		private static readonly double[] WaterTemperatures =
		{
			0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100, 105, 110, 115,
			120, 125, 130, 135, 140, 145, 150,
		};

		// Water density, kg/m³.
		private static readonly double[] WaterDensity =
		{
			999.8, 999.9, 999.7, 999.1, 998.2, 997, 995.6, 994, 992.2, 990.2, 988, 985.7, 983.2, 980.5, 977.7,
			974.8, 971.8, 968.6, 965.3, 961.9, 958.3, 954.7, 950.9, 947.1, 943.1, 939, 934.8, 930.5, 926.1,
			921.6, 917,
		};

		// Water specific heat, kJ/(kg K).
		private static readonly double[] WaterSpecificHeat =
		{
			4.2199, 4.2055, 4.1955, 4.1888, 4.1844, 4.1816, 4.1801, 4.1795, 4.1796, 4.1804, 4.1815, 4.1831,
			4.1851, 4.1875, 4.1902, 4.1933, 4.1969, 4.2008, 4.2053, 4.2102, 4.2157, 4.2217, 4.2283, 4.2356,
			4.2435, 4.2521, 4.2615, 4.2716, 4.2826, 4.2944, 4.3071,
		};

		// Water thermal conductivity, W/(m K).
		private static readonly double[] WaterConductivity =
		{
			0.5556, 0.5677, 0.5787, 0.5887, 0.598, 0.6065, 0.6143, 0.6216, 0.6284, 0.6347, 0.6406, 0.646, 0.651,
			0.6555, 0.6597, 0.6635, 0.667, 0.67, 0.6728, 0.6752, 0.6772, 0.6789, 0.6803, 0.6814, 0.6822, 0.6827,
			0.683, 0.6829, 0.6825, 0.6819, 0.681,
		};

		// Water viscosity, mPa s.
		private static readonly double[] WaterViscosity =
		{
			1.791, 1.518, 1.306, 1.138, 1.002, 0.89, 0.7972, 0.7191, 0.6527, 0.5958, 0.5465, 0.5036, 0.466,
			0.4329, 0.4035, 0.3774, 0.354, 0.3331, 0.3142, 0.2971, 0.2816, 0.2675, 0.2546, 0.2428, 0.232,
			0.2221, 0.2129, 0.2045, 0.1966, 0.1894, 0.1826,
		};

		// Glycols: percent by mass, one row each; temperatures in °C, one column each.
		private static readonly double[] GlycolConcentrations =
		{
			10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60,
		};

		/// <summary>
		/// Shared by both glycols: 28 columns from -35 to 100 °C in 5 K steps, which fixes the row
		/// width of 28 in the flat index. The first column is also the lowest temperature any
		/// glycol lookup accepts.
		/// </summary>
		private static readonly double[] GlycolTemperatures =
		{
			-35, -30, -25, -20, -15, -10, -5, 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80,
			85, 90, 95, 100,
		};

		// Ethylene glycol: freezing point of each concentration, °C. Cells below it continue the row only
		// as far as the interpolation toward the next concentration reaches; the rest hold NoValue.
		private static readonly double[] EthyleneGlycolFreezing =
		{
			-3.62, -6.15, -8.98, -12.12, -15.7, -19.88, -24.8, -30.54, -37.11, -44.37, -52.02,
		};

		// Ethylene glycol density, kg/m³.
		private static readonly double[] EthyleneGlycolDensity =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 1020.8, 1019.8, 1018.7, 1017.6, 1016.3, 1014.8, 1013.3,
			1011.7, 1009.9, 1008, 1006, 1003.8, 1001.6, 999.2, 996.7, 994.1, 991.4, 988.5, 985.5, 982.4, 979.2,
			975.8, 972.3,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 1029.4, 1028.4, 1027.3, 1026, 1024.6, 1023.2, 1021.6,
			1019.8, 1018, 1016, 1014, 1011.8, 1009.4, 1007, 1004.4, 1001.7, 998.9, 996, 992.9, 989.7, 986.4,
			983, 979.5,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, 1038.9, 1037.9, 1036.9, 1035.7, 1034.4, 1032.9, 1031.4, 1029.7,
			1027.9, 1026, 1024, 1021.8, 1019.6, 1017.2, 1014.6, 1012, 1009.2, 1006.4, 1003.3, 1000.2, 997,
			993.6, 990.1, 986.5,
			// 25 %
			NoValue, NoValue, NoValue, 1048.2, 1047.3, 1046.3, 1045.1, 1043.9, 1042.5, 1041, 1039.4, 1037.6,
			1035.8, 1033.8, 1031.7, 1029.5, 1027.1, 1024.6, 1022, 1019.3, 1016.5, 1013.5, 1010.5, 1007.3,
			1003.9, 1000.5, 996.9, 993.2,
			// 30 %
			NoValue, NoValue, NoValue, 1056.4, 1055.4, 1054.3, 1053.1, 1051.8, 1050.3, 1048.8, 1047.1, 1045.2,
			1043.3, 1041.3, 1039.1, 1036.8, 1034.4, 1031.8, 1029.2, 1026.4, 1023.5, 1020.4, 1017.3, 1014,
			1010.6, 1007.1, 1003.4, 999.7,
			// 35 %
			NoValue, NoValue, 1065.2, 1064.3, 1063.2, 1062.1, 1060.8, 1059.4, 1057.9, 1056.2, 1054.5, 1052.6,
			1050.6, 1048.4, 1046.2, 1043.8, 1041.3, 1038.7, 1036, 1033.1, 1030.1, 1027, 1023.8, 1020.4, 1017,
			1013.4, 1009.7, 1005.8,
			// 40 %
			1074.6, 1073.8, 1073, 1072, 1070.9, 1069.6, 1068.3, 1066.8, 1065.2, 1063.5, 1061.6, 1059.7, 1057.6,
			1055.4, 1053.1, 1050.6, 1048, 1045.4, 1042.5, 1039.6, 1036.5, 1033.4, 1030.1, 1026.6, 1023.1,
			1019.4, 1015.7, 1011.7,
			// 45 %
			1082.3, 1081.5, 1080.6, 1079.5, 1078.3, 1077, 1075.6, 1074, 1072.3, 1070.6, 1068.6, 1066.6, 1064.4,
			1062.2, 1059.7, 1057.2, 1054.6, 1051.8, 1048.9, 1045.9, 1042.8, 1039.5, 1036.1, 1032.6, 1029,
			1025.3, 1021.4, 1017.4,
			// 50 %
			1089.9, 1089, 1088, 1086.9, 1085.6, 1084.2, 1082.7, 1081.1, 1079.3, 1077.5, 1075.5, 1073.3, 1071.1,
			1068.7, 1066.3, 1063.7, 1060.9, 1058.1, 1055.1, 1052, 1048.8, 1045.5, 1042, 1038.5, 1034.8, 1031,
			1027, 1023,
			// 55 %
			1097.4, 1096.4, 1095.3, 1094.1, 1092.7, 1091.3, 1089.7, 1088, 1086.2, 1084.2, 1082.1, 1079.9,
			1077.6, 1075.2, 1072.6, 1069.9, 1067.1, 1064.2, 1061.2, 1058, 1054.7, 1051.3, 1047.8, 1044.1,
			1040.3, 1036.4, 1032.4, 1028.3,
			// 60 %
			1104.6, 1103.5, 1102.4, 1101.1, 1099.6, 1098.1, 1096.4, 1094.6, 1092.7, 1090.7, 1088.5, 1086.3,
			1083.9, 1081.4, 1078.7, 1076, 1073.1, 1070.1, 1066.9, 1063.7, 1060.3, 1056.8, 1053.2, 1049.5,
			1045.6, 1041.6, 1037.5, 1033.3,
		};

		// Ethylene glycol specific heat, kJ/(kg K).
		private static readonly double[] EthyleneGlycolSpecificHeat =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 3.9195, 3.9283, 3.937, 3.9457, 3.9544, 3.9632, 3.9719,
			3.9806, 3.9893, 3.998, 4.0067, 4.0154, 4.0241, 4.0329, 4.0416, 4.0503, 4.0591, 4.0678, 4.0766,
			4.0854, 4.0942, 4.103, 4.1118,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 3.8347, 3.8449, 3.8551, 3.8652, 3.8753, 3.8855, 3.8956,
			3.9057, 3.9159, 3.926, 3.9361, 3.9462, 3.9563, 3.9665, 3.9766, 3.9867, 3.9969, 4.007, 4.0172,
			4.0273, 4.0375, 4.0477, 4.0579,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, 3.734, 3.7456, 3.7571, 3.7687, 3.7802, 3.7917, 3.8032, 3.8147,
			3.8263, 3.8378, 3.8493, 3.8608, 3.8723, 3.8838, 3.8953, 3.9067, 3.9183, 3.9298, 3.9413, 3.9528,
			3.9643, 3.9758, 3.9873, 3.9989,
			// 25 %
			NoValue, NoValue, NoValue, 3.628, 3.6409, 3.6538, 3.6667, 3.6796, 3.6925, 3.7053, 3.7182, 3.7311,
			3.7439, 3.7568, 3.7696, 3.7825, 3.7953, 3.8082, 3.821, 3.8339, 3.8467, 3.8596, 3.8724, 3.8853,
			3.8981, 3.911, 3.9238, 3.9367,
			// 30 %
			NoValue, NoValue, NoValue, 3.5318, 3.546, 3.5602, 3.5744, 3.5886, 3.6028, 3.617, 3.6312, 3.6454,
			3.6596, 3.6738, 3.6879, 3.7021, 3.7163, 3.7305, 3.7446, 3.7588, 3.773, 3.7872, 3.8013, 3.8155,
			3.8297, 3.8438, 3.858, 3.8722,
			// 35 %
			NoValue, NoValue, 3.4183, 3.4338, 3.4493, 3.4648, 3.4804, 3.4959, 3.5114, 3.5269, 3.5423, 3.5578,
			3.5733, 3.5888, 3.6043, 3.6198, 3.6353, 3.6507, 3.6662, 3.6817, 3.6972, 3.7127, 3.7281, 3.7436,
			3.7591, 3.7746, 3.7901, 3.8055,
			// 40 %
			3.2835, 3.3003, 3.317, 3.3338, 3.3506, 3.3674, 3.3842, 3.401, 3.4178, 3.4345, 3.4513, 3.4681,
			3.4849, 3.5016, 3.5184, 3.5352, 3.5519, 3.5687, 3.5855, 3.6023, 3.619, 3.6358, 3.6526, 3.6693,
			3.6861, 3.7029, 3.7197, 3.7364,
			// 45 %
			3.1772, 3.1953, 3.2133, 3.2314, 3.2494, 3.2675, 3.2855, 3.3036, 3.3216, 3.3396, 3.3577, 3.3757,
			3.3938, 3.4118, 3.4299, 3.4479, 3.466, 3.484, 3.5021, 3.5201, 3.5382, 3.5562, 3.5743, 3.5923,
			3.6104, 3.6284, 3.6465, 3.6646,
			// 50 %
			3.0683, 3.0876, 3.1069, 3.1262, 3.1455, 3.1648, 3.1841, 3.2034, 3.2227, 3.242, 3.2613, 3.2806,
			3.2999, 3.3192, 3.3385, 3.3578, 3.3771, 3.3964, 3.4157, 3.4351, 3.4544, 3.4737, 3.493, 3.5123,
			3.5317, 3.551, 3.5703, 3.5897,
			// 55 %
			2.9569, 2.9774, 2.998, 3.0185, 3.0391, 3.0596, 3.0802, 3.1007, 3.1213, 3.1418, 3.1624, 3.1829,
			3.2035, 3.224, 3.2446, 3.2651, 3.2857, 3.3063, 3.3268, 3.3474, 3.368, 3.3885, 3.4091, 3.4297,
			3.4503, 3.4709, 3.4915, 3.5121,
			// 60 %
			2.844, 2.8658, 2.8876, 2.9094, 2.9312, 2.953, 2.9748, 2.9966, 3.0184, 3.0402, 3.062, 3.0838, 3.1056,
			3.1274, 3.1492, 3.171, 3.1928, 3.2146, 3.2364, 3.2582, 3.28, 3.3018, 3.3236, 3.3454, 3.3673, 3.3891,
			3.411, 3.4328,
		};

		// Ethylene glycol thermal conductivity, W/(m K).
		private static readonly double[] EthyleneGlycolConductivity =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 0.4911, 0.5012, 0.5108, 0.5199, 0.5286, 0.5369, 0.5448,
			0.5522, 0.5591, 0.5657, 0.5718, 0.5775, 0.5828, 0.5877, 0.5921, 0.5961, 0.5998, 0.603, 0.6058,
			0.6082, 0.6102, 0.6118, 0.613,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 0.4708, 0.4801, 0.4889, 0.4974, 0.5054, 0.5131, 0.5203,
			0.5272, 0.5337, 0.5397, 0.5454, 0.5507, 0.5556, 0.5601, 0.5643, 0.568, 0.5714, 0.5744, 0.577,
			0.5793, 0.5812, 0.5827, 0.5838,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, 0.4424, 0.4513, 0.4598, 0.4679, 0.4757, 0.4831, 0.4902, 0.4969,
			0.5032, 0.5092, 0.5148, 0.52, 0.5249, 0.5295, 0.5337, 0.5375, 0.541, 0.5442, 0.5469, 0.5494, 0.5515,
			0.5532, 0.5547, 0.5557,
			// 25 %
			NoValue, NoValue, NoValue, 0.4162, 0.4246, 0.4327, 0.4405, 0.448, 0.4551, 0.4619, 0.4684, 0.4746,
			0.4804, 0.4859, 0.4911, 0.4959, 0.5004, 0.5046, 0.5085, 0.5121, 0.5153, 0.5182, 0.5208, 0.5231,
			0.525, 0.5267, 0.528, 0.529,
			// 30 %
			NoValue, NoValue, NoValue, 0.4001, 0.4078, 0.4152, 0.4223, 0.4292, 0.4357, 0.4419, 0.4479, 0.4535,
			0.4589, 0.4639, 0.4687, 0.4731, 0.4773, 0.4811, 0.4847, 0.488, 0.491, 0.4937, 0.4961, 0.4982, 0.5,
			0.5015, 0.5027, 0.5036,
			// 35 %
			NoValue, NoValue, 0.3776, 0.3849, 0.392, 0.3987, 0.4052, 0.4114, 0.4174, 0.4231, 0.4285, 0.4337,
			0.4385, 0.4432, 0.4475, 0.4516, 0.4554, 0.459, 0.4623, 0.4653, 0.468, 0.4705, 0.4727, 0.4746,
			0.4763, 0.4777, 0.4788, 0.4797,
			// 40 %
			0.3501, 0.3572, 0.364, 0.3706, 0.377, 0.3831, 0.389, 0.3947, 0.4001, 0.4053, 0.4102, 0.4149, 0.4194,
			0.4236, 0.4276, 0.4313, 0.4348, 0.438, 0.441, 0.4438, 0.4463, 0.4486, 0.4506, 0.4524, 0.454, 0.4553,
			0.4563, 0.4571,
			// 45 %
			0.3385, 0.3449, 0.3511, 0.3571, 0.3628, 0.3684, 0.3737, 0.3788, 0.3837, 0.3884, 0.3929, 0.3972,
			0.4012, 0.405, 0.4086, 0.412, 0.4152, 0.4182, 0.4209, 0.4235, 0.4258, 0.4279, 0.4297, 0.4314,
			0.4328, 0.434, 0.435, 0.4358,
			// 50 %
			0.3275, 0.3333, 0.3388, 0.3442, 0.3494, 0.3544, 0.3592, 0.3638, 0.3682, 0.3724, 0.3765, 0.3803,
			0.384, 0.3874, 0.3907, 0.3938, 0.3967, 0.3994, 0.4019, 0.4042, 0.4063, 0.4082, 0.4099, 0.4115,
			0.4128, 0.4139, 0.4149, 0.4156,
			// 55 %
			0.3171, 0.3222, 0.3272, 0.332, 0.3366, 0.3411, 0.3454, 0.3495, 0.3535, 0.3573, 0.3609, 0.3644,
			0.3677, 0.3708, 0.3737, 0.3765, 0.3791, 0.3816, 0.3838, 0.3859, 0.3879, 0.3896, 0.3912, 0.3926,
			0.3939, 0.395, 0.3959, 0.3966,
			// 60 %
			0.3073, 0.3119, 0.3163, 0.3206, 0.3247, 0.3287, 0.3325, 0.3362, 0.3397, 0.3431, 0.3464, 0.3494,
			0.3524, 0.3552, 0.3578, 0.3603, 0.3627, 0.3649, 0.3669, 0.3688, 0.3706, 0.3722, 0.3737, 0.375,
			0.3762, 0.3772, 0.3781, 0.3789,
		};

		// Ethylene glycol viscosity, mPa s.
		private static readonly double[] EthyleneGlycolViscosity =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 2.778, 2.382, 2.056, 1.787, 1.564, 1.377, 1.221, 1.088,
			0.9761, 0.8805, 0.7987, 0.7284, 0.6677, 0.615, 0.5693, 0.5293, 0.4943, 0.4636, 0.4365, 0.4126,
			0.3914, 0.3725, 0.3557,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 3.562, 3.004, 2.558, 2.198, 1.905, 1.665, 1.467, 1.302,
			1.164, 1.047, 0.9479, 0.8632, 0.7902, 0.727, 0.6719, 0.6234, 0.5806, 0.5425, 0.5082, 0.4773, 0.4491,
			0.4232, 0.3993,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, 5.253, 4.313, 3.582, 3.009, 2.557, 2.195, 1.904, 1.666, 1.471,
			1.309, 1.174, 1.06, 0.963, 0.8798, 0.8077, 0.7448, 0.6893, 0.6399, 0.5956, 0.5553, 0.5184, 0.4842,
			0.4523, 0.4222,
			// 25 %
			NoValue, NoValue, NoValue, 8.043, 6.405, 5.172, 4.234, 3.514, 2.954, 2.514, 2.164, 1.882, 1.652,
			1.464, 1.308, 1.177, 1.066, 0.9718, 0.89, 0.8186, 0.7555, 0.6992, 0.6484, 0.6019, 0.559, 0.5189,
			0.4811, 0.4451,
			// 30 %
			NoValue, NoValue, NoValue, 10.04, 7.861, 6.256, 5.06, 4.154, 3.46, 2.92, 2.495, 2.156, 1.884, 1.662,
			1.479, 1.326, 1.198, 1.089, 0.9945, 0.9124, 0.8399, 0.775, 0.7163, 0.6625, 0.6126, 0.5659, 0.5216,
			0.4794,
			// 35 %
			NoValue, NoValue, 16.55, 12.56, 9.703, 7.633, 6.109, 4.969, 4.104, 3.438, 2.919, 2.509, 2.18, 1.915,
			1.697, 1.517, 1.366, 1.238, 1.128, 1.032, 0.9473, 0.8719, 0.8036, 0.741, 0.6828, 0.6283, 0.5767,
			0.5274,
			// 40 %
			39.27, 28.31, 20.81, 15.6, 11.93, 9.296, 7.376, 5.953, 4.881, 4.062, 3.428, 2.93, 2.534, 2.215,
			1.956, 1.741, 1.563, 1.411, 1.282, 1.17, 1.071, 0.9832, 0.9038, 0.8312, 0.7639, 0.7009, 0.6414,
			0.5848,
			// 45 %
			49.46, 35.22, 25.63, 19.05, 14.46, 11.18, 8.81, 7.062, 5.754, 4.76, 3.993, 3.395, 2.921, 2.541,
			2.233, 1.979, 1.769, 1.591, 1.44, 1.31, 1.195, 1.094, 1.003, 0.9197, 0.8432, 0.7719, 0.7049, 0.6414,
			// 50 %
			60.41, 42.75, 30.94, 22.87, 17.25, 13.27, 10.39, 8.279, 6.704, 5.512, 4.597, 3.884, 3.322, 2.873,
			2.51, 2.213, 1.967, 1.761, 1.586, 1.435, 1.304, 1.189, 1.086, 0.9928, 0.9076, 0.8289, 0.7555,
			0.6864,
			// 55 %
			73.27, 51.74, 37.33, 27.49, 20.65, 15.8, 12.3, 9.745, 7.841, 6.403, 5.302, 4.448, 3.776, 3.241,
			2.811, 2.46, 2.17, 1.929, 1.725, 1.551, 1.401, 1.27, 1.154, 1.05, 0.9558, 0.87, 0.7909, 0.7174,
			// 60 %
			92.84, 65.56, 47.23, 34.69, 25.95, 19.76, 15.3, 12.03, 9.607, 7.78, 6.385, 5.306, 4.461, 3.791,
			3.254, 2.818, 2.461, 2.166, 1.918, 1.708, 1.529, 1.374, 1.238, 1.119, 1.012, 0.9165, 0.8296, 0.7502,
		};

		// Propylene glycol: freezing point of each concentration, °C. Cells below it continue the row only
		// as far as the interpolation toward the next concentration reaches; the rest hold NoValue.
		private static readonly double[] PropyleneGlycolFreezing =
		{
			-3.43, -5.25, -7.38, -9.97, -13.11, -16.91, -21.51, -27.03, -33.66, -41.59, -51.06,
		};

		// Propylene glycol density, kg/m³.
		private static readonly double[] PropyleneGlycolDensity =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 1016, 1015, 1013.9, 1012.6, 1011.2, 1009.7, 1008.1,
			1006.4, 1004.5, 1002.6, 1000.5, 998.2, 995.9, 993.4, 990.8, 988.1, 985.3, 982.3, 979.2, 976, 972.7,
			969.3, 965.7,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 1022.4, 1021.3, 1020, 1018.7, 1017.2, 1015.5, 1013.8,
			1011.9, 1009.9, 1007.7, 1005.5, 1003.1, 1000.6, 998, 995.2, 992.4, 989.4, 986.2, 983, 979.6, 976.1,
			972.5, 968.7,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 1028.5, 1027.2, 1025.8, 1024.3, 1022.7, 1020.9, 1019,
			1017, 1014.8, 1012.6, 1010.2, 1007.6, 1005, 1002.2, 999.3, 996.3, 993.1, 989.8, 986.4, 982.9, 979.3,
			975.5, 971.6,
			// 25 %
			NoValue, NoValue, NoValue, NoValue, 1035.4, 1034.2, 1032.8, 1031.2, 1029.6, 1027.8, 1025.9, 1023.9,
			1021.7, 1019.4, 1017, 1014.5, 1011.8, 1009, 1006.1, 1003, 999.9, 996.6, 993.1, 989.6, 985.9, 982.1,
			978.2, 974.1,
			// 30 %
			NoValue, NoValue, NoValue, 1042.1, 1040.8, 1039.4, 1037.9, 1036.2, 1034.5, 1032.5, 1030.5, 1028.3,
			1026.1, 1023.6, 1021.1, 1018.4, 1015.6, 1012.7, 1009.6, 1006.4, 1003.1, 999.7, 996.1, 992.4, 988.6,
			984.7, 980.6, 976.4,
			// 35 %
			NoValue, NoValue, 1048.5, 1047.2, 1045.8, 1044.3, 1042.6, 1040.9, 1038.9, 1036.9, 1034.8, 1032.5,
			1030, 1027.5, 1024.8, 1022, 1019.1, 1016, 1012.8, 1009.5, 1006.1, 1002.5, 998.8, 995, 991, 986.9,
			982.7, 978.4,
			// 40 %
			NoValue, 1054.6, 1053.3, 1051.9, 1050.4, 1048.8, 1047, 1045.1, 1043.1, 1040.9, 1038.7, 1036.2,
			1033.7, 1031, 1028.2, 1025.3, 1022.2, 1019.1, 1015.7, 1012.3, 1008.7, 1005, 1001.2, 997.2, 993.2,
			988.9, 984.6, 980.1,
			// 45 %
			1060.5, 1059.3, 1057.9, 1056.4, 1054.7, 1053, 1051.1, 1049.1, 1046.9, 1044.6, 1042.2, 1039.7, 1037,
			1034.3, 1031.3, 1028.3, 1025.1, 1021.8, 1018.4, 1014.8, 1011.1, 1007.3, 1003.3, 999.3, 995.1, 990.7,
			986.3, 981.7,
			// 50 %
			1065, 1063.6, 1062.1, 1060.5, 1058.7, 1056.9, 1054.8, 1052.7, 1050.4, 1048, 1045.5, 1042.9, 1040.1,
			1037.2, 1034.1, 1031, 1027.7, 1024.3, 1020.7, 1017, 1013.2, 1009.3, 1005.2, 1001, 996.7, 992.3,
			987.7, 983,
			// 55 %
			1069.1, 1067.6, 1066, 1064.3, 1062.4, 1060.4, 1058.3, 1056, 1053.6, 1051.1, 1048.5, 1045.7, 1042.8,
			1039.8, 1036.7, 1033.4, 1030, 1026.5, 1022.8, 1019, 1015.1, 1011, 1006.9, 1002.6, 998.1, 993.6,
			988.9, 984.1,
			// 60 %
			1072.9, 1071.3, 1069.6, 1067.7, 1065.7, 1063.6, 1061.4, 1059, 1056.5, 1053.9, 1051.1, 1048.2,
			1045.2, 1042.1, 1038.9, 1035.5, 1032, 1028.3, 1024.5, 1020.7, 1016.6, 1012.5, 1008.2, 1003.8, 999.3,
			994.6, 989.8, 984.9,
		};

		// Propylene glycol specific heat, kJ/(kg K).
		private static readonly double[] PropyleneGlycolSpecificHeat =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 4.0257, 4.0339, 4.0421, 4.0503, 4.0585, 4.0666, 4.0747,
			4.0828, 4.0909, 4.0989, 4.107, 4.115, 4.123, 4.1311, 4.1391, 4.1471, 4.155, 4.163, 4.171, 4.179,
			4.187, 4.195, 4.203,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 3.9694, 3.979, 3.9886, 3.9981, 4.0077, 4.0172, 4.0268,
			4.0363, 4.0458, 4.0553, 4.0648, 4.0743, 4.0838, 4.0933, 4.1028, 4.1123, 4.1217, 4.1312, 4.1407,
			4.1502, 4.1596, 4.1691, 4.1786,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 3.9068, 3.9178, 3.9288, 3.9397, 3.9507, 3.9616, 3.9726,
			3.9835, 3.9945, 4.0054, 4.0163, 4.0273, 4.0382, 4.0491, 4.06, 4.0709, 4.0819, 4.0928, 4.1037,
			4.1146, 4.1256, 4.1365, 4.1474,
			// 25 %
			NoValue, NoValue, NoValue, NoValue, 3.8265, 3.8388, 3.8512, 3.8635, 3.8759, 3.8882, 3.9005, 3.9129,
			3.9252, 3.9376, 3.9499, 3.9622, 3.9746, 3.9869, 3.9993, 4.0116, 4.0239, 4.0363, 4.0486, 4.061,
			4.0733, 4.0857, 4.098, 4.1104,
			// 30 %
			NoValue, NoValue, NoValue, 3.7381, 3.7518, 3.7656, 3.7793, 3.793, 3.8067, 3.8204, 3.8342, 3.8479,
			3.8616, 3.8754, 3.8891, 3.9028, 3.9166, 3.9303, 3.9441, 3.9578, 3.9716, 3.9853, 3.999, 4.0128,
			4.0265, 4.0403, 4.054, 4.0678,
			// 35 %
			NoValue, NoValue, 3.6416, 3.6567, 3.6718, 3.6869, 3.702, 3.7171, 3.7322, 3.7473, 3.7625, 3.7776,
			3.7927, 3.8078, 3.823, 3.8381, 3.8532, 3.8684, 3.8835, 3.8986, 3.9138, 3.9289, 3.944, 3.9592,
			3.9743, 3.9894, 4.0046, 4.0197,
			// 40 %
			NoValue, 3.5367, 3.5532, 3.5697, 3.5861, 3.6026, 3.6191, 3.6356, 3.6521, 3.6686, 3.6851, 3.7017,
			3.7182, 3.7347, 3.7512, 3.7677, 3.7842, 3.8008, 3.8173, 3.8338, 3.8503, 3.8668, 3.8834, 3.8999,
			3.9164, 3.9329, 3.9494, 3.9659,
			// 45 %
			3.423, 3.4409, 3.4588, 3.4766, 3.4945, 3.5124, 3.5303, 3.5482, 3.5661, 3.584, 3.6019, 3.6198,
			3.6377, 3.6556, 3.6735, 3.6914, 3.7093, 3.7273, 3.7452, 3.7631, 3.781, 3.7989, 3.8168, 3.8347,
			3.8526, 3.8705, 3.8884, 3.9063,
			// 50 %
			3.3196, 3.339, 3.3583, 3.3776, 3.3969, 3.4162, 3.4355, 3.4548, 3.474, 3.4933, 3.5126, 3.5319,
			3.5512, 3.5705, 3.5898, 3.6091, 3.6284, 3.6477, 3.6669, 3.6862, 3.7055, 3.7248, 3.7441, 3.7634,
			3.7827, 3.802, 3.8213, 3.8405,
			// 55 %
			3.2103, 3.2311, 3.2518, 3.2725, 3.2932, 3.3139, 3.3346, 3.3553, 3.376, 3.3967, 3.4174, 3.438,
			3.4587, 3.4794, 3.5, 3.5207, 3.5414, 3.5621, 3.5827, 3.6034, 3.6241, 3.6447, 3.6654, 3.6861, 3.7068,
			3.7275, 3.7481, 3.7688,
			// 60 %
			3.0957, 3.1178, 3.14, 3.1621, 3.1842, 3.2063, 3.2284, 3.2505, 3.2725, 3.2946, 3.3166, 3.3387,
			3.3607, 3.3828, 3.4048, 3.4269, 3.4489, 3.4709, 3.493, 3.515, 3.5371, 3.5591, 3.5812, 3.6033,
			3.6254, 3.6475, 3.6696, 3.6917,
		};

		// Propylene glycol thermal conductivity, W/(m K).
		private static readonly double[] PropyleneGlycolConductivity =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 0.4905, 0.5002, 0.5096, 0.5185, 0.527, 0.5351, 0.5428,
			0.55, 0.5568, 0.5633, 0.5692, 0.5748, 0.5799, 0.5847, 0.589, 0.5928, 0.5963, 0.5993, 0.6019, 0.6041,
			0.6058, 0.6071, 0.608,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 0.469, 0.4779, 0.4865, 0.4946, 0.5024, 0.5098, 0.5167,
			0.5233, 0.5296, 0.5354, 0.5408, 0.5458, 0.5505, 0.5548, 0.5586, 0.5621, 0.5652, 0.5679, 0.5702,
			0.5722, 0.5737, 0.5748, 0.5756,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 0.4483, 0.4564, 0.4642, 0.4716, 0.4786, 0.4853, 0.4916,
			0.4976, 0.5032, 0.5085, 0.5133, 0.5179, 0.5221, 0.5259, 0.5293, 0.5324, 0.5352, 0.5376, 0.5396,
			0.5413, 0.5426, 0.5436, 0.5442,
			// 25 %
			NoValue, NoValue, NoValue, NoValue, 0.4209, 0.4286, 0.4359, 0.4429, 0.4496, 0.4559, 0.4619, 0.4676,
			0.473, 0.478, 0.4827, 0.4871, 0.4911, 0.4949, 0.4982, 0.5013, 0.5041, 0.5065, 0.5085, 0.5103,
			0.5117, 0.5129, 0.5136, 0.5141,
			// 30 %
			NoValue, NoValue, NoValue, 0.3958, 0.4029, 0.4098, 0.4164, 0.4227, 0.4287, 0.4343, 0.4397, 0.4448,
			0.4495, 0.454, 0.4582, 0.4621, 0.4656, 0.4689, 0.4719, 0.4746, 0.477, 0.4791, 0.4809, 0.4824,
			0.4836, 0.4845, 0.4851, 0.4854,
			// 35 %
			NoValue, NoValue, 0.3727, 0.3794, 0.3858, 0.3919, 0.3978, 0.4034, 0.4087, 0.4137, 0.4185, 0.423,
			0.4272, 0.4311, 0.4348, 0.4382, 0.4413, 0.4442, 0.4468, 0.4491, 0.4511, 0.4529, 0.4544, 0.4557,
			0.4566, 0.4574, 0.4578, 0.458,
			// 40 %
			NoValue, 0.3517, 0.3578, 0.3637, 0.3694, 0.3748, 0.3799, 0.3848, 0.3895, 0.3939, 0.3981, 0.402,
			0.4057, 0.4091, 0.4123, 0.4152, 0.4179, 0.4204, 0.4226, 0.4246, 0.4263, 0.4278, 0.4291, 0.4301,
			0.4308, 0.4314, 0.4317, 0.4317,
			// 45 %
			0.3324, 0.338, 0.3433, 0.3485, 0.3534, 0.3581, 0.3626, 0.3669, 0.3709, 0.3747, 0.3783, 0.3817,
			0.3849, 0.3879, 0.3906, 0.3931, 0.3954, 0.3975, 0.3993, 0.401, 0.4024, 0.4036, 0.4046, 0.4054,
			0.406, 0.4063, 0.4065, 0.4064,
			// 50 %
			0.3198, 0.3246, 0.3292, 0.3337, 0.3379, 0.3419, 0.3458, 0.3494, 0.3529, 0.3561, 0.3592, 0.3621,
			0.3648, 0.3673, 0.3696, 0.3717, 0.3736, 0.3753, 0.3769, 0.3782, 0.3793, 0.3803, 0.381, 0.3816,
			0.382, 0.3822, 0.3821, 0.3819,
			// 55 %
			0.3077, 0.3118, 0.3157, 0.3194, 0.3229, 0.3263, 0.3295, 0.3326, 0.3355, 0.3382, 0.3408, 0.3432,
			0.3454, 0.3474, 0.3493, 0.351, 0.3526, 0.354, 0.3552, 0.3562, 0.3571, 0.3578, 0.3583, 0.3587,
			0.3589, 0.3589, 0.3587, 0.3584,
			// 60 %
			0.2964, 0.2997, 0.3029, 0.306, 0.3089, 0.3116, 0.3142, 0.3167, 0.3191, 0.3213, 0.3233, 0.3252,
			0.327, 0.3286, 0.3301, 0.3315, 0.3327, 0.3337, 0.3346, 0.3354, 0.336, 0.3364, 0.3367, 0.3369,
			0.3369, 0.3367, 0.3364, 0.336,
		};

		// Propylene glycol viscosity, mPa s.
		private static readonly double[] PropyleneGlycolViscosity =
		{
			// 10 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 3.74, 3.112, 2.614, 2.218, 1.9, 1.643, 1.433, 1.26,
			1.117, 0.9967, 0.8956, 0.8097, 0.7363, 0.6731, 0.6183, 0.5704, 0.5281, 0.4907, 0.4571, 0.4269,
			0.3994, 0.3741, 0.3508,
			// 15 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 4.69, 3.83, 3.165, 2.647, 2.24, 1.916, 1.655, 1.444,
			1.271, 1.128, 1.01, 0.9101, 0.8259, 0.754, 0.6922, 0.6386, 0.5918, 0.5504, 0.5136, 0.4804, 0.4503,
			0.4227, 0.3971,
			// 20 %
			NoValue, NoValue, NoValue, NoValue, NoValue, 6.31, 5.037, 4.078, 3.347, 2.783, 2.343, 1.996, 1.719,
			1.496, 1.314, 1.165, 1.042, 0.9387, 0.8517, 0.7776, 0.714, 0.6588, 0.6105, 0.5678, 0.5296, 0.4951,
			0.4636, 0.4345,
			// 25 %
			NoValue, NoValue, NoValue, NoValue, 11.44, 8.78, 6.842, 5.418, 4.357, 3.556, 2.942, 2.466, 2.093,
			1.797, 1.56, 1.368, 1.21, 1.081, 0.9721, 0.8808, 0.8032, 0.7365, 0.6786, 0.6278, 0.5828, 0.5424,
			0.5057, 0.472,
			// 30 %
			NoValue, NoValue, NoValue, 22.26, 16.36, 12.24, 9.326, 7.232, 5.704, 4.571, 3.719, 3.069, 2.568,
			2.176, 1.866, 1.618, 1.418, 1.254, 1.119, 1.006, 0.9108, 0.8299, 0.7603, 0.6997, 0.6464, 0.5989,
			0.5561, 0.5171,
			// 35 %
			NoValue, NoValue, 45.21, 31.81, 22.83, 16.72, 12.49, 9.509, 7.372, 5.814, 4.661, 3.795, 3.135,
			2.626, 2.229, 1.914, 1.662, 1.458, 1.292, 1.154, 1.039, 0.9415, 0.8585, 0.7868, 0.7241, 0.6687,
			0.6191, 0.574,
			// 40 %
			NoValue, 94.09, 63.39, 43.65, 30.73, 22.12, 16.25, 12.19, 9.313, 7.249, 5.741, 4.623, 3.78, 3.137,
			2.639, 2.249, 1.939, 1.691, 1.489, 1.323, 1.186, 1.071, 0.9733, 0.8894, 0.8166, 0.7526, 0.6955,
			0.6441,
			// 45 %
			199.2, 128.6, 85.02, 57.58, 39.94, 28.34, 20.55, 15.22, 11.5, 8.859, 6.947, 5.543, 4.495, 3.701,
			3.092, 2.618, 2.245, 1.947, 1.707, 1.512, 1.35, 1.215, 1.102, 1.005, 0.9207, 0.8473, 0.7823, 0.7239,
			// 50 %
			268.4, 170.5, 111.1, 74.32, 50.92, 35.72, 25.63, 18.78, 14.06, 10.73, 8.34, 6.6, 5.312, 4.344,
			3.605, 3.034, 2.587, 2.232, 1.948, 1.717, 1.528, 1.37, 1.238, 1.126, 1.029, 0.9453, 0.8711, 0.8049,
			// 55 %
			363.9, 228.3, 147.1, 97.23, 65.88, 45.71, 32.45, 23.54, 17.44, 13.18, 10.15, 7.964, 6.354, 5.152,
			4.241, 3.541, 2.996, 2.567, 2.224, 1.947, 1.721, 1.534, 1.378, 1.245, 1.132, 1.034, 0.9485, 0.8722,
			// 60 %
			530.1, 328.4, 208.9, 136.3, 91.2, 62.47, 43.78, 31.36, 22.93, 17.11, 13.01, 10.07, 7.935, 6.352,
			5.162, 4.256, 3.556, 3.009, 2.574, 2.226, 1.944, 1.712, 1.519, 1.357, 1.22, 1.101, 0.9984, 0.9077,
		};
	}
}
