// Stand-in for CAL_ENT.EXE, the maker's consolidation-settlement engine, which cannot be had.
// WATU_TIN starts it in gSysPath after writing CAL_TNK.DAT there (cal_file_make). It reads that
// file and computes the final settlement by the e-log p method: at a vertical x, the soil-layer
// blocks it crosses give the layers (thickness H, 有効重量, e-LogP curve); the fill blocks above
// the ground (有効重量 × thickness) and the 帯状荷重 strips covering x give the load Δp; p0 at each
// layer's middle comes from the soil above it; e0 = e(p0), e1 = e(p0 + Δp) by log-linear
// interpolation of the layer's curve; S = Σ H (e0 − e1) / (1 + e0). No time course, no load
// spreading with depth, no concentrated or line loads, no cut unloading.
// It writes, in its working folder: TNK1.CSV (x, ground y, S per calculation position), TNK.CSV
// (x, ground y, S along the ground), CydevoResult.csv (blocks and a Δp grid for SelteVio) and
// TK_DATA.PDT, a plain-text report shown by the ViewAEC2007 stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Num and Str read the shared array lines at the shared cursor ln and advance it, so Main must
/// take the records of CAL_TNK.DAT in the file's exact order, stepping ln past the records it does
/// not use; of the three curves per soil layer, only the e-LogP points are kept. Settle is run once
/// per calculation position, once per sample along the ground (about 0.1 apart or wider, over the
/// soil blocks' x range, at most MAX_TINKA samples) and once per Δp grid cell in WriteCydevo. Any
/// exception, such as a parse failure or a short file, ends the run with exit code 1 and its
/// message on standard error.
/// </summary>
static class CalEnt
{
    const int MAX_TINKA = 1000;     // TNK.CSV の最大点数（WATU_TIN の tnk 配列）
    const double NODATA = -999.999; // CydevoResult.csv のデータなし
    static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");
    static readonly CultureInfo IC = CultureInfo.InvariantCulture;

    class Block
    {
        public int Type;            // 0:盛土 1:土層 2:切土
        public string Name;
        public double Yj;           // 有効重量
        public double Cx, Cy;       // ブロック中心
        public List<double[]> Pt = new List<double[]>();
        public List<double[]> Ep = new List<double[]>(); // e-LogP (p, e)
    }

    class Layer
    {
        public Block B;
        public double Top, Bot, P0, Dp, E0, E1, S;
    }

    static string[] lines;
    static int ln;

    // 次の行の数値項目（末尾の引用符付きラベルは除く）
    static double[] Num()
    {
        string s = lines[ln++];
        if (s.IndexOf('"') >= 0) s = s.Substring(0, s.IndexOf('"'));
        return s.Split(',').Where(t => t.Trim() != "").Select(t => double.Parse(t, IC)).ToArray();
    }

    static string Str()
    {
        return lines[ln++].Trim().Trim('"');
    }

