/*
 * Computes heat-transfer coefficients from property values looked up for the VI argument.
 * RemoveSpecification takes liquid properties at BubbleTemp and vapor density at DewTemp.
 * CreateSpecification reads all properties at one pressure and builds dimensionless groups. From
 * these it routes to EnableSpecification, PatchSpecification or InstantiateSpecification, which
 * share the private helpers for friction factors and the mass-flux threshold.
 * CustomizeSpecification averages CreateSpecification over twenty quality slices with a pressure
 * that varies along them.
 */
using SelneRo.Select.Values;
using System;
using SelneRo.Wrappers;
using SelneRo.Roles;
using SelneRo.States;

namespace CoilSelectorAssembly.Rules
{
	public class BaseAttr
	{
		public static void RemoveSpecification(VI instance, double diameter, double tag, double key2, double ord3, double instance4, out double ident5)
		{
			double num = TaskExceptionWrapper.ListAdvisor(instance, MockRepository.LiquidDensity, MockRepository.BubbleTemp, tag);
			double num2 = 1.0 / TaskExceptionWrapper.ListAdvisor(instance, MockRepository.VaporVolume, MockRepository.DewTemp, tag);
			double num3 = TaskExceptionWrapper.ListAdvisor(instance, MockRepository.LiquidDynamicViscosity, MockRepository.BubbleTemp, tag);
			double num4 = TaskExceptionWrapper.ListAdvisor(instance, MockRepository.LiquidThermalCond, MockRepository.BubbleTemp, tag);
			double num5 = TaskExceptionWrapper.ListAdvisor(instance, MockRepository.LiquidSpecificHeat, MockRepository.BubbleTemp, tag);
			// num6 = diameter*instance4/μ and num7 = μ*cp/k; num8 averages 1 and the square root
			// of the liquid-to-vapor density ratio.
			double num6 = diameter * instance4 / num3;
			double num7 = num3 * num5 / num4;
			double num8 = (1.0 + Math.Sqrt(num / num2)) / 2.0;
			ident5 = 24.0 * num4 / diameter * Math.Pow(num6, 0.8) * Math.Pow(num7, 0.42999999999999999) * num8;
		}

		/// <summary>
		/// Solves InsertSpecification for b: the mass flux at which that group would equal ivk3.
		/// PatchSpecification uses this with 2.5.
		/// </summary>
		private static void RegisterSpecification(double key, double cont, double comp, double connection2, double ivk3, out double last4)
		{
			last4 = ivk3 * Math.Sqrt(9.8100000000000005 * cont * comp * (connection2 - comp)) / key;
		}

		private static void InsertSpecification(double reference, double b, double filter, double reference2, double cont3, out double asset4)
		{
			asset4 = reference * b / Math.Sqrt(9.8100000000000005 * filter * reference2 * (cont3 - reference2));
		}

		/// <summary>
		/// Same ((1-x)/x)^0.9 density and viscosity-ratio form as the bend multiplier in
		/// ProxyIssuerConsumer; a zero cfg3 divides by zero.
		/// </summary>
		private static void IncludeSpecification(double instance, double token, double role, double reg2, double cfg3, out double cust4)
		{
			cust4 = Math.Pow(instance / token, 0.10000000000000001) * Math.Sqrt(reg2 / role) * Math.Pow((1.0 - cfg3) / cfg3, 0.90000000000000002);
		}

		/// <summary>
		/// 0.046*Re^-0.2 above 2000, else 16/Re; e.g. Re=1000 gives 0.016.
		/// </summary>
		private static void ValidateSpecification(double reference, double b, double rule, out double def2)
		{
			double num = b * reference / rule;
			if (num > 2000.0)
			{
				def2 = 0.046 * Math.Pow(num, -0.2);
				return;
			}
			def2 = 16.0 / num;
		}

