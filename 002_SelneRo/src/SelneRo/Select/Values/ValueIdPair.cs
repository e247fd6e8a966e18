/*
 * Mutable value type holding two VI fields; the single-argument constructor puts the same value in
 * both.
 */
using SelneRo.States;

namespace SelneRo.Select.Values
{
	public struct ValueIdPair
	{
		public ValueIdPair(VI both)
		{
			MockSerializerStatus.LoginTests();
			this.A = both;
			this.B = both;
		}

		public ValueIdPair(VI a, VI b)
		{
			MockSerializerStatus.LoginTests();
			this.A = a;
			this.B = b;
		}

		public VI A;

		public VI B;
	}
}