    static int Main()
    {
        try
        {
            lines = File.ReadAllLines("CAL_TNK.DAT", SJIS);
            string title = Str();
            ln += 11;                                   // 計算条件 cals … knm_sw
            int ans = (int)Num()[0];
            var xx = new double[ans];
            var xname = new string[ans];
            for (int i = 0; i < ans; i++) { xx[i] = Num()[1]; xname[i] = Str(); }
            int np = (int)Num()[0];
            var pts = new double[np][];
            for (int i = 0; i < np; i++) { double[] v = Num(); pts[i] = new[] { v[1], v[2] }; }

            var blocks = new List<Block>();
            var sou = new List<Block>();
            for (int type = 0; type < 3; type++)
            {
                // 土層、盛土、切土の順
                int kind = type == 0 ? 1 : type == 1 ? 0 : 2;
                int n = (int)Num()[0];
                for (int i = 0; i < n; i++)
                {
                    var b = new Block { Type = kind };
                    int nd = (int)Num()[1];
                    for (int j = 0; j < nd; j++) b.Pt.Add(pts[(int)Num()[1] - 1]);
                    double[] c = Num(); b.Cx = c[0]; b.Cy = c[1];
                    if (kind == 1)
                    {
                        ln++;                           // 土質
                        b.Name = Str();
                        b.Yj = Num()[0];
                        ln += 5;                        // 圧縮指数 … 工法詳細
                        sou.Add(b);
                    }
                    else
                    {
                        b.Yj = Num()[0];
                        b.Name = Str();
                        if (kind == 0) ln++;            // 段階荷重番号
                    }
                    blocks.Add(b);
                }
            }
            ln++;                                       // 土層数
            foreach (Block b in sou)
            {
                for (int c = 0; c < 3; c++)             // e-LogP, LogMv-LogP, LogCv-LogP
                {
                    int nd = (int)Num()[1];
                    for (int j = 0; j < nd; j++)
                    {
                        double[] v = Num();
                        if (c == 0) b.Ep.Add(new[] { v[1], v[2] });
                    }
                }
                b.Ep.Sort((a, d) => a[0].CompareTo(d[0]));
            }
            ln++;                                       // BKHough曲線数
            for (int i = 0; i < 5; i++) { int nd = (int)Num()[1]; ln += 1 + nd; }
            for (int i = 0; i < 2; i++) { int n = (int)Num()[0]; ln += 3 * n; }  // 集中荷重、線荷重
            int nobi = (int)Num()[0];
            var obi = new List<double[]>();             // 帯状荷重 (荷重, x1, x2)
            for (int i = 0; i < nobi; i++)
            {
                double kj = Num()[1];
                double x1 = Num()[0], x2 = Num()[0];
                ln++;
                obi.Add(new[] { kj, Math.Min(x1, x2), Math.Max(x1, x2) });
            }

            // 計算位置
            var res = new StringBuilder();
            res.AppendLine("圧密沈下計算結果（e-LogP法、最終沈下量）");
            res.AppendLine("工事名: " + title);
            res.AppendLine();
            using (var sw = new StreamWriter("TNK1.CSV", false, SJIS))
            {
                for (int i = 0; i < ans; i++)
                {
                    double y, dp;
                    List<Layer> ls = Settle(xx[i], blocks, obi, out y, out dp);
                    double s = ls.Sum(l => l.S);
                    sw.WriteLine(string.Format(IC, "{0},{1:F3},{2:F4}", xx[i], double.IsNaN(y) ? 0 : y, s));
                    res.AppendLine(string.Format(IC, "計算位置 {0} {1}  x = {2:F3}  地表面 y = {3:F3}  Δp = {4:F3} kN/m2", i + 1, xname[i], xx[i], y, dp));
                    res.AppendLine("     層上端    層下端    層厚        p0        Δp       e0       e1     沈下量  土層");
                    foreach (Layer l in ls)
                        res.AppendLine(string.Format(IC, "  {1,9:F3} {2,9:F3} {3,7:F3} {4,9:F3} {5,9:F3} {6,8:F4} {7,8:F4} {8,9:F4}  {0}",
                            l.B.Name, l.Top, l.Bot, l.Top - l.Bot, l.P0, l.Dp, l.E0, l.E1, l.S));
                    res.AppendLine(string.Format(IC, "  沈下量 S = {0:F4} m", s));
                    res.AppendLine();
                }
            }
            File.WriteAllText("TK_DATA.PDT", res.ToString(), SJIS);

            // 地表面に沿った沈下量
            double xmin = sou.Count > 0 ? sou.Min(b => b.Pt.Min(p => p[0])) : 0;
            double xmax = sou.Count > 0 ? sou.Max(b => b.Pt.Max(p => p[0])) : 0;
            using (var sw = new StreamWriter("TNK.CSV", false, SJIS))
            {
                int n = Math.Min(MAX_TINKA, (int)((xmax - xmin) / 0.1) + 1);
                for (int i = 0; i < n && xmax > xmin; i++)
                {
                    double x = xmin + (xmax - xmin) * i / (n - 1), y, dp;
                    List<Layer> ls = Settle(x, blocks, obi, out y, out dp);
                    if (!double.IsNaN(y)) sw.WriteLine(string.Format(IC, "{0:F3},{1:F3},{2:F4}", x, y, ls.Sum(l => l.S)));
                }
            }

            WriteCydevo(blocks, obi, xmin, xmax);
            return 0;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("CAL_ENT: " + ex.Message);
            return 1;
        }
    }

    // x の鉛直線がブロックを横切る区間 (上端, 下端)
    static List<double[]> Cross(Block b, double x)
    {
        var ys = new List<double>();
        int n = b.Pt.Count;
        for (int i = 0; i < n; i++)
        {
            double[] p = b.Pt[i], q = b.Pt[(i + 1) % n];
            if ((p[0] <= x && x < q[0]) || (q[0] <= x && x < p[0]))
                ys.Add(p[1] + (q[1] - p[1]) * (x - p[0]) / (q[0] - p[0]));
        }
        ys.Sort();
        var r = new List<double[]>();
        for (int i = 0; i + 1 < ys.Count; i += 2) r.Add(new[] { ys[i + 1], ys[i] });
        return r;
    }