		private static void EnableSpecification(double first, double counter, double res, double t2, double res3, double caller4, double selection5, double second6, double key7, double res8, out double res9)
		{
			double num = counter * (1.0 - res) * first / res3;
			double num2;
			// num2 is 0.0504*Re^0.875 above 1145, else sqrt(Re/2), where Re is the liquid-fraction
			// value num.
			if (num > 1145.0)
			{
				num2 = 0.050400000000000002 * Math.Pow(num, 0.875);
			}
			else
			{
				num2 = Math.Sqrt(num / 2.0);
			}
			double num3 = 0.0;
			// The three branches meet: at num2=5 the first two both give 5*res8, and at num2=30
			// the last two both give 5*(res8+ln(1+5*res8)).
			if (num2 <= 5.0)
			{
				num3 = num2 * res8;
			}
			else if (num2 < 30.0)
			{
				num3 = 5.0 * (res8 + Math.Log(1.0 + res8 * (num2 / 5.0 - 1.0)));
			}
			else
			{
				num3 = 5.0 * (res8 + Math.Log(1.0 + 5.0 * res8) + 0.495 * Math.Log(num2 / 30.0));
			}
			ValidateSpecification(first, counter, res3, out double num4);
			ValidateSpecification(first, counter, caller4, out double num5);
			double num6 = counter * counter * first / (second6 * t2);
			double num7 = Math.Pow(selection5 / second6, 0.32779999999999998) * Math.Pow(caller4 / res3, -1.181) * Math.Pow(1.0 - caller4 / res3, 3.4769999999999999);
			double num8 = Math.Pow(res, 0.69779999999999998);
			// num4 and num5 are friction factors at the liquid and vapor viscosities; num9 weights
			// them by (1-x)² and x²*density ratio, and num10 adds a term in x, property ratios and
			// num6.
			double num9 = (1.0 - res) * (1.0 - res) + res * res * selection5 * num5 / (second6 * num4);
			double num10 = num9 + 1.262 * num8 * num7 / Math.Pow(num6, 0.14580000000000001);
			double num11 = num10 * 2.0 * num4 * counter * counter / (first * selection5);
			// num11 is a gradient from num10 and the liquid friction factor; times first/4 it
			// becomes num12, whose root over selection5 is a velocity that res9 divides by num3.
			double num12 = num11 * first / 4.0;
			res9 = selection5 * key7 * Math.Sqrt(num12 / selection5) / num3;
		}

		private static void PatchSpecification(double first, double second, double proc, double second2, double def3, double connection4, double reference5, double counter6, double vis7, double t8, double result9, double var110, double ord11, double res12, double visitor13, out double spec14)
		{
			// num is an adjusted quality; Acos(2*num-1)/π falls from 1 at num=0 to 0 at num=1 and
			// weights the single-phase term num3.
			double num = proc / (proc + (1.0 - proc) * Math.Pow(vis7 / counter6, 0.66000000000000003));
			double num2 = Math.Acos(2.0 * num - 1.0) / 3.1415926535897931;
			double num3 = res12 * Math.Pow(1.0 - proc, 0.80000000000000004);
			double num4 = 0.72499999999999998 / (1.0 + 0.82 * Math.Pow((1.0 - proc) / proc, 0.26800000000000002)) * Math.Pow(Math.Pow(var110, 3.0) * counter6 * (counter6 - vis7) * 9.8100000000000005 * result9 / (connection4 * first * second2), 0.25) + num3 * num2;
			// EnableSpecification is evaluated at the mass flux where the group reaches 2.5, not
			// at the real one.
			RegisterSpecification(proc, first, vis7, counter6, 2.5, out double num5);
			EnableSpecification(first, num5, proc, def3, connection4, reference5, counter6, vis7, t8, ord11, out double num6);
			// Linear in visitor13 from num4 at 0 to num6 at 2.5; e.g. visitor13=1.25 gives the
			// midpoint.
			spec14 = (num6 - num4) * visitor13 / 2.5 + num4;
		}

		private static void InstantiateSpecification(double key, double visitor, double state, double second2, double cust3, double visitor4, double key5, double ident6, double t7, double selection8, double v9, double asset10, double col11, double def12, double v13, out double v14)
		{
			// num2 = num/(1.686+num) is a quality between 0 and 1 at which PatchSpecification is
			// run.
			double num = Math.Pow(visitor4 / key5, 0.1111111111111111) * Math.Pow(t7 / ident6, 0.5555555555555556);
			double num2 = num / (1.6859999999999999 + num);
			PatchSpecification(key, visitor, num2, second2, cust3, visitor4, key5, ident6, t7, selection8, v9, asset10, col11, def12, v13, out double v14Temp);
			// Straight line in quality from def12 at state=0 through the PatchSpecification value
			// at state=num2.
			v14 = def12 + state * (v14Temp - def12) / num2;
		}

