/*
 * Moist-air property routines, all of them static, with temperatures in degrees Celsius turned
 * into kelvin by adding 273.15, and pressures on the scale where CompareDatabase gives 101.325 at
 * altitude 0. PrepareDatabase (humidity ratio from dry and wet bulb) and InstantiateDatabase
 * (saturation pressure) underpin most others. Calling PrepareDatabase with equal dry and wet bulb
 * yields the saturation humidity ratio, which the saturation, relative-humidity and coil routines
 * rely on. Inverses are solved numerically: by bisection in RemoveDatabase, PopDatabase and
 * ListDatabase, and by Newton iteration in InsertDatabase. Failures throw Exception with text from
 * ImporterMessageConfig.InvokeGlobal.
 */
using System;

namespace CoilSelectorAssembly.Exceptions
{
	internal class MethodOrderException
	{
		/// <summary>
		/// Sorted ascending and paired index by index with enthalpyTable, so both arrays must keep
		/// the same length (152 each). The extra 0.01 entry right after 0.0 is where the paired
		/// values jump from -333.32 to 0.06.
		/// </summary>
		private static double[] temperatureTable = new double[]
		{
			-60.0, -59.0, -58.0, -57.0, -56.0, -55.0, -54.0, -53.0, -52.0, -51.0,
			-50.0, -49.0, -48.0, -47.0, -46.0, -45.0, -44.0, -43.0, -42.0, -41.0,
			-40.0, -39.0, -38.0, -37.0, -36.0, -35.0, -34.0, -33.0, -32.0, -31.0,
			-30.0, -29.0, -28.0, -27.0, -26.0, -25.0, -24.0, -23.0, -22.0, -21.0,
			-20.0, -19.0, -18.0, -17.0, -16.0, -15.0, -14.0, -13.0, -12.0, -11.0,
			-10.0, -9.0, -8.0, -7.0, -6.0, -5.0, -4.0, -3.0, -2.0, -1.0,
			0.0, 0.01, 1.0, 2.0, 3.0, 4.0, 5.0, 6.0, 7.0, 8.0,
			9.0, 10.0, 11.0, 12.0, 13.0, 14.0, 15.0, 16.0, 17.0, 18.0,
			19.0, 20.0, 21.0, 22.0, 23.0, 24.0, 25.0, 26.0, 27.0, 28.0,
			29.0, 30.0, 31.0, 32.0, 33.0, 34.0, 35.0, 36.0, 37.0, 38.0,
			39.0, 40.0, 41.0, 42.0, 43.0, 44.0, 45.0, 46.0, 47.0, 48.0,
			49.0, 50.0, 51.0, 52.0, 53.0, 54.0, 55.0, 56.0, 57.0, 58.0,
			59.0, 60.0, 61.0, 62.0, 63.0, 64.0, 65.0, 66.0, 67.0, 68.0,
			69.0, 70.0, 71.0, 72.0, 73.0, 74.0, 75.0, 76.0, 77.0, 78.0,
			79.0, 80.0, 81.0, 82.0, 83.0, 84.0, 85.0, 86.0, 87.0, 88.0,
			89.0, 90.0
		};

