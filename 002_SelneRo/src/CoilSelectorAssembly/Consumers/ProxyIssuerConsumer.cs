/*
 * Works out tube pressure-drop terms from fluid property values for the fluid setup in the VI
 * argument. CloneSpecification and LoginSpecification read vapor density (as 1/VaporVolume),
 * liquid density, both viscosities and, for straight tubes, surface tension at one Pressure value.
 * They pass these to the virtual CalcHorizTubeTwoPhasePd and CalcReturnBendTwoPhasePd. Both build
 * on QuerySpecification, which gives a single-phase gradient for one density and viscosity. The
 * straight-tube path blends the liquid-only and vapor-only gradients by average quality, and the
 * bend path scales one of them by a two-phase multiplier.
 */
using SelneRo.Select.Values;
using System;
using SelneRo.Wrappers;
using SelneRo.Roles;
using SelneRo.States;
using SelneRo.Structs;

namespace CoilSelectorAssembly.Consumers
{
	public class ProxyIssuerConsumer
	{
		public void CloneSpecification(VI setup, double counter, double control, double visitor2, double key3, double ident4, double ident5, out double param6, out double attr7, out double cust8)
		{
			// All properties are read at the same Pressure value, counter; inverting VaporVolume
			// gives a density, which lands in the result4 slot that PrepareSpecification pairs
			// with the vapor viscosity.
			double num = 1.0 / TaskExceptionWrapper.ListAdvisor(setup, MockRepository.VaporVolume, MockRepository.Pressure, counter);
			double num2 = TaskExceptionWrapper.ListAdvisor(setup, MockRepository.LiquidDensity, MockRepository.Pressure, counter);
			double num3 = TaskExceptionWrapper.ListAdvisor(setup, MockRepository.VaporDynamicViscosity, MockRepository.Pressure, counter);
			double num4 = TaskExceptionWrapper.ListAdvisor(setup, MockRepository.LiquidDynamicViscosity, MockRepository.Pressure, counter);
			double num5 = TaskExceptionWrapper.ListAdvisor(setup, MockRepository.SurfaceTension, MockRepository.Pressure, counter);
			CalcHorizTubeTwoPhasePd(control, visitor2, key3, ident4, ident5, num, num2, num5, num3, num4, out param6, out attr7, out cust8);
		}

		/// <summary>
		/// Wrapper over QuerySpecification that keeps only the gradient and drops the dimensionless
		/// group.
		/// </summary>
		private void PrepareSpecification(double init, double caller, double control, double visitor2, out double var13)
		{
			double num;
			QuerySpecification(init, caller, control, visitor2, out var13, out num);
		}

		/// <summary>
		/// x4 = cust*v/v2 chooses 16/x4 below 2000 or 0.079/x4^0.25 otherwise, and reg3 =
		/// f*2*cust²/(v*comp)/1000; e.g. cust=100, v=0.01, v2=0.001 gives x4=1000, f=0.016, and
		/// with comp=1000 reg3=0.032.
		/// </summary>
		private void QuerySpecification(double v, double cust, double comp, double v2, out double reg3, out double x4)
		{
			x4 = cust * v / v2;
			double num;
			if (x4 < 2000.0)
			{
				num = 16.0 / x4;
			}
			else
			{
				num = 0.079 / Math.Pow(x4, 0.25);
			}
			reg3 = num * 2.0 * cust * cust / (v * comp);
			reg3 /= 1000.0;
		}

		/// <summary>
		/// Sum of (1-res)²/(cfg*(1-col2)) and res²/(a*col2); the res != 0 guard keeps res=0 from
		/// dividing by a*col2, and the first division is skipped when EventTestStatus.MapInfo(num,
		/// 0) holds.
		/// </summary>
		private static double CountSpecification(double res, double cfg, double a, double col2)
		{
			double num = (1.0 - res) * (1.0 - res);
			if (!EventTestStatus.MapInfo(num, 0.0))
			{
				num /= cfg * (1.0 - col2);
			}
			if (res != 0.0)
			{
				num += res * res / (a * col2);
			}
			return num;
		}

		/// <summary>
		/// Bend counterpart of CloneSpecification, with no surface tension; vapor density again
		/// comes from 1/VaporVolume.
		/// </summary>
		public void LoginSpecification(VI key, double result, double temp, double instance2, double visitor3, double last4, out double pol5)
		{
			double num = 1.0 / TaskExceptionWrapper.ListAdvisor(key, MockRepository.VaporVolume, MockRepository.Pressure, result);
			double num2 = TaskExceptionWrapper.ListAdvisor(key, MockRepository.LiquidDensity, MockRepository.Pressure, result);
			double num3 = TaskExceptionWrapper.ListAdvisor(key, MockRepository.VaporDynamicViscosity, MockRepository.Pressure, result);
			double num4 = TaskExceptionWrapper.ListAdvisor(key, MockRepository.LiquidDynamicViscosity, MockRepository.Pressure, result);
			CalcReturnBendTwoPhasePd(temp, instance2, visitor3, last4, num, num2, num3, num4, out pol5);
		}

