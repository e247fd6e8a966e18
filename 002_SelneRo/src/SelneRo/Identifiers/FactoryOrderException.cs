using System;

namespace SelneRo.Identifiers
{
	/// <summary>
	/// Modified Bessel functions for the fin efficiency of PrinterID.SetFilter. PopToken is the
	/// function of the first kind I of any real order (the laminar branch takes the orders ±1/3
	/// and ±2/3); the turbulent branch, the annular fin of constant thickness, takes I1
	/// (CompareToken), K1 (StartToken), I0 (ViewToken) and K0 (ListToken), here the polynomial
	/// approximations of Abramowitz and Stegun 9.8.1 to 9.8.8.
	/// </summary>
	internal class FactoryOrderException
	{
		public FactoryOrderException()
		{
		}

		/// <summary>
		/// I of the given order at x > 0, summed from its power series.
		/// </summary>
		public double PopToken(double order, double x)
		{
			double half = x / 2.0;
			double term = Math.Pow(half, order) / Gamma(order + 1.0);
			double sum = term;

			for (int k = 1; k < 500 && Math.Abs(term) > 1e-16 * Math.Abs(sum); k++)
			{
				term *= half * half / (k * (k + order));
				sum += term;
			}

			return sum;
		}

		/// <summary>
		/// I1(x).
		/// </summary>
		public static double CompareToken(double x)
		{
			double ax = Math.Abs(x);

			if (ax < 3.75)
			{
				double t = x / 3.75;
				t *= t;
				return x * (0.5 + t * (0.87890594 + t * (0.51498869 + t * (0.15084934 + t * (0.02658733 +
					t * (0.00301532 + t * 0.00032411))))));
			}

			double u = 3.75 / ax;
			double value = Math.Exp(ax) / Math.Sqrt(ax) * (0.39894228 + u * (-0.03988024 + u * (-0.00362018 +
				u * (0.00163801 + u * (-0.01031555 + u * (0.02282967 + u * (-0.02895312 + u * (0.01787654 +
				u * -0.00420059))))))));
			return x < 0.0 ? -value : value;
		}

		/// <summary>
		/// K1(x), x > 0.
		/// </summary>
		public static double StartToken(double x)
		{
			if (x <= 2.0)
			{
				double t = x * x / 4.0;
				return Math.Log(x / 2.0) * CompareToken(x) + (1.0 / x) * (1.0 + t * (0.15443144 + t * (-0.67278579 +
					t * (-0.18156897 + t * (-0.01919402 + t * (-0.00110404 + t * -0.00004686))))));
			}

			double u = 2.0 / x;
			return Math.Exp(-x) / Math.Sqrt(x) * (1.25331414 + u * (0.23498619 + u * (-0.03655620 + u * (0.01504268 +
				u * (-0.00780353 + u * (0.00325614 + u * -0.00068245))))));
		}

		/// <summary>
		/// I0(x).
		/// </summary>
		public static double ViewToken(double x)
		{
			double ax = Math.Abs(x);

			if (ax < 3.75)
			{
				double t = x / 3.75;
				t *= t;
				return 1.0 + t * (3.5156229 + t * (3.0899424 + t * (1.2067492 + t * (0.2659732 + t * (0.0360768 +
					t * 0.0045813)))));
			}

			double u = 3.75 / ax;
			return Math.Exp(ax) / Math.Sqrt(ax) * (0.39894228 + u * (0.01328592 + u * (0.00225319 + u * (-0.00157565 +
				u * (0.00916281 + u * (-0.02057706 + u * (0.02635537 + u * (-0.01647633 + u * 0.00392377))))))));
		}

		/// <summary>
		/// K0(x), x > 0.
		/// </summary>
		public static double ListToken(double x)
		{
			if (x <= 2.0)
			{
				double t = x * x / 4.0;
				return -Math.Log(x / 2.0) * ViewToken(x) + (-0.57721566 + t * (0.42278420 + t * (0.23069756 +
					t * (0.03488590 + t * (0.00262698 + t * (0.00010750 + t * 0.00000740))))));
			}

			double u = 2.0 / x;
			return Math.Exp(-x) / Math.Sqrt(x) * (1.25331414 + u * (-0.07832358 + u * (0.02189568 + u * (-0.01062446 +
				u * (0.00587872 + u * (-0.00251540 + u * 0.00053208))))));
		}

		/// <summary>
		/// The gamma function by Lanczos' approximation (g = 7, nine terms), with the reflection
		/// formula below 1/2.
		/// </summary>
		private static double Gamma(double z)
		{
			if (z < 0.5)
			{
				return Math.PI / (Math.Sin(Math.PI * z) * Gamma(1.0 - z));
			}

			double[] p = { 0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313,
				-176.61502916214059, 12.507343278686905, -0.13857109526572012, 9.9843695780195716e-6,
				1.5056327351493116e-7 };

			z -= 1.0;
			double a = p[0];
			double t = z + 7.5;

			for (int i = 1; i < p.Length; i++)
			{
				a += p[i] / (z + i);
			}

			return Math.Sqrt(2.0 * Math.PI) * Math.Pow(t, z + 0.5) * Math.Exp(-t) * a;
		}
	}
}
