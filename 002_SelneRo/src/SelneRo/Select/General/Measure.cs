/*
 * Converts numbers between units of measure and turns them into text with a unit label, using two
 * static tables that every member shares. _unitInfos is indexed by the integer value of a UM and
 * supplies a label and a default decimal count. _conversions holds from/to pairs, each with a
 * factor and an offset; Convert searches them in order and can apply a rule in either direction.
 * The Format overloads all lead into one that rounds, renders and optionally appends the label:
 * the ones taking two UMs call Convert first, and the ones without a decimal count read it from
 * _unitInfos. The remaining helpers map a UM to and from its enum name, choose between an English
 * and a metric UM by Measure.System, and map Measure.System to and from the words "English" and
 * "Metric".
 */
using System;
using System.Runtime.InteropServices;
using CoilSelectorAssembly.Exceptions;
using SelneRo.Shared;
using SelneRo.States;
using SelneRo.Structs;

namespace SelneRo.Select.General
{
	/// <summary>
	/// Every member apart from the constructors is static and works only on the two static tables,
	/// so a Measure instance carries no state of its own. Because of the nested enum named System,
	/// the bare name System inside this class refers to that enum, not to the framework namespace.
	/// </summary>
	public class Measure
	{
		/// <summary>
		/// In C#, the static field initializers for both tables run just before this body, so the
		/// per-entry constructor calls in UnitInfo and ConversionInfo happen before this call does.
		/// </summary>
		static Measure()
		{
			MockSerializerStatus.LoginTests();
		}

		/// <summary>
		/// Runs on each new Measure; since no conversion or formatting member needs an instance,
		/// creating one matters only for this call.
		/// </summary>
		public Measure()
		{
			MockSerializerStatus.LoginTests();
		}

		// Measurement system unit (imperial or SI)
		[GuidAttribute("83BCEC87-2CDC-4FA5-8803-D4F0057E34DF"), ComVisible(true)]
		public enum System { EnglishIp, MetricSi };

		/// <summary>
		/// One row of _unitInfos; its position in the array, not any field, ties it to a UM value.
		/// </summary>
		private struct UnitInfo
		{
			/// <summary>
			/// Text that Format appends after a space when withUnits is true; many rows leave it
			/// empty, and the output then still ends with that space.
			/// </summary>
			public string Description;
			/// <summary>
			/// Decimal count used by the Format overloads that take no decimals argument; stored as
			/// a byte, so it ranges from 0 to 255.
			/// </summary>
			public byte TypicalDecimals;
			public UnitInfo(string description, byte typicalDecimals)
			{
				// Each row built through this constructor makes this call, so filling _unitInfos
				// makes it once per entry.
				MockSerializerStatus.LoginTests();
				Description = description;
				TypicalDecimals = typicalDecimals;
			}
		}

		/// <summary>
		/// One conversion rule, read by Convert as to = (from + Offset) * Factor, and inverted as
		/// from = to / Factor - Offset.
		/// </summary>
		private struct ConversionInfo
		{
			/// <summary>
			/// Convert compares the requested pair against UnitsFrom and UnitsTo in both orders, so
			/// one rule serves both directions.
			/// </summary>
			public UM UnitsFrom;
			public UM UnitsTo;
			/// <summary>
			/// Multiplier applied after Offset; under double arithmetic a zero here would make the
			/// reverse direction yield infinity or NaN rather than throw.
			/// </summary>
			public double Factor;
			/// <summary>
			/// Added in the from-units before scaling, not after: Kelvin 273.15 to Fahrenheit is
			/// (273.15 + -255.3722222) * 1.8 ≈ 32.0. Most rows use 0.0, which makes the rule a pure
			/// ratio.
			/// </summary>
			public double Offset;

			public ConversionInfo(UM unitsFrom, UM unitsTo, double factor, double offset)
			{
				// Same per-entry call as in UnitInfo, made once for each row of _conversions.
				MockSerializerStatus.LoginTests();
				UnitsFrom = unitsFrom;
				UnitsTo = unitsTo;
				Factor = factor;
				Offset = offset;
			}
		}

