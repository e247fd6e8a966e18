/*
 * Holds a lazily built single instance with a fixed table of four StubMapping rows, each a VI
 * value plus four coefficients. Callers fetch it through CallAttr and read rows by index up to
 * Length.
 */
using SelneRo.Select.Values;
using SelneRo.States;
using SelneRo.Maps;

namespace SelneRo.Filters
{
	public class WriterMapping
	{
		private static WriterMapping m_PrototypeMapping = null;


		private StubMapping[] _ProducerMapping;
		

		static WriterMapping()
		{
			MockSerializerStatus.LoginTests();
		}

		private WriterMapping()
		{
			MockSerializerStatus.LoginTests();
			// The first two rows carry identical coefficients.
			this._ProducerMapping = new StubMapping[] { new StubMapping(VI.FiveSixteenths, 0.8578, -0.0323, 1.0582, -0.0241), new StubMapping(VI.ThreeEighths, 0.8578, -0.0323, 1.0582, -0.0241), new StubMapping(VI.OneHalf, 5.3133, -0.1971, 8.8028, -0.1947), new StubMapping(VI.FiveEighths, 0.387, 0.0632, 0.5436, 0.0737) };
		}

		public int Length
		{
			get
			{
				return this._ProducerMapping.Length;
			}
		}

		/// <summary>
		/// An index outside 0 to 3 throws IndexOutOfRangeException.
		/// </summary>
		public StubMapping this[int vPosition]
		{
			get
			{
				return this._ProducerMapping[vPosition];
			}
		}

		/// <summary>
		/// Builds the instance on the first call, and later calls return that same object.
		/// </summary>
		public static WriterMapping CallAttr()
		{
			if (WriterMapping.m_PrototypeMapping == null)
			{
				WriterMapping.m_PrototypeMapping = new WriterMapping();
			}
			return WriterMapping.m_PrototypeMapping;
		}
	}
}
