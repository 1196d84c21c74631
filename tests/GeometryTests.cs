using WATU_TIN;
using Xunit;

namespace WATU.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// The outline is closed: the fifth point repeats the first, and the count passed is 4.
        /// </summary>
        private static readonly CPointD[] Square = { new CPointD(0, 0), new CPointD(10, 0), new CPointD(10, 10), new CPointD(0, 10), new CPointD(0, 0) };

        [Fact]
        public void Kchk_naigai_IsTrueOutsideTheOutline_AndSwDecidesTheEdge()
        {
            Assert.False(GlobalObjects.kchk_naigai(5, 5, Square, 4, 0));
            Assert.True(GlobalObjects.kchk_naigai(15, 5, Square, 4, 0));
            Assert.True(GlobalObjects.kchk_naigai(5, -0.1, Square, 4, 0));
            // sw 0 counts a point on the edge as inside; sw 1 counts it as outside.
            Assert.False(GlobalObjects.kchk_naigai(10, 5, Square, 4, 0));
            Assert.True(GlobalObjects.kchk_naigai(10, 5, Square, 4, 1));
        }

        [Fact]
        public void Jcal_rad_MeasuresCounterclockwiseFromOaToOb()
        {
            // The angle runs counterclockwise from OA to OB, from 0 to 2π: (1,0) to (0,1) is π/2,
            // and the reverse is 3π/2.
            Assert.Equal(System.Math.PI / 2, GlobalObjects.jcal_rad(0, 0, 1, 0, 0, 1), 9);
            Assert.Equal(System.Math.PI * 1.5, GlobalObjects.jcal_rad(0, 0, 0, 1, 1, 0), 9);
        }

        [Fact]
        public void CalTool_LineFunctions_FindExtensionFootAndCrossing()
        {
            // The extension is measured past the second point: 10 + 5 gives (15,0). Coincident
            // points give -1.
            Assert.Equal(0, GlobalObjects.jcal_hrz(0, 0, 10, 0, 5, out double hx, out double hy));
            Assert.Equal((15.0, 0.0), (hx, hy));
            Assert.Equal(-1, GlobalObjects.jcal_hrz(1, 1, 1, 1, 5, out _, out _));

            // The foot from (3,5) is (3,0). A foot past the segment end, at (12,0), gives 1.
            Assert.Equal(0, GlobalObjects.dcal_asi(0, 0, 10, 0, 3, 5, out double ax, out double ay));
            Assert.Equal((3.0, 0.0), (ax, ay));
            Assert.Equal(1, GlobalObjects.dcal_asi(0, 0, 10, 0, 12, 5, out _, out _));

            Assert.Equal(0, GlobalObjects.dcal_ktn(0, 0, 10, 10, 0, 10, 10, 0, out double kx, out double ky));
            Assert.Equal(5.0, kx, 9);
            Assert.Equal(5.0, ky, 9);
            // The lines y = x and y = 10 - x cross at (5,5), beyond both segments, which gives 3.
            // Parallel lines give -1.
            Assert.Equal(3, GlobalObjects.dcal_ktn(0, 0, 1, 1, 0, 10, 1, 9, out _, out _));
            Assert.Equal(-1, GlobalObjects.dcal_ktn(0, 0, 1, 0, 0, 1, 1, 1, out _, out _));
        }

        [Fact]
        public void CalTool_Cal_hrz_ExtendsA3dLine()
        {
            var pk = new OpenTK.Vector3d();
            // The direction (0,3,4) has length 5, so extending by 5 doubles it to (0,6,8).
            Assert.Equal(0, CalTool.Cal_hrz(new OpenTK.Vector3d(0, 0, 0), new OpenTK.Vector3d(0, 3, 4), 5, ref pk));
            Assert.Equal(new OpenTK.Vector3d(0, 6, 8), pk);
        }

        [Fact]
        public void CGamen_MouseXyUndoesDispXy_AtAnyScale()
        {
            var gamen = new CGamen();
            gamen.Initial();
            gamen.SetZxy(100, 50);
            gamen.SetScale(2.5);
            // Screen offsets are (110 - 100) × 2.5 = 25 and (50 - 42) × 2.5 = 20, so screen y
            // grows downward.
            gamen.disp_xy(110, 42, out int mx, out int my);
            Assert.Equal((GlobalObjects.WindArea / 2 + 25, GlobalObjects.WindArea / 2 + 20), (mx, my));
            gamen.mouse_xy(mx, my, out double x, out double y);
            Assert.Equal(110, x, 6);
            Assert.Equal(42, y, 6);
        }

        [Fact]
        public void CGamen_CalScale_FitsOrFillsTheWindow()
        {
            var gamen = new CGamen();
            var wmin = new CPointD(0, 0);
            var wmax = new CPointD(500, 400);
            // sw 0 gives 1.8, which is 0.9 × min(500/100, 400/200). sw 1 gives 5, the larger ratio
            // 500/100. A zero-size extent still yields a finite scale.
            Assert.Equal(1.8, gamen.CalScale(new CPointD(100, 200), new CPointD(0, 0), wmax, wmin, 0), 9);
            Assert.Equal(5.0, gamen.CalScale(new CPointD(100, 200), new CPointD(0, 0), wmax, wmin, 1), 9);
            Assert.Equal(4.5, gamen.CalScale(new CPointD(3, 3), new CPointD(3, 3), wmax, wmin, 0), 9);
        }
    }
}
