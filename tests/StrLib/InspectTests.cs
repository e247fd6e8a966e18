using PelmeBex.Select.General;
using Xunit;

namespace Tests.StrLibTests
{
	public class InspectTests
	{
		[Fact]
		public void DivideStrIntSplitsTrailingNumber()
		{
			string beg;
			int num;
			StrLib.DivideStrInt("Octave 12", out beg, out num);
			Assert.Equal("Octave ", beg);
			Assert.Equal(12, num);
		}
	}
}