		/// <summary>
		/// num is the gradient with result5 and ord8, and num2 the one with result4 and value7,
		/// both at info3 and pred2; connection and util are averaged into one quality num5.
		/// </summary>
		public virtual void CalcHorizTubeTwoPhasePd(double task, double connection, double util, double pred2, double info3, double result4, double result5, double var16, double value7, double ord8, out double caller9, out double param10, out double key11)
		{
			PrepareSpecification(info3, pred2, result5, ord8, out double num);
			PrepareSpecification(info3, pred2, result4, value7, out double num2);
			double num3 = num;
			double num4 = num2;
			double num5 = (connection + util) / 2.0;
			double num6 = num3 + 2.0 * (num4 - num3) * num5;
			// At num5=0.5, num6 equals num4 and num7 ≈ num4*(0.794+0.125) ≈ 0.919*num4.
			double num7 = num6 * Math.Pow(1.0 - num5, 0.33333333333333331) + num4 * Math.Pow(num5, 3.0);
			key11 = num7 * task;
			// 110.8*0.025² = 0.06925, so param10 is always key11*1.24075.
			param10 = key11 * (1.31 - 110.8 * Math.Pow(0.025, 2.0));
			// key11 and param10 are already set, so when connection is not below util only caller9
			// is zeroed.
			if (connection >= util)
			{
				caller9 = 0.0;
				return;
			}
			MapExceptionStruct.LogoutRepository(connection, pred2, result4, result5, var16, out double num8);
			MapExceptionStruct.LogoutRepository(util, pred2, result4, result5, var16, out double num9);
			// The change of CountSpecification between the two end values, each with its own
			// LogoutRepository result, times pred2², then divided by 1000 to match
			// QuerySpecification's scaling.
			caller9 = pred2 * pred2 * (CountSpecification(util, result5, result4, num9) - CountSpecification(connection, result5, result4, num8));
			caller9 /= 1000.0;
		}

		/// <summary>
		/// map3 and config4 are the vapor and liquid densities, visitor5 and x6 their viscosities,
		/// init2 the quality; connection multiplies the chosen gradient and also sets num3 through
		/// asset/connection.
		/// </summary>
		public virtual void CalcReturnBendTwoPhasePd(double asset, double connection, double field, double init2, double map3, double config4, double visitor5, double x6, out double connection7)
		{
			double num = 1.0 / map3;
			double num2 = 1.0 / config4;			
			double num3 = 1.0 + 20.0 * asset / connection;
			// num9 grows with num3 and with the density ratio through
			// sqrt((1/map3-1/config4)/(1/map3)) and sqrt(num/num2)+sqrt(num2/num).
			double num9 = (1.0 + (num3 - 1.0) * Math.Sqrt((num - num2) / num)) * (Math.Sqrt(num / num2) + Math.Sqrt(num2 / num));
			double num10;
			// At zero quality ((1-x)/x) would divide by zero, so the value comes from
			// EventTestStatus.WriteReg instead.
			if (init2 == 0.0)
			{
				num10 = EventTestStatus.WriteReg();
			}
			else
			{
				num10 = Math.Pow((1.0 - init2) / init2, 0.9) * Math.Sqrt(map3 / config4) * Math.Pow(x6 / visitor5, 0.1);
			}
			// The liquid gradient is scaled by (1-init2)² and the vapor gradient by init2²; num5
			// is the liquid dimensionless group used in the branch test.
			QuerySpecification(asset, field, config4, x6, out double num4, out double num5);
			num4 = num4 * (1.0 - init2) * (1.0 - init2);
			QuerySpecification(asset, field, map3, visitor5, out double num6, out double num7);
			num6 = num6 * init2 * init2;
			// Liquid branch when that group exceeds 4000 and quality is below 0.999, or at zero
			// quality; otherwise the vapor branch below.
			if ((num5 > 4000.0 && init2 < 0.999) || init2 == 0.0)
			{
				double num11;
				if (double.IsNaN(num10))
				{
					num11 = 1.0;
				}
				else
				{
					// 1 + num9/X + 1/X² with X = num10; e.g. num9=3, X=1 gives 5; a NaN X reduces
					// the multiplier to 1.
					num11 = 1.0 + num9 / num10 + 1.0 / (num10 * num10);
				}
				connection7 = num11 * num4 * connection;
				return;
			}
			// Vapor form 1 + num9*X + X²; X=1, num9=3 also gives 5.
			double num8 = 1.0 + num9 * num10 + num10 * num10;
			connection7 = num8 * num6 * connection;
			return;
		}

		public ProxyIssuerConsumer()
		{
			MockSerializerStatus.LoginTests();
		}
	}
}
