/*
 * Serves a fixed table of fourteen StructRepository rows through one lazily created shared
 * instance: callers get it from RevertDatabase, then read Length and fetch rows by position with
 * the indexer.
 */
using CoilSelectorAssembly.Exceptions;
using SelneRo.Select.Values;
using SelneRo.States;

namespace CoilSelectorAssembly.Consumers
{
	public class SystemRepository
	{
		private static SystemRepository collectionRepository;

		/// <summary>
		/// Rows come in pairs that share both VI values, with the third argument 1 and then 3; the
		/// first eight rows pass 10 and 16, and the last six pass 8 and 12. Arguments follow the
		/// StructRepository constructor's parameter order.
		/// </summary>
		private StructRepository[] _DicRepository = new StructRepository[14]
		{
			new StructRepository(VI.FiveSixteenths, VI.Lanced, 1, 10, 16, 1.5799, -0.063, 1.5799, -0.063, 1.1028, 0.081, 1.1028, 0.081),
			new StructRepository(VI.FiveSixteenths, VI.Lanced, 3, 10, 16, 1.666, -0.079, 3.6189, -0.155, 11.423, -0.266, 9.7984, -0.226),
			new StructRepository(VI.ThreeEighths, VI.SineWave, 1, 10, 16, 0.982, 0.0055, 0.982, 0.0055, 0.738, 0.1421, 0.738, 0.1421),
			new StructRepository(VI.ThreeEighths, VI.SineWave, 3, 10, 16, 2.0522, -0.094, 1.3235, -0.026, 8.1758, -0.212, 0.5938, 0.1301),
			new StructRepository(VI.ThreeEighths, VI.Lanced, 1, 10, 16, 1.5799, -0.063, 1.5799, -0.063, 1.1028, 0.081, 1.1028, 0.081),
			new StructRepository(VI.ThreeEighths, VI.Lanced, 3, 10, 16, 1.666, -0.079, 3.6189, -0.155, 11.423, -0.266, 9.7984, -0.226),
			new StructRepository(VI.ThreeEighths, VI.Flat, 1, 10, 16, 1.1609, -0.023, 1.0853, -0.021, 0.8672, 0.1561, 1.2175, 0.1093),
			new StructRepository(VI.ThreeEighths, VI.Flat, 3, 10, 16, 1.9061, -0.068, 1.5936, -0.049, 1.3207, 0.0722, 4.2207, -0.074),
			new StructRepository(VI.OneHalf, VI.Corrugated, 1, 8, 12, 1.1247, -0.016, 1.2319, -0.03, 0.0219, 0.5524, 0.0376, 0.5018),
			new StructRepository(VI.OneHalf, VI.Corrugated, 3, 8, 12, 2.3314, -0.111, 1.2209, -0.017, 25.854, -0.354, 10.317, -0.215),
			new StructRepository(VI.FiveEighths, VI.SineWave, 1, 8, 12, 1.3518, -0.028, 0.1377, 0.2488, 0.041, 0.4621, 0.0287, 0.494),
			new StructRepository(VI.FiveEighths, VI.SineWave, 3, 8, 12, 3.8721, -0.158, 5.9211, -0.214, 0.0752, 0.3608, 18.69, -0.308),
			new StructRepository(VI.FiveEighths, VI.Flat, 1, 8, 12, 0.6091, 0.0639, 0.6091, 0.0639, 10.409, -0.183, 10.409, -0.183),
			new StructRepository(VI.FiveEighths, VI.Flat, 3, 8, 12, 5.9162, -0.214, 8.5022, -0.25, 4.571, -0.144, 16.552, -0.287)
		};

		public int Length => _DicRepository.Length;

		/// <summary>
		/// Each read returns a copy of the struct, so changing the result leaves the table
		/// unchanged; an index outside 0 to 13 throws IndexOutOfRangeException.
		/// </summary>
		public StructRepository this[int index] => _DicRepository[index];

		private SystemRepository()
		{
			MockSerializerStatus.LoginTests();
		}

		static SystemRepository()
		{
			MockSerializerStatus.LoginTests();
		}

		/// <summary>
		/// Builds the instance on the first call and returns that same one afterwards; the private
		/// constructor leaves no other way to obtain it.
		/// </summary>
		public static SystemRepository RevertDatabase()
		{
			if (collectionRepository == null)
			{
				collectionRepository = new SystemRepository();
			}
			return collectionRepository;
		}
	}
}