    // 地表面（土層の上端）より上の盛土と x を含む帯状荷重
    static double Load(double x, double ground, List<Block> blocks, List<double[]> obi)
    {
        double dp = 0;
        foreach (Block b in blocks.Where(b => b.Type == 0))
            foreach (double[] c in Cross(b, x))
                dp += b.Yj * Math.Max(0, c[0] - Math.Max(c[1], ground));
        foreach (double[] o in obi)
            if (o[1] <= x && x <= o[2]) dp += o[0];
        return dp;
    }

    static List<Layer> Settle(double x, List<Block> blocks, List<double[]> obi, out double ground, out double dp)
    {
        var ls = new List<Layer>();
        foreach (Block b in blocks.Where(b => b.Type == 1))
            foreach (double[] c in Cross(b, x))
                ls.Add(new Layer { B = b, Top = c[0], Bot = c[1] });
        ls.Sort((a, d) => d.Top.CompareTo(a.Top));
        ground = ls.Count > 0 ? ls[0].Top : double.NaN;
        dp = ls.Count > 0 ? Load(x, ground, blocks, obi) : 0;
        foreach (Layer l in ls)
        {
            double mid = (l.Top + l.Bot) / 2;
            // 中点より上の土の有効重量
            l.P0 = ls.Sum(u => u.B.Yj * Math.Max(0, u.Top - Math.Max(u.Bot, mid)));
            l.Dp = dp;
            if (l.B.Ep.Count < 2) continue;     // e-LogP 曲線のない層は沈下しない
            l.E0 = E(l.B.Ep, l.P0);
            l.E1 = E(l.B.Ep, l.P0 + dp);
            l.S = (l.Top - l.Bot) * (l.E0 - l.E1) / (1 + l.E0);
        }
        return ls;
    }

    // e-LogP 曲線の対数線形補間（範囲外は端の区間を延長）
    static double E(List<double[]> ep, double p)
    {
        p = Math.Max(p, ep[0][0]);
        int i = 1;
        while (i < ep.Count - 1 && ep[i][0] < p) i++;
        double[] a = ep[i - 1], b = ep[i];
        return a[1] + (b[1] - a[1]) * (Math.Log10(p) - Math.Log10(a[0])) / (Math.Log10(b[0]) - Math.Log10(a[0]));
    }

    // SelteVio の結果ファイル: ブロックの輪郭と土中の Δp の格子
    static void WriteCydevo(List<Block> blocks, List<double[]> obi, double xmin, double xmax)
    {
        int[][] col = { new[] { 255, 160, 0 }, new[] { 0, 160, 0 }, new[] { 128, 128, 128 } };
        var all = blocks.SelectMany(b => b.Pt).ToList();
        if (all.Count == 0) return;
        double ymin = all.Min(p => p[1]), ymax = all.Max(p => p[1]);
        xmin = all.Min(p => p[0]); xmax = all.Max(p => p[0]);
        double pitch = Math.Max(0.5, Math.Max(xmax - xmin, ymax - ymin) / 200);
        int xcnt = (int)((xmax - xmin) / pitch) + 1, ycnt = (int)((ymax - ymin) / pitch) + 1;
        using (var sw = new StreamWriter("CydevoResult.csv", false, SJIS))
        {
            sw.WriteLine("ORYKRESULT,1");
            sw.WriteLine("BLOCK," + blocks.Count);
            foreach (Block b in blocks)
            {
                int[] c = col[b.Type];
                sw.WriteLine(string.Format(IC, "{0},{1},{2},{3},{4},1,{5},{6},{7}", b.Type, b.Pt.Count, c[0], c[1], c[2], b.Name.Replace(",", " "), b.Cx, b.Cy));
                foreach (double[] p in b.Pt) sw.WriteLine(string.Format(IC, "{0},{1}", p[0], p[1]));
            }
            sw.WriteLine(string.Format(IC, "CYDEVO,{0},{1},{2},{3},{4}", xcnt, ycnt, pitch, xmin, ymin));
            for (int i = ycnt - 1; i >= 0; i--)         // 上の行から
            {
                double y = ymin + i * pitch;
                for (int j = 0; j < xcnt; j++)
                {
                    double x = xmin + j * pitch, g, dp;
                    // 右端の列は区間の右端を含まないので、わずかに内側で求める
                    List<Layer> ls = Settle(Math.Min(x, xmax - 1e-6), blocks, obi, out g, out dp);
                    bool soil = ls.Any(l => l.Bot <= y && y <= l.Top);
                    sw.WriteLine(string.Format(IC, "{0:F3},{1:F3},{2:F3}", x, y, soil ? dp : NODATA));
                }
            }
        }
    }
}
