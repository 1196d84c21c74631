/*
 * Checks the point, line and block lists on their own: the index each add returns, nearest-item
 * searches with and without a tolerance, duplicate refusal, how deletion shifts later items down,
 * and the block list's limit.
 */
using System.Windows.Forms;
using WATU_TIN;
using Xunit;

namespace WATU.Tests
{
    public class DataTests
    {
        private static CSokutenZokusei Point(double x, double y)
        {
            var z = new CSokutenZokusei();
            z.SetPoint(new CPointD(x, y));
            return z;
        }

        private static CLineZokusei Line(int st, int ed)
        {
            var z = new CLineZokusei();
            z.SetPnoSt(st);
            z.SetPnoEd(ed);
            return z;
        }

        [Fact]
        public void CSokuten_AddFindDelete()
        {
            var sokuten = new CSokuten();
            sokuten.Initial();
            Assert.Equal(0, sokuten.AddSokuten(Point(0, 0)));
            Assert.Equal(1, sokuten.AddSokuten(Point(10, 0)));
            Assert.Equal(2, sokuten.AddSokuten(Point(10, 10)));

            // (10,0) lies about 1.12 from (9,0.5), inside the tolerance 2; the nearest point to
            // (11.5,1.5) is about 2.12 away, beyond 2, so -1.
            Assert.Equal(1, sokuten.GosaSokuten(9, 0.5, 2));
            Assert.Equal(-1, sokuten.GosaSokuten(11.5, 1.5, 2));
            // SelSokuten takes the nearest point with no tolerance: (10,10).
            Assert.Equal(2, sokuten.SelSokuten(100, 100));

            // Deleting index 0 moves (10,0) down to index 0.
            sokuten.DelSokuten(0);
            Assert.Equal(2, sokuten.GetCount());
            Assert.Equal(10, sokuten.GetZokusei(0).GetPoint().x);
        }

        [Fact]
        public void CLine_RefusesADuplicateInEitherDirection_AndDeletes()
        {
            var line = new CLine();
            line.Initial();
            line.AddLine(Line(0, 1));
            line.AddLine(Line(1, 2));
            Assert.Equal(-1, line.ChkLine(1, 0));
            Assert.Equal(0, line.ChkLine(0, 2));

            line.DelLine(0);
            Assert.Equal(1, line.GetCount());
            Assert.Equal(2, line.GetZokusei(0).GetPnoEd());
        }

        [Fact]
        public void CBlock_AddNearestDelete_AndRefusesWhenFull()
        {
            var block = new CBlock();
            block.Initial();
            var z = new CBlockZokusei { Nd = 2, XY = new[] { new CPointD(0, 0), new CPointD(1, 1), new CPointD(0, 0) } };
            z.SetPoint(new CPointD(5, 5));
            z.SetName("盛土1");
            Assert.Equal(0, block.AddBlock(z));
            z.SetPoint(new CPointD(20, 5));
            z.SetName("盛土2");
            Assert.Equal(1, block.AddBlock(z));

            // Nearest by label point: (20,5) is 2 from (18,5) while (5,5) is 13, and that distance
            // comes back in ls.
            Assert.Equal(1, block.SelBlock(18, 5, out double ls));
            Assert.Equal(2, ls, 9);
            Assert.Equal(1, block.GetZokusei(1).XY[1].x);

            block.DelBlock(0);
            Assert.Equal("盛土2", block.GetZokusei(0).GetName());

            // A limit of 1 with one block already held refuses the add, shows the message and
            // leaves the count.
            block.SetMaxCount(1);
            using (var closer = new ModalCloser())
            {
                Assert.Equal(-1, block.AddBlock(z));
                Assert.Contains("ブロック数が上限（1）に達しています。", closer.Texts);
            }
            Assert.Equal(1, block.GetCount());

            // A maximum above the default holds that many blocks.
            block.SetMaxCount(GlobalObjects.MAX_BLOCK + 1);
            // Initial empties the list, so the loop fills indices 0 to MAX_BLOCK.
            block.Initial();
            for (int i = 0; i <= GlobalObjects.MAX_BLOCK; i++) Assert.Equal(i, block.AddBlock(z));
        }
    }
}
