/*
 * Holds a fixed table of 21 RepositoryExceptionWrapper entries and hands out one shared instance
 * of it. ConcatException builds the table on its first call and returns that same object
 * afterwards; callers walk the table by position through Length and the read-only indexer. Entries
 * come in groups of three by VI size and profile, with levels 1, 2 and 3 in each group.
 */
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Wrappers;


namespace SelneRo.Identifiers
{
	/// <summary>
	///Linear list of  <see cref="RepositoryExceptionWrapper"/> for
	///use in wire manufacture.
	/// </summary>
	public class MapperID
	{
		/// <summary>
		/// Null until ConcatException first runs; after that, it is the object that every call
		/// returns.
		/// </summary>
		private static MapperID _instance;

		/// <summary>
		/// Built once in the private constructor and never replaced, so the row order written there
		/// is the order that callers see through the indexer.
		/// </summary>
		private RepositoryExceptionWrapper[] _entries;

		/// <summary>
		/// Runs LoginTests once, before the type is first used, separately from the call that the
		/// instance constructor makes.
		/// </summary>
		static MapperID()
		{
			MockSerializerStatus.LoginTests();
		}

		/// <summary>
		/// Prevents a default instance of the <see cref="MapperID"/> class from being created.
		/// </summary>
		private MapperID()
		{
			MockSerializerStatus.LoginTests();
			// BIG_ONE is used only as the size of the first three rows; the other rows name their
			// VI size directly.
			const VI BIG_ONE = VI.FiveSixteenths;
			// Each row passes its values in the RepositoryExceptionWrapper constructor's order:
			// size, profile, level, lower limit, upper limit, then factor1 and exponent1 through
			// factor4 and exponent4. The limits can differ by level within a group: for
			// FiveEighths SineWave, level 1 has limits 8 to 14, while levels 2 and 3 have 8 to 12.
			_entries = new RepositoryExceptionWrapper[]{
		new RepositoryExceptionWrapper(
			BIG_ONE, VI.Lanced, 1, 8, 14, 0.9256,   -0.541,  2.8803,   -0.665,   4.2088,   -0.525,  2.8209,   -0.471),
		new RepositoryExceptionWrapper(
			BIG_ONE, VI.Lanced, 2, 8, 14, 0.6479,   -0.493,  1.195,    -0.56,    0.8921,   -0.321,  2.1912,   -0.443),
		new RepositoryExceptionWrapper(
			BIG_ONE, VI.Lanced, 3, 8, 14, 0.6479,   -0.493,  1.6677,   -0.586,   0.8921,   -0.321,  0.8202,   -0.323),

		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.SineWave, 1, 10, 16, 0.3542,   -0.426,   1.2521,   -0.551,   1.4998,   -0.393,   1.3269,   -0.39),
		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.SineWave, 2, 10, 16, 0.4268,   -0.4461,  0.2389,   -0.3888,   0.2497,   -0.2223,   0.6555,   -0.3506),
		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.SineWave, 3, 10, 16, 0.3542,   -0.426,   0.4086,   -0.444,    0.2809,   -0.206,    0.5967,   -0.322),

		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.Lanced, 1, 10, 16, 0.306,    -0.407,   1.0168,    -0.548,    0.2599,   -0.159,    1.8272,   -0.43),
		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.Lanced, 2, 10, 16, 0.6,      -0.4712,  0.1756,   -0.3525,    0.614,    -0.2958,   0.7898,   -0.3517),
		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.Lanced, 3, 10, 16, 0.5256,  -0.464,   0.3249,   -0.406,    0.5147,    -0.26,     0.6395,   -0.309),

		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.Flat, 1, 10, 16, 0.5226,     -0.513,  1.0614,    -0.609,    3.9807,    -0.669,    0.9998,   -0.499),
		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.Flat, 2, 10, 16, 0.3408,     -0.4413, 0.3052,   -0.441,    0.1678,    -0.2242,   0.4023,   -0.345),
		new RepositoryExceptionWrapper(
			VI.ThreeEighths, VI.Flat, 3, 10, 16, 0.2584,     -0.427,  0.3872,   -0.492,    0.346,     -0.309,    0.8137,   -0.448),

		new RepositoryExceptionWrapper(
			VI.OneHalf, VI.Corrugated, 1, 8, 12, 0.4683,    -0.472,  0.9741,   -0.539,    9.6856,    -0.687,    13.928,   -0.721),
		new RepositoryExceptionWrapper(
			VI.OneHalf, VI.Corrugated, 2, 8, 12, 0.381,     -0.4376, 0.291,   -0.4075,    0.3787,    -0.3024,   0.5856,   -0.3476),
		new RepositoryExceptionWrapper(
			VI.OneHalf, VI.Corrugated, 3, 8, 12, 0.307,      -0.394,  0.2942,  -0.397,    0.2616,    -0.222,    0.9786,   -0.401),

		new RepositoryExceptionWrapper(
			VI.FiveEighths, VI.SineWave, 1, 8, 14, 0.1239,   -0.28,   0.5802,   -0.458,   0.7855,    -0.307,    2.4818,   -0.463),
		new RepositoryExceptionWrapper(
			VI.FiveEighths, VI.SineWave, 2, 8, 12, 0.1739,   -0.3439,  0.2389,  -0.3804,   0.8209,    -0.3782,  1.28,      -0.4439),
		new RepositoryExceptionWrapper(
			VI.FiveEighths, VI.SineWave, 3, 8, 12, 0.4457,   -0.423,  0.629,    -0.462,    91.513,    -0.887,    0.9549,   -0.354),

		new RepositoryExceptionWrapper(
			VI.FiveEighths, VI.Flat, 1, 8, 12, 0.8979,       -0.559,  2.1874,  -0.658,   0.878,   -0.416,    3.7525,   -0.581),
		new RepositoryExceptionWrapper(
			VI.FiveEighths, VI.Flat, 2, 8, 12, 0.8087,      -0.5558,  0.7887,  -0.5596,  0.5942,  -0.372,    0.9565,   -0.4414),
		new RepositoryExceptionWrapper(
			VI.FiveEighths, VI.Flat, 3, 8, 12, 0.1766,       -0.361,  0.1853,   -0.385,   1.1491,  -0.439,    0.602,    -0.39)
		};
		}

		public int Length { get { return _entries.Length; } }

		/// <summary>
		/// Valid indexes run from 0 to 20; any other index makes the array throw
		/// IndexOutOfRangeException.
		/// </summary>
		public RepositoryExceptionWrapper this[int index] { get { return _entries[index]; } }

		/// <summary>
		/// Creates the instance on the first call; because the constructor is private, this is the
		/// only way to obtain one.
		/// </summary>
		public static MapperID ConcatException()
		{
			if (_instance == null)
			{
				_instance = new MapperID();
			}
			return _instance;
		}
	}
}