		private static double[] enthalpyTable = new double[]
		{
			-446.29, -444.63, -442.95, -441.27, -439.58, -437.89, -436.19, -434.48, -432.76, -431.03,
			-429.3, -427.56, -425.82, -424.06, -422.3, -420.54, -418.76, -416.98, -415.19, -413.39,
			-411.59, -409.77, -407.96, -406.13, -404.29, -402.45, -400.6, -398.75, -396.89, -395.01,
			-393.14, -391.25, -389.36, -387.46, -385.55, -383.63, -381.71, -379.78, -377.84, -375.9,
			-373.95, -371.99, -370.02, -368.04, -366.06, -364.07, -362.07, -360.07, -358.06, -356.04,
			-354.01, -351.97, -349.93, -347.88, -345.82, -343.76, -341.69, -339.61, -337.52, -335.42,
			-333.32, 0.06, 4.28, 8.49, 12.7, 16.91, 21.12, 25.32, 29.52, 33.72,
			37.92, 42.11, 46.31, 50.5, 54.69, 58.88, 63.07, 67.26, 71.44, 75.63,
			79.81, 84.0, 88.18, 92.36, 96.55, 100.73, 104.91, 109.09, 113.27, 117.45,
			121.63, 125.81, 129.99, 134.17, 138.35, 142.53, 146.71, 150.89, 155.07, 159.25,
			163.43, 167.61, 171.79, 175.97, 180.15, 184.33, 188.51, 192.69, 196.88, 201.06,
			205.24, 209.42, 213.6, 217.78, 221.97, 226.15, 230.33, 234.52, 238.7, 242.88,
			247.07, 251.25, 255.44, 259.62, 263.81, 268.0, 272.18, 276.37, 280.56, 284.75,
			288.94, 293.13, 297.32, 301.51, 305.7, 309.89, 314.08, 318.28, 322.47, 326.67,
			330.86, 335.06, 339.25, 343.45, 347.65, 351.85, 356.05, 360.25, 364.45, 368.65,
			372.86, 377.06
		};

		private static double[] dynamicViscosityCoefficients = new double[5]
		{
			9.899459E-10,
			-4.610094E-07,
			2.094123E-05,
			0.05016555,
			17.12155
		};

		private static double[] kinematicViscosityCoefficients = new double[5]
		{
			1.390194E-09,
			-7.091122E-07,
			0.0001835973,
			0.0877902,
			13.23074
		};

		/// <summary>
		/// Hands the lookup on the two tables to EventTestStatus.ReflectInfo; ListDatabase and
		/// DeleteDatabase multiply its result by the humidity ratio that condenses out.
		/// </summary>
		public static double CalcDatabase(double temperature)
		{
			return SelneRo.States.EventTestStatus.ReflectInfo(temperature, SelneRo.States.EventTestStatus.FindReg(), temperatureTable, enthalpyTable);
		}

		/// <summary>
		/// Ideal-gas density of dry air: at 101.325 and 20 °C this gives 101325 / (287.055 ×
		/// 293.15) ≈ 1.204.
		/// </summary>
		public static double ChangeDatabase(double pressure, double temperature)
		{
			return 1000.0 * pressure / (287.055 * (temperature + 273.15));
		}

		/// <summary>
		/// Sensible enthalpy of dry air; StartDatabase divides by the same 1.006 to turn an
		/// enthalpy back into a temperature.
		/// </summary>
		public static double PublishDatabase(double temperature)
		{
			return 1.006 * temperature;
		}

		public static double DestroyDatabase(double temperature)
		{
			return 7.386268E-05 * temperature + 0.02442349;
		}

		/// <summary>
		/// With humidityRatio 0 this reduces to pressure / (0.2871 × (T + 273.15)), within about
		/// 0.02 % of ChangeDatabase; moisture lowers the result through the 1 + 1.6078·W factor.
		/// </summary>
		public static double AwakeDatabase(double pressure, double temperature, double humidityRatio)
		{
			return 1.0 / (0.2871 * (temperature + 273.15) * (1.0 + 1.6078 * humidityRatio) / pressure);
		}

		/// <summary>
		/// Both viscosity routines pass the temperature and their own five coefficients to
		/// EventTestStatus.ResetReg, then scale the result down by 10^6.
		/// </summary>
		public static double ConcatDatabase(double temperature)
		{
			double viscosity = SelneRo.States.EventTestStatus.ResetReg(temperature, dynamicViscosityCoefficients);
			return viscosity / 1000000.0;
		}

		public static double ManageDatabase(double temperature)
		{
			double viscosity = SelneRo.States.EventTestStatus.ResetReg(temperature, kinematicViscosityCoefficients);
			return viscosity / 1000000.0;
		}