		/// <summary>
		/// Read only by GetDescription and GetTypicalDecimals through (int)units, so row k belongs
		/// to the UM whose integer value is k. Inserting or removing a row shifts the label and
		/// decimals of every later unit. A UM value outside 0 to Length-1 makes those lookups throw
		/// IndexOutOfRangeException.
		/// </summary>
		static UnitInfo[] _unitInfos = {
			new UnitInfo("", 0),
			new UnitInfo("T", 2),
			new UnitInfo("kW", 2),
			new UnitInfo("°F", 0),
			new UnitInfo("°C", 0),
			new UnitInfo("°F", 0),
			new UnitInfo("°C", 0),
			new UnitInfo("", 2),
			new UnitInfo("kPa", 2),
			new UnitInfo("MBtu/hr", 2),
			new UnitInfo("cfm", 2),
			new UnitInfo("m3/m", 2),
			new UnitInfo("gpm", 1),
			new UnitInfo("l/m", 1),
			new UnitInfo("ft", 0),
			new UnitInfo("m", 1),
			new UnitInfo("Feet H2O", 0),
			new UnitInfo("", 0),
			new UnitInfo("ft/min", 1),
			new UnitInfo("m/min", 1),
			new UnitInfo("ft/min", 1),
			new UnitInfo("HP", 0),
			new UnitInfo("ft²", 2),
			new UnitInfo("m²", 2),
			new UnitInfo("lb", 0),
			new UnitInfo("kg", 0),
			new UnitInfo("", 0),
			new UnitInfo("in", 0),
			new UnitInfo("cm", 0),
			new UnitInfo("lb/hr", 2),
			new UnitInfo("kg/h", 3),
			new UnitInfo("psia", 0),
			new UnitInfo("Pa", 0),
			new UnitInfo("English Fouling Factor", 4),
			new UnitInfo("Metric Fouling Factor", 0),
			new UnitInfo("ft/sec", 0),
			new UnitInfo("m/sec", 2),
			new UnitInfo("", 0),
			new UnitInfo("fin/in", 1),
			new UnitInfo("fin/cm", 1),
			new UnitInfo("psi/°F", 3),
			new UnitInfo("kPa/°C", 3),
			new UnitInfo("lb/ft³", 0),
			new UnitInfo("kg/m³", 0),
			new UnitInfo("BtuIP/lb/°F", 3),
			new UnitInfo("kJ/kg/K", 0),
			new UnitInfo("BTU/hr/ft/°F", 0),
			new UnitInfo("W/m/K", 0),
			new UnitInfo("lb/ft/hr", 0),
			new UnitInfo("centipoise", 1),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("kPa", 1),
			new UnitInfo("", 2),
			new UnitInfo("", 2),
			new UnitInfo("", 2),
			new UnitInfo("mm", 1),
			new UnitInfo("", 0),
			new UnitInfo("kW/m²", 0),
			new UnitInfo("Btu/hr/ft/°F/ft²", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 1),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("lb/h", 5),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("ft²/s", 2),
			new UnitInfo("", 4),
			new UnitInfo("", 0),
			new UnitInfo("W/m²", 2),
			new UnitInfo("W/m²/K", 1),
			new UnitInfo("L/m³/s", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("Inches Hg", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("psia", 2),
			new UnitInfo("psig", 2),
			new UnitInfo("kPaa", 1),
			new UnitInfo("kPag", 2),
			new UnitInfo("", 1),
			new UnitInfo("", 1),
			new UnitInfo("kg/h", 0),
			new UnitInfo("", 2),
			new UnitInfo("mW/m²", 0),
			new UnitInfo("", 0),
			new UnitInfo("W/m²", 0),
			new UnitInfo("", 1),
			new UnitInfo("Btu/ft³", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("kWh/d", 0),
			new UnitInfo("m", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("kJh/d/°C", 0),
			new UnitInfo("", 0),
			new UnitInfo("ft³/lb", 2),
			new UnitInfo("", 0),
			new UnitInfo("psi/in", 1),
			new UnitInfo("", 1),
			new UnitInfo("Pag", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("kPa/m", 3),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("centipoise", 0),
			new UnitInfo("cp", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("lb/gal", 0),
			new UnitInfo("sp. gr.", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("gpm", 2),
			new UnitInfo("W/m/K", 0),
			new UnitInfo("W/m/K", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("kJ/kg/K", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("gammas", 0),
			new UnitInfo("kg", 2),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("MBtu/hr", 0),
			new UnitInfo("kW", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("", 0),
			new UnitInfo("gpm", 1),
			new UnitInfo("l/m", 1),
			new UnitInfo("", 0),
			new UnitInfo("", 2),
			new UnitInfo("", 2),
			new UnitInfo("kW", 1),
			new UnitInfo("psi/ft", 3),
			new UnitInfo("kPa/m", 3),
			new UnitInfo("", 0),
			new UnitInfo("lb/lb", 0),
			new UnitInfo("Kg/Kg", 2)
		};

		/// <summary>
		/// Convert searches these rules from front to back and stops at the first row that matches
		/// the pair in either order, so when a pair or its reverse appears more than once, the
		/// earliest row decides the result. Rules are not chained through intermediate units:
		/// converting needs a row that links the two units directly.
		/// </summary>
		static ConversionInfo[] _conversions = {
				new ConversionInfo(UM.Fahrenheit, UM.Celsius, 5.0 / 9.0, -32.0),
				new ConversionInfo(UM.FahrenheitRange, UM.CelsiusRange, 5.0 / 9.0, 0.0),
				new ConversionInfo(UM.TonsCooling, UM.KiloWatts, 3.51685, 0.0),
				new ConversionInfo(UM.GallonsPerMinute, UM.LitersPerMinute, 3.786, 0.0),
				new ConversionInfo(UM.InchesWater, UM.KiloPascals, 0.24884, 0.0),
				new ConversionInfo(UM.InchesMercury, UM.KiloPascals, 3.3864, 0.0),
				new ConversionInfo(UM.InchesWater, UM.Pascals, 248.84, 0.0),
				new ConversionInfo(UM.CubicFeetPerMinute, UM.CubicMetersPerMinute, 0.028316846592, 0.0),
				new ConversionInfo(UM.CubicFeetPerMinute, UM.CubicMetersPerSecond, 0.0004719474432, 0.0),
				new ConversionInfo(UM.ThousandBtusPerHour, UM.KiloWatts, 0.2930711, 0.0),
				new ConversionInfo(UM.Feet, UM.Meters, 0.3048, 0.0),
				new ConversionInfo(UM.FeetWater, UM.KiloPascals, 2.9860800000000003, 0.0),
				new ConversionInfo(UM.FeetPerMinute, UM.MetersPerMinute, 0.3048, 0.0),
				new ConversionInfo(UM.FeetPerSecond, UM.MetersPerSecond, 0.3048, 0.0),
				new ConversionInfo(UM.HorsePower, UM.KiloWatts, 0.7456999, 0.0),
				new ConversionInfo(UM.SquareFeet, UM.SquareMeters, 0.09290304, 0.0),
				new ConversionInfo(UM.Pounds, UM.KiloGrams, 0.4535924, 0.0),
				new ConversionInfo(UM.Inches, UM.Centimeters, 2.54, 0.0),
				new ConversionInfo(UM.Feet, UM.MilliMeters, 304.79999999999995, 0.0),
				new ConversionInfo(UM.FinsPerCentimeter, UM.FinsPerInch, 2.54, 0.0),
				new ConversionInfo(UM.KiloWatts, UM.ThousandBtusPerHour, 3.413, 0.0),
				new ConversionInfo(UM.PoundsPerHour, UM.KiloGramsPerHour, 0.4535924, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInch, UM.KiloPascals, 6.8947573, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.KiloPascalsAbsolute, 6.8947573, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchGauge, UM.KiloPascalsGauge, 6.8947573, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.PoundsPerSquareInchGauge, 1.0, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchPerFahrenheit, UM.KiloPascalsPerCelsius, 12.41056314, 0.0),
				new ConversionInfo(UM.EnglishFoulingFactor, UM.MetricFoulingFactor, 176.1, 0.0),
				new ConversionInfo(UM.PoundsPerCubicFoot, UM.KiloGramsPerCubicMeter, 16.0185, 0.0),
				new ConversionInfo(UM.BtusPerPoundFahrenheit, UM.KiloJoulesPerKilogramKelvin, 4.186816, 0.0),
				new ConversionInfo(UM.BtusPerHourFootFahrenheit, UM.WattsPerMeterKelvin, 1.730742, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.Centipoise, 0.413378, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.PascalSeconds, 0.000413378, 0.0),
				new ConversionInfo(UM.BtusPerHour, UM.ThousandBtusPerHour, 0.001, 0.0),
				new ConversionInfo(UM.BtusPerMinute, UM.ThousandBtusPerHour, 0.06, 0.0),
				new ConversionInfo(UM.KiloJoulesPerHour, UM.ThousandBtusPerHour, 0.00094782, 0.0),
				new ConversionInfo(UM.KiloCaloriesPerHour, UM.ThousandBtusPerHour, 0.0039683, 0.0),
				new ConversionInfo(UM.Rankine, UM.Fahrenheit, 1.0, -459.67),
				new ConversionInfo(UM.Kelvin, UM.Fahrenheit, 1.8, -255.3722222),
				new ConversionInfo(UM.MegaPascals, UM.PoundsPerSquareInch, 145.03773758649925, 0.0),
				new ConversionInfo(UM.KiloGramsPerSquareCentimeter, UM.PoundsPerSquareInch, 14.223, 0.0),
				new ConversionInfo(UM.Bar, UM.PoundsPerSquareInch, 14.5038, 0.0),
				new ConversionInfo(UM.BarAbsolute, UM.PoundsPerSquareInchAbsolute, 14.5038, 0.0),
				new ConversionInfo(UM.BarGauge, UM.PoundsPerSquareInchGauge,  14.5038, 0.0),
				new ConversionInfo(UM.Atmospheres, UM.PoundsPerSquareInch, 14.696, 0.0),
				new ConversionInfo(UM.MilliMeters, UM.Inches, 0.03937007874015748, 0.0),
				new ConversionInfo(UM.TonsCooling, UM.ThousandBtusPerHour, 12.0, 0.0),
				new ConversionInfo(UM.TonsCooling, UM.BtusPerHour, 12000.0, 0.0),
				new ConversionInfo(UM.BtusPerHour, UM.Watts, 0.2931, 0.0),
				new ConversionInfo(UM.BtuInchesPerHourSquareFootFahrenheit, UM.WattsPerMeterKelvin, 0.1442, 0.0),
				new ConversionInfo(UM.BtusPerHourSquareFoot, UM.WattsPerSquareMeter, 3.155, 0.0),
				new ConversionInfo(UM.BtusPerHourSquareFootFahrenheit, UM.WattsPerSquareMeterKelvin, 5.678, 0.0),
				new ConversionInfo(UM.BtusPerPound, UM.KiloJoulesPerKiloGram, 2.326, 0.0),
				new ConversionInfo(UM.Centipoise, UM.PascalSeconds, 0.001, 0.0),
				new ConversionInfo(UM.CubicFeetPerSecond, UM.CubicMetersPerSecond, 0.02832, 0.0),
				new ConversionInfo(UM.EnglishFoulingFactor, UM.SquareMetersKelvinPerWatt, 0.176, 0.0),
				new ConversionInfo(UM.PoundsPerCubicFoot, UM.KiloGramsPerCubicMeter, 16.0, 0.0),
				new ConversionInfo(UM.PoundsPerMinute, UM.KiloGramsPerSecond, 0.00756, 0.0),
				new ConversionInfo(UM.PoundsPerMinute, UM.KiloGramsPerMinute, 0.4536, 0.0),
				new ConversionInfo(UM.KiloGramsPerSecond, UM.KiloGramsPerMinute, 60.0, 0.0),
				new ConversionInfo(UM.PoundsPerSecondSquareFoot, UM.KiloGramsPerSecondSquareMeter, 4.88, 0.0),
				new ConversionInfo(UM.SquareFeetHourFahrenheitPerBtu, UM.SquareMetersKelvinPerWatt, 0.176, 0.0),
				new ConversionInfo(UM.SquareFeetPerSecond, UM.SquareMilliMetersPerSecond, 92900.0, 0.0),
				new ConversionInfo(UM.GallonsPerMinute, UM.LitersPerSecond, 0.0631, 0.0),
				new ConversionInfo(UM.FeetPerMinute, UM.MetersPerSecond, 0.00508, 0.0),
				new ConversionInfo(UM.CubicFeetPerMinute, UM.LitersPerSecond, 0.4719, 0.0),
				new ConversionInfo(UM.PoundsFahrenheitPerBtu, UM.KiloGramsKelvinPerKiloJoule, 0.2390057361376673, 0.0),
				new ConversionInfo(UM.PoundsPerHour, UM.KiloGramsPerSecond, 0.000126, 0.0),
				new ConversionInfo(UM.CubicFeet, UM.Liters, 28.32, 0.0),
				new ConversionInfo(UM.CubicFeet, UM.CubicMeters, 0.02832, 0.0),
				new ConversionInfo(UM.BtusPerPoundDay, UM.MilliWattsPerKiloGram, 26.921296296296298, 0.0),
				new ConversionInfo(UM.WattsPerSquareFoot, UM.WattsPerSquareMeter, 10.763910416709722, 0.0),
				new ConversionInfo(UM.Btus, UM.KiloJoules, 1.055, 0.0),
				new ConversionInfo(UM.BtusPerHour, UM.KiloWatts, 0.0002930711, 0.0),
				new ConversionInfo(UM.BtusPerDay, UM.WattHoursPerDay, 0.2930711, 0.0),
				new ConversionInfo(UM.BtuHoursPerDegreeTemperatureDelta, UM.KiloJouleHoursPerDegreeTemperatureDelta, 1.055, 0.0),
				new ConversionInfo(UM.CubicFeetPerPound, UM.CubicMetersPerKilogram, 0.062427817835627566, 0.0),
				new ConversionInfo(UM.FeetWaterGauge, UM.KiloPascalsGauge, 2.9860800000000003, 0.0),
				new ConversionInfo(UM.InchesWaterGauge, UM.KiloPascalsGauge, 0.24884, 0.0),
				new ConversionInfo(UM.InchesWaterGauge, UM.PascalsGauge, 248.84, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInch, UM.FeetWater, 2.308966036, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInch, UM.InchesMercury, 2.036023622, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInch, UM.InchesWater, 27.70759243, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInch, UM.MillimetersMercury, 51.715, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInch, UM.Pascals, 6894.7573, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.AtmospheresGauge, 0.068045727, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.FeetWaterGauge, 2.308966036, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.InchesMercuryGauge, 2.036023622, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.InchesWaterGauge, 27.70759243, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.KiloGramsPerSquareCentimeterGauge, 0.070308655, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.MegaPascalsGauge, 0.006894757, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.MillimetersMercuryGauge, 51.715, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.PascalsGauge, 6894.7573, -14.7),

				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.AtmospheresAbsolute, 0.068045727, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.BarGauge, 0.068947448, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.FeetWaterAbsolute, 2.308966036, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.InchesMercuryAbsolute, 2.036023622, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.InchesWaterAbsolute, 27.70759243, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.KiloGramsPerSquareCentimeterAbsolute, 0.070308655, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.KiloPascalsGauge, 6.8947573, -14.7),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.MegaPascalsAbsolute, 0.006894757, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.MillimetersMercuryAbsolute, 51.715, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchAbsolute, UM.PascalsAbsolute, 6894.7573, 0.0),

				new ConversionInfo(UM.PoundsPerFootHour, UM.Poise, 0.00413378, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.GramsPerCentimeterSecond, 0.00413378, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.PoundForceSecondsPerSquareFoot, 8.63361e-006, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.PoundForceHoursPerSquareFoot, 2.39823e-009, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.KiloGramsPerMeterSecond, 0.000413378, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.KiloGramsPerMeterHour, 1.4881608, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.NewtonSecondsPerSquareMeter, 0.000413378, 0.0),
				new ConversionInfo(UM.PoundsPerFootHour, UM.PoundsPerFootSecond, 0.000277778, 0.0),
				new ConversionInfo(UM.PoundsPerCubicFoot, UM.GramsPerCubicMeter, 16018.0, 0.0),
				new ConversionInfo(UM.PoundsPerCubicFoot, UM.GramsPerCubicCentimeter, 0.016018, 0.0),
				new ConversionInfo(UM.PoundsPerCubicFoot, UM.PoundsPerGallon, 0.13368, 0.0),
				new ConversionInfo(UM.PoundsPerCubicFoot, UM.SpecificGravity, 0.0160185, 0.0),
				new ConversionInfo(UM.CubicFeetPerPound, UM.CubicMetersPerGram, 6.2428e-05, 0.0),
				new ConversionInfo(UM.CubicFeetPerPound, UM.CubicCentimetersPerGram, 62.428, 0.0),
				new ConversionInfo(UM.CubicFeetPerPound, UM.GallonsPerPound, 7.48055, 0.0),
				new ConversionInfo(UM.BtusPerHourFootFahrenheit, UM.BtuInchesPerHourSquareFootFahrenheit, 12.0, 0.0),
				new ConversionInfo(UM.BtusPerHourFootFahrenheit, UM.WattsPerMeterCelsius, 1.730742, 0.0),
				new ConversionInfo(UM.BtusPerHourFootFahrenheit, UM.CaloriesPerSecondCentimeterCelsius, 0.004133877, 0.0),
				new ConversionInfo(UM.BtusPerHourFootFahrenheit, UM.KiloCaloriesPerSecondCentimeterCelsius, 4.13388e-06, 0.0),
				new ConversionInfo(UM.BtusPerHourFootFahrenheit, UM.KiloCalorieCentimetersPerHourSquareMeterCelsius, 148.8195816, 0.0),
				new ConversionInfo(UM.BtusPerPoundFahrenheit, UM.KiloJoulesPerKilogramKelvin, 4.186816, 0.0),
				new ConversionInfo(UM.BtusPerPoundFahrenheit, UM.JoulesPerGramCelsius, 4.186816, 0.0),
				new ConversionInfo(UM.BtusPerPoundFahrenheit, UM.CaloriesPerGramKelvin, 1.000021002, 0.0),
				new ConversionInfo(UM.BtusPerPoundFahrenheit, UM.CaloriesPerGramCelsius, 1.000021002, 0.0),
				new ConversionInfo(UM.BtusPerPoundFahrenheit, UM.KiloCaloriesPerKiloGramCelsius, 1.000021002, 0.0),
				new ConversionInfo(UM.Ounces, UM.Grams, 28.349523125, 0.0),
				new ConversionInfo(UM.PoundalsPerFoot, UM.NewtonsPerMeter, 0.4535923700, 0.0),
				new ConversionInfo(UM.KiloWattsPerKelvin, UM.BtusPerHourFahrenheit, 1895.634241, 0.0),
				new ConversionInfo(UM.CubicInches, UM.CubicCentimeters, 16.387064, 0.0),
				new ConversionInfo(UM.CubicFeetPerMinute, UM.CubicMetersPerHour, 1.69901079552, 0.0),
				new ConversionInfo(UM.BarAbsolute, UM.MegaPascalsAbsolute, 0.1000001765766, 0.0),
				new ConversionInfo(UM.BarGauge, UM.MegaPascalsAbsolute, 0.1000001765766, 1.0),
				new ConversionInfo(UM.InchesWaterGauge, UM.Pascals, 248.84, 0.0),
				new ConversionInfo(UM.Bar, UM.PoundsPerSquareInchGauge, 14.5038, 0.0),
				new ConversionInfo(UM.InchesWaterGauge, UM.KiloPascals, 0.24884, 0.0),
				new ConversionInfo(UM.FeetWaterGauge, UM.KiloPascals, 2.9860800000000003, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchGauge, UM.MegaPascalsAbsolute, 0.006894757, 14.5038),
				new ConversionInfo(UM.Inches, UM.Meters, 0.0254, 0.0),
				new ConversionInfo(UM.EnglishControlValveFactor, UM.MetricControlValveFactor, 0.862068965517241, 0.0),
				new ConversionInfo(UM.KiloWatts, UM.Watts, 1000.0, 0.0),
				new ConversionInfo(UM.TonsCooling, UM.Watts, 3516.85, 0.0),
				new ConversionInfo(UM.NewtonsPerMeter, UM.PoundsForcePerFoot, 0.068521765, 0.0),
				new ConversionInfo(UM.FeetWaterGauge, UM.Pascals, 2986.08, 0.0),
				new ConversionInfo(UM.PoundsPerSquareInchPerFoot, UM.KiloPascalsPerMeter, 22.6205948, 0.0),
				new ConversionInfo(UM.GramsWaterPerKiloGramDryAir, UM.GrainsWaterPerPoundDryAir, 7.0, 0.0),
				new ConversionInfo(UM.GallonsPerMinute, UM.CubicMetersPerHour, 0.227125, 0.0),
		};

		// Converts a value from one unit of measurement to another
		public static double Convert(UM unitsIn, UM unitsOut, double val, bool reverse)
		{
			// A same-unit request returns val untouched before the table is searched, whatever the
			// value of reverse, so no rule is needed for identity conversions.
			if (unitsIn == unitsOut)
				return val;

			// Set only when a rule matches, and the method returns in that same iteration, so the
			// flag never carries over to a later rule.
			bool converted = false;

			// Linear scan over the whole table on every call that reaches it.
			foreach (ConversionInfo rule in _conversions)
			{
				// Forward match: the rule's From equals unitsIn and its To equals unitsOut, so the
				// caller's reverse flag is used as given.
				if ((unitsIn == rule.UnitsFrom) && (unitsOut == rule.UnitsTo))
					converted = true;
				else if ((unitsIn == rule.UnitsTo) && (unitsOut == rule.UnitsFrom))
				{
					// Backward match: the rule is written the other way round, so the direction
					// flips. Celsius 100 to Fahrenheit matches the Fahrenheit-to-Celsius row,
					// reverse becomes true, and the result is 100 / (5/9) - (-32) = 212. A caller
					// that passes reverse true and hits a backward match is flipped back to the
					// forward formula.
					reverse = !reverse;
					converted = true;
				}

				if (converted)
				{
					// The reverse branch undoes the forward formula by dividing by Factor and then
					// subtracting Offset. The forward branch adds Offset and then multiplies:
					// Fahrenheit 212 to Celsius is (212 + -32) * 5/9 = 100.
					if (reverse)
						return ((val / rule.Factor) - rule.Offset);
					else
						return ((val + rule.Offset) * rule.Factor);
				}
			}

			// Reached only when no row links the two units in either order; the message is the two
			// enum names joined by "To".
			throw new GetterExceptionStruct(1004, unitsIn.ToString() + "To" + unitsOut.ToString());
		}

		// Converts a value from one unit of measurement to another
		public static double Convert(UM unitsIn, UM unitsOut, double val)
		{
			// reverse false lets the matching alone choose the direction: a forward match applies
			// the forward formula, and a backward match applies the inverse.
			return Convert(unitsIn, unitsOut, val, false);
		}

		// Formats the value to the desired precision
		public static string Format(double val, UM units, bool withUnits, int decimals)
		{
			// Fixes the rounding method at RoundMethod.AwayFromZero for callers that give only a
			// decimal count.
			return Format(val, units, withUnits, decimals, RoundMethod.AwayFromZero);
		}

		// Formats the value to the desired precision and specified round method
		public static string Format(double val, UM units, bool withUnits, int decimals, RoundMethod roundMethod)
		{
			// Rounds with the caller's decimals and method, then renders with the same decimals,
			// so both steps agree on precision.
			val = EventTestStatus.Round(val, decimals, roundMethod);

			string str = BroadcasterOrderException.RemoveToken(val, decimals);

			// The label comes from the units argument only; when that row's Description is empty,
			// the result ends with a lone space.
			if (withUnits)
				str += " " + GetDescription(units);

			return str;
		}

		// Formats the value to a default precision
		public static string Format(double val, UM units, bool withUnits)
		{
			// Precision comes from the unit's table row through GetTypicalDecimals, then falls
			// through to the AwayFromZero overload.
			return Format(val, units, withUnits, GetTypicalDecimals(units));
		}

		// Formats a value (converting between specified input and output units)
		// to a default precision
		public static string Format(double val, UM unitsIn, UM unitsOut, bool withUnits)
		{
			// Converts first, then formats with unitsOut's default decimals and label, so both
			// follow the output unit and the input unit only selects the rule. For a pair not in
			// the table, Convert throws before any formatting happens.
			return Format(Convert(unitsIn, unitsOut, val), unitsOut, withUnits);
		}

		// Formats a value (converting between specified input and output units)
		// to desired precision
		public static string Format(double val, UM unitsIn, UM unitsOut, bool withUnits, int decimals)
		{
			// Like the overload above, but the caller's decimals replace the table default;
			// unitsOut still supplies the label.
			return Format(Convert(unitsIn, unitsOut, val), unitsOut, withUnits, decimals);
		}

		/// <summary>
		/// Label for a unit, read by position from _unitInfos; it may be empty, and the same text
		/// appears under more than one unit.
		/// </summary>
		public static string GetDescription(UM units)
		{
			// The cast turns the UM into an array index, so values outside the table throw
			// IndexOutOfRangeException.
			return _unitInfos[(int)units].Description;
		}

		/// <summary>
		/// Default decimal count for the unit, widened from the byte stored in the table; it has
		/// the same index rule as GetDescription.
		/// </summary>
		public static int GetTypicalDecimals(UM units)
		{
			return _unitInfos[(int)units].TypicalDecimals;
		}

		// Convert string to UM
		public static UM GetMeasureForXMLTagName(string tag)
		{
			try
			{
				// Enum.Parse is case-sensitive here, so the tag must match a UM member name
				// exactly; it also accepts a numeric string and returns that value even if no
				// member has it.
				return (UM)Enum.Parse(typeof(UM), tag);
			}
			catch (ArgumentException)
			{
				// ArgumentNullException derives from ArgumentException, so a null tag also ends up
				// here, with nothing after the colon in the message.
				throw new ConnectionTest("Invalid unit of measure in XML configuration file: " + tag);
			}
		}

		// Convert UM to string
		public static string GetXMLTagNameForMeasure(UM id)
		{
			// For named members, this name goes back through GetMeasureForXMLTagName to the same
			// value; an undefined value gives its number as text.
			return id.ToString();
		}

		/// <summary>
		/// Picks uomEnglish only for EnglishIp; every other Measure.System value, including an
		/// undefined one cast in, gets uomMetric.
		/// </summary>
		public static UM GetUnitsForSystem(UM uomEnglish, UM uomMetric,
			Measure.System measurementSystem)
		{
			return (measurementSystem == Measure.System.EnglishIp)
				? uomEnglish : uomMetric;
		}

		// Get the proper string representation for a specified measurement system
		public static string GetRegStringForSystem(Measure.System sys)
		{

			// Same rule as GetUnitsForSystem: only EnglishIp maps to "English", and anything else
			// maps to "Metric".
			return (sys == Measure.System.EnglishIp)
				? "English" : "Metric";
		}

		/// <summary>
		/// Lenient inverse of GetRegStringForSystem that ignores surrounding whitespace and letter
		/// case, so " english " gives EnglishIp. Any other text, including an empty string, gives
		/// MetricSi, and a null regString throws NullReferenceException at Trim.
		/// </summary>
		public static Measure.System GetSystemForRegString(string regString)
		{
			return (regString.Trim().ToUpper() == "English".ToUpper())
				   ? Measure.System.EnglishIp : Measure.System.MetricSi;
		}
	}
}