		public static void CreateSpecification(VI param, VI visitor, double proc, double col2, double caller3, double item4, double connection5, out double pred6)
		{
			double num = TaskExceptionWrapper.ListAdvisor(param, MockRepository.LiquidSpecificHeat, MockRepository.Pressure, connection5) * 1000.0;
			double num2 = TaskExceptionWrapper.ListAdvisor(param, MockRepository.LiquidThermalCond, MockRepository.Pressure, connection5);
			double num3 = TaskExceptionWrapper.ListAdvisor(param, MockRepository.SurfaceTension, MockRepository.Pressure, connection5);
			double num4 = TaskExceptionWrapper.ListAdvisor(param, MockRepository.LiquidDynamicViscosity, MockRepository.Pressure, connection5);
			double num5 = TaskExceptionWrapper.ListAdvisor(param, MockRepository.VaporDynamicViscosity, MockRepository.Pressure, connection5);
			double num6 = TaskExceptionWrapper.ListAdvisor(param, MockRepository.LiquidDensity, MockRepository.Pressure, connection5);
			// num7 and num8 come from AddAdvisor and ViewAdvisor at the same pressure; num8 and
			// specific heat are scaled by 1000.
			double num7 = TaskExceptionWrapper.AddAdvisor(param, MockRepository.Pressure, connection5);
			double num8 = TaskExceptionWrapper.ViewAdvisor(param, MockRepository.Pressure, connection5) * 1000.0;
			double num9 = num4 * num / num2;
			double num10 = col2 * proc / num4;
			// num11 is the 0.023*Re^0.8*Pr^0.4*k/d value with all flow taken as liquid; later
			// branches use it as def12 or res12.
			double num11 = 0.023 * Math.Pow(num10, 0.80000000000000004) * Math.Pow(num9, 0.40000000000000002) * num2 / proc;
			InsertSpecification(caller3, col2, proc, num7, num6, out double num12);
			IncludeSpecification(num4, num5, num6, num7, caller3, out double num13);
			// At 2.5 or above, or when visitor is Annular, EnableSpecification is used; otherwise
			// the ratio num13 selects between the other two paths.
			if (num12 >= 2.5 || visitor == VI.Annular)
			{
				EnableSpecification(proc, col2, caller3, num3, num4, num5, num6, num7, num, num9, out pred6);
			}
			else if (num13 < 1.6)
			{
				PatchSpecification(proc, col2, caller3, item4, num3, num4, num5, num6, num7, num, num8, num2, num9, num11, num12, out pred6);
			}
			else
			{
				InstantiateSpecification(proc, col2, caller3, item4, num3, num4, num5, num6, num7, num, num8, num2, num9, num11, num12, out pred6);
			}
			// Every branch is scaled by exp(-0.08) ≈ 0.923.
			pred6 *= Math.Exp(-0.080000000000000016);
		}

		public static void CustomizeSpecification(VI key, VI attr, double dic, double asset2, double reg3, double ident4, double x5, double value6, out double selection7)
		{
			double num = 0.0;
			// Slice qualities are midpoints of twenty equal bins, from 19.5/20=0.975 at i=1 down
			// to 0.5/20=0.025 at i=20.
			for (int i = 1; i <= 20; i++)
			{
				double num2 = ((double)(20 - i) + 0.5) / 20.0;
				// Mass flux is doubled on slices at or below value6; pressure moves linearly from
				// about ident4 at high quality to x5 at low quality.
				CreateSpecification(key, attr, dic, ((num2 <= value6) ? 2.0 : 1.0) * asset2, num2, reg3, ident4 + (x5 - ident4) * (1.0 - num2), out double num3);
				num += 1.0 / num3;
			}
			// Harmonic mean of the twenty results; if all are 2 the sum is 10 and the result is 2.
			// A zero result drives the mean to 0.
			selection7 = 1.0 / (num / 20.0);
		}

		public BaseAttr()
		{
			MockSerializerStatus.LoginTests();
		}
	}
}