		public static double QueryDatabase(double humidityRatio, double pressure)
		{
			// Vapour partial pressure from humidity ratio, found by inverting W = 0.62198·pv / (p
			// − pv).
			double vaporPressure = pressure * humidityRatio / (0.62198 + humidityRatio);
			double logPressure = Math.Log(vaporPressure);
			double dewPoint;
			// The fit is picked by ln(pv): below -0.49256961 the three-coefficient form is used;
			// otherwise the four-coefficient form plus 0.4569·pv^0.1984.
			if (logPressure < -0.49256961)
			{
				dewPoint = SelneRo.States.EventTestStatus.NewReg(logPressure, new double[3]
				{
					6.09,
					12.608,
					0.4959
				});
			}
			else
			{
				dewPoint = SelneRo.States.EventTestStatus.NewReg(logPressure, new double[4]
				{
					6.54,
					14.526,
					0.7389,
					0.09486
				}) + 0.4569 * Math.Pow(vaporPressure, 0.1984);
			}
			if (dewPoint > 93.0)
			{
				throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(121430));
			}
			return dewPoint;
		}

		public static double PrepareDatabase(double dryBulb, double wetBulb, double pressure, bool allowNegative = false)
		{
			double saturationPressure = InstantiateDatabase(wetBulb);
			// Saturation humidity ratio at the wet-bulb temperature; pressure must exceed
			// saturationPressure for this to be positive.
			double saturationRatio = 0.62198 * saturationPressure / (pressure - saturationPressure);
			// When dryBulb equals wetBulb the 1.006 term vanishes and the denominator becomes 2501
			// − 2.381·t, cancelling the numerator's factor, so the result equals the saturation
			// ratio; EnableDatabase, CountDatabase, LoginDatabase, PopDatabase and the coil
			// routines use that call for saturation.
			double humidityRatio = (2501.0 - 2.381 * wetBulb) * saturationRatio - 1.006 * (dryBulb - wetBulb);
			humidityRatio /= 2501.0 + 1.805 * dryBulb - 4.186 * wetBulb;
			// Very dry air can give a negative ratio; PopDatabase passes allowNegative so its
			// bisection can probe wet bulbs far below the answer.
			if (!allowNegative && humidityRatio < 0.0)
			{
				throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(121498));
			}
			return humidityRatio;
		}

		/// <summary>
		/// Inverts PatchDatabase for humidity ratio; an enthalpy below the dry-air part yields a
		/// negative value, which is clamped to 0.
		/// </summary>
		public static double CloneDatabase(double temperature, double enthalpy, double pressure)
		{
			double humidityRatio = (enthalpy - PublishDatabase(temperature)) / ViewDatabase(temperature);
			return Math.Max(humidityRatio, 0.0);
		}

		public static double CountDatabase(double temperature, double relativeHumidity, double pressure)
		{
			double saturationPressure = InstantiateDatabase(temperature);
			// Converts relative humidity to degree of saturation, then scales the saturation
			// humidity ratio by it: relativeHumidity 1 gives the saturation ratio, and 0 gives 0.
			double saturationDegree = relativeHumidity * (1.0 - saturationPressure / pressure) / (1.0 - saturationPressure * relativeHumidity / pressure);
			return saturationDegree * PrepareDatabase(temperature, temperature, pressure);
		}

		/// <summary>
		/// Relative humidity from humidity ratio, the inverse of CountDatabase: a degree of
		/// saturation of 1 returns 1, and 0 returns 0.
		/// </summary>
		public static double LoginDatabase(double temperature, double humidityRatio, double pressure)
		{
			double saturationDegree = humidityRatio / PrepareDatabase(temperature, temperature, pressure);
			double saturationPressure = InstantiateDatabase(temperature);
			return saturationDegree / (1.0 - (1.0 - saturationDegree) * saturationPressure / pressure);
		}

		public static double RemoveDatabase(double temperature, double dewPoint, double pressure)
		{
			// Bisects relative humidity on [0, 1], relying on dew point rising with relative
			// humidity; a target above the dew point at saturation pushes the result toward 1.
			double lower = 0.0;
			double upper = 1.0;
			double relativeHumidity = 0.5;
			double width;
			do
			{
				double humidityRatio = CountDatabase(temperature, relativeHumidity, pressure);
				double currentDewPoint = QueryDatabase(humidityRatio, pressure);
				if (dewPoint < currentDewPoint)
				{
					upper = relativeHumidity;
				}
				else
				{
					lower = relativeHumidity;
				}
				relativeHumidity = (lower + upper) / 2.0;
				width = Math.Abs(upper - lower);
			}
			while (!(width < 1E-05));
			return relativeHumidity;
		}

		public static double RegisterDatabase(double dryBulb, double wetBulb, double pressure, bool allowNegative = false)
		{
			double humidityRatio = PrepareDatabase(dryBulb, wetBulb, pressure, allowNegative);
			return LoginDatabase(dryBulb, humidityRatio, pressure);
		}

		public static double InsertDatabase(double enthalpy, double pressure)
		{
			int iterations = 0;
			double temperature = enthalpy;
			// Above -60, an initial guess comes from log10(enthalpy + 60) divided by the
			// EventTestStatus.ResetReg value; otherwise the enthalpy itself is the first guess.
			if (enthalpy > -60.0)
			{
				double logValue = Math.Log10(enthalpy + 60.0);
				double divisor = SelneRo.States.EventTestStatus.ResetReg(logValue, new double[4]
				{
					-0.0054945184,
					0.050987776,
					-0.15487776,
					0.17703681
				});
				temperature = logValue / divisor - 60.0;
			}
			double difference;
			do
			{
				double currentEnthalpy = EnableDatabase(temperature, pressure);
				double slope = ValidateDatabase(temperature, pressure);
				double previous = temperature;
				// Newton step toward the saturated-air temperature whose EnableDatabase enthalpy
				// matches the target, using the numerical slope from ValidateDatabase.
				temperature += (enthalpy - currentEnthalpy) / slope;
				difference = Math.Abs(previous - temperature);
				iterations++;
				// The count is checked before the convergence test, so a 101st pass throws even if
				// that step converged.
				if (iterations > 100)
				{
					throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(121604));
				}
			}
			while (!(difference < 0.01));
			return temperature;
		}

		/// <summary>
		/// Backward difference over 0.0002 degrees gives the slope of saturated-air enthalpy
		/// against temperature; ValidateDatabase discards the out enthalpy and keeps only the
		/// slope.
		/// </summary>
		public static double IncludeDatabase(double temperature, double pressure, out double enthalpy)
		{
			enthalpy = EnableDatabase(temperature, pressure);
			double lowerEnthalpy = EnableDatabase(temperature - 0.0002, pressure);
			return (enthalpy - lowerEnthalpy) / 0.0002;
		}

		public static double ValidateDatabase(double temperature, double pressure)
		{
			double enthalpy;
			return IncludeDatabase(temperature, pressure, out enthalpy);
		}

		/// <summary>
		/// Enthalpy of saturated air, using PrepareDatabase(t, t, p) for the saturation humidity
		/// ratio.
		/// </summary>
		public static double EnableDatabase(double temperature, double pressure)
		{
			double humidityRatio = PrepareDatabase(temperature, temperature, pressure);
			return PatchDatabase(temperature, humidityRatio);
		}

		public static double PatchDatabase(double temperature, double humidityRatio)
		{
			// Dry-air part plus humidityRatio times ViewDatabase: at 20 °C and 0.01 this is 20.12
			// + 0.01 × 2537.1 = 45.491.
			return PublishDatabase(temperature) + humidityRatio * ViewDatabase(temperature);
		}

		public static double InstantiateDatabase(double temperature)
		{
			// Zero and above go to CustomizeDatabase (valid up to 200), below zero to
			// CreateDatabase (valid down to -100); anything outside -100 to 200 throws.
			if (!(temperature < 0.0))
			{
				return CustomizeDatabase(temperature);
			}
			return CreateDatabase(temperature);
		}

		public static double CreateDatabase(double temperature)
		{
			if (temperature < -100.0 || temperature > 0.0)
			{
				throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(121732));
			}
			double absoluteTemperature = temperature + 273.15;
			// Both saturation-pressure fits share this shape: the NewReg result over absolute
			// temperature plus a coefficient times ln(absolute temperature), exponentiated and
			// divided by 1000; only the coefficients and the valid range differ.
			return Math.Exp(SelneRo.States.EventTestStatus.NewReg(absoluteTemperature, new double[6]
			{
				-5674.5359,
				6.3925247,
				-0.009677843,
				6.2215701E-07,
				2.0747825E-09,
				-9.484024E-13
			}) / absoluteTemperature + 4.1635019 * Math.Log(absoluteTemperature)) / 1000.0;
		}

		public static double CustomizeDatabase(double temperature)
		{
			if (temperature < 0.0 || temperature > 200.0)
			{
				throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(121910));
			}
			double absoluteTemperature = temperature + 273.15;
			return Math.Exp(SelneRo.States.EventTestStatus.NewReg(absoluteTemperature, new double[5]
			{
				-5800.2206,
				1.3914993,
				-0.048640239,
				4.1764768E-05,
				-1.4452093E-08
			}) / absoluteTemperature + 6.5459673 * Math.Log(absoluteTemperature)) / 1000.0;
		}

		public static double PopDatabase(double dryBulb, double humidityRatio, double pressure)
		{
			// If air at dryBulb cannot hold humidityRatio even when saturated, dryBulb itself is
			// returned as the wet bulb.
			if (PrepareDatabase(dryBulb, dryBulb, pressure) < humidityRatio)
			{
				return dryBulb;
			}
			// Bisection between -100 and dryBulb until the bracket is under 0.01; from dryBulb 25
			// the 125-degree span needs 14 halvings (125 / 2^14 ≈ 0.0076).
			double upper = dryBulb;
			double lower = -100.0;
			double currentRatio;
			double wetBulb;
			do
			{
				wetBulb = (upper + lower) / 2.0;
				currentRatio = PrepareDatabase(dryBulb, wetBulb, pressure, true);
				if (currentRatio < humidityRatio)
				{
					lower = wetBulb;
				}
				else
				{
					upper = wetBulb;
				}
			}
			while (!(Math.Abs(upper - lower) < 0.01));
			// The returned wet bulb is the last midpoint tested, and its ratio must land within
			// 2.1e-5 of the target or the method throws.
			if (Math.Abs(currentRatio - humidityRatio) > 2.1E-05)
			{
				throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(122106));
			}
			return wetBulb;
		}

		/// <summary>
		/// Keeps the humidity ratio from the first dry-bulb and wet-bulb pair and finds the wet
		/// bulb at otherDryBulb.
		/// </summary>
		public static double AddDatabase(double dryBulb, double wetBulb, double otherDryBulb, double pressure)
		{
			double humidityRatio = PrepareDatabase(dryBulb, wetBulb, pressure);
			return PopDatabase(otherDryBulb, humidityRatio, pressure);
		}

		public static double ViewDatabase(double temperature)
		{
			return 2501.0 + 1.805 * temperature;
		}

		/// <summary>
		/// Pressure from altitude: 0 gives 101.325, and 1000 gives 101.325 × 0.97744^5.2559 ≈
		/// 89.87.
		/// </summary>
		public static double CompareDatabase(double altitude)
		{
			return 101.325 * Math.Pow(1.0 - 2.25577E-05 * altitude, 5.2559);
		}

		public static double ListDatabase(double dryBulb, double wetBulb, double pressure, double capacity, double massFlow)
		{
			double humidityRatio = PrepareDatabase(dryBulb, wetBulb, pressure);
			double dewPoint = QueryDatabase(humidityRatio, pressure);
			double enteringEnthalpy = PublishDatabase(dryBulb);
			// First assumes no condensation: capacity / massFlow comes off the sensible enthalpy,
			// and StartDatabase turns that into a leaving temperature to compare with the dew
			// point.
			double leavingEnthalpy = enteringEnthalpy - capacity / massFlow;
			// If that temperature stays above the dew point the result is just capacity /
			// massFlow; for dryBulb 30, capacity 10 and massFlow 1 the air leaves at 20.06, and
			// with a lower dew point 10 is returned.
			if (StartDatabase(leavingEnthalpy) <= dewPoint)
			{
				enteringEnthalpy = PatchDatabase(dryBulb, humidityRatio);
				double lower = 0.01;
				double upper = dryBulb;
				double load;
				do
				{
					double temperature = (lower + upper) / 2.0;
					double saturatedRatio = PrepareDatabase(temperature, temperature, pressure);
					leavingEnthalpy = PatchDatabase(temperature, saturatedRatio);
					double condensateEnthalpy = CalcDatabase(temperature);
					// The load also removes the condensed water's enthalpy; a load above capacity
					// means the trial temperature is too cold, so the lower bound rises.
					load = massFlow * (enteringEnthalpy - leavingEnthalpy - (humidityRatio - saturatedRatio) * condensateEnthalpy);
					if (load > capacity)
					{
						lower = temperature;
					}
					else
					{
						upper = temperature;
					}
				}
				while (!(upper - lower < 0.01));
				if (Math.Abs(1.0 - load / capacity) > 0.01)
				{
					throw new Exception(Configurations.ImporterMessageConfig.InvokeGlobal(122166));
				}
			}
			// On the wet path the returned difference uses total enthalpies and leaves out the
			// condensate term used in the bisection.
			return enteringEnthalpy - leavingEnthalpy;
		}

		public static double StartDatabase(double enthalpy)
		{
			return enthalpy / 1.006;
		}

		public static double DeleteDatabase(double dryBulb, double wetBulb, double leavingTemperature, double pressure, double massFlow)
		{
			double humidityRatio = 0.0;
			double dewPoint = 0.0;
			// Humidity ratio and dew point are computed only when the air is cooled; when it is
			// heated they stay 0, and the leavingTemperature > dryBulb test sends it to the
			// sensible branch.
			if (leavingTemperature <= dryBulb)
			{
				humidityRatio = PrepareDatabase(dryBulb, wetBulb, pressure);
				dewPoint = QueryDatabase(humidityRatio, pressure);
			}
			if (leavingTemperature > dewPoint || leavingTemperature > dryBulb)
			{
				double enteringEnthalpy = PublishDatabase(dryBulb);
				double leavingEnthalpy = PublishDatabase(leavingTemperature);
				// Sensible-only load with the sign dropped by Math.Abs: massFlow 2 cooled from 30
				// to 20 gives 2 × 1.006 × 10 = 20.12.
				return Math.Abs(massFlow * (enteringEnthalpy - leavingEnthalpy));
			}
			double totalEnteringEnthalpy = PatchDatabase(dryBulb, humidityRatio);
			double saturatedRatio = PrepareDatabase(leavingTemperature, leavingTemperature, pressure);
			double totalLeavingEnthalpy = PatchDatabase(leavingTemperature, saturatedRatio);
			double condensateEnthalpy = CalcDatabase(leavingTemperature);
			// Below the dew point the leaving air is taken as saturated, and the condensate's
			// enthalpy at leavingTemperature is subtracted, the same load formula ListDatabase
			// bisects on.
			return massFlow * (totalEnteringEnthalpy - totalLeavingEnthalpy - (humidityRatio - saturatedRatio) * condensateEnthalpy);
		}

		/// <summary>
		/// Both constructors only call MockSerializerStatus.LoginTests; every method in this class
		/// is static, so none of them needs an instance.
		/// </summary>
		public MethodOrderException()
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
		}

		static MethodOrderException()
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
		}
	}
}
