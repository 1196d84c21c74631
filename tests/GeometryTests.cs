using WATU_TIN;
using Xunit;

namespace WATU.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void Kchk_naigai_IsTrueOutsideAClosedOutline()
        {
            CPointD[] square = { new CPointD(0, 0), new CPointD(10, 0), new CPointD(10, 10), new CPointD(0, 10), new CPointD(0, 0) };
            Assert.False(GlobalObjects.kchk_naigai(5, 5, square, 4, 0));
            Assert.True(GlobalObjects.kchk_naigai(15, 5, square, 4, 0));
        }
    }
}
