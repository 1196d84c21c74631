/*
 * Shared data containers and geometry helpers. CSokuten and CLine are fixed-capacity stores that
 * keep their active items packed at the front of preallocated slot arrays. CBlockZokusei holds a
 * block record with an optional vertex array. CGamen converts between world coordinates and a
 * square drawing area by sending both directions through dcal_cvt and flipping y against WindArea.
 * The store constructors only allocate empty slot arrays, so Initial must run before any slot is
 * read. Lines refer to points by index, and deleting a point shifts later point indices down
 * without changing any line.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace WATU_TIN;

public class CJKN
{
	public string name;

	public int cals;

	public string[] cal_nm;

	public double[] xx;

	public int cal_mv;

	public int cal_cv;

	public int cal_ka;

	public int cal_ko;

	public int cal_sa;

	public int cal_zh;

	public double cal_zt;

	public int prn_scl;

	public int dnm_sw;

	public int knm_sw;

	public CJKN()
	{
		// Both arrays are sized once to MAX_CALX; Initial only resets their contents, so it needs
		// an already constructed object.
		cal_nm = new string[GlobalObjects.MAX_CALX];
		xx = new double[GlobalObjects.MAX_CALX];
	}

	public void Initial()
	{
		name = "";
		cals = 1000;
		for (int i = 0; i < GlobalObjects.MAX_CALX; i++)
		{
			cal_nm[i] = "";
		}
		for (int i = 0; i < GlobalObjects.MAX_CALX; i++)
		{
			xx[i] = 0.0;
		}
		cal_mv = 1;
		cal_cv = 1;
		cal_ka = 1;
		cal_ko = 0;
		cal_sa = 1;
		cal_zh = 0;
		cal_zt = 1.0;
		prn_scl = 0;
		dnm_sw = 0;
		knm_sw = 0;
	}
}
public class CGamen
{
	private double Zx;

	private double Zy;

	private int Gx;

	private int Gy;

	private double Angle;

	private double Scale;

	private double cosp;

	private double cosm;

	private double sinp;

	private double sinm;

	public CGamen()
	{
	}

	/// <summary>
	/// Puts the screen anchor at half of WindArea (5000 for 10000) with no rotation and scale 5.
	/// The trig caches hold the +Angle and -Angle values (cos 1, sin 0 at Angle 0), and Angle is
	/// only assigned here, so the caches always match it.
	/// </summary>
	public void Initial()
	{
		Zx = Zy = 0.0;
		Gx = Gy = (int)(GlobalObjects.WindArea * 0.5);
		Angle = 0.0;
		Scale = 5.0;
		cosp = Math.Cos(Angle * Math.PI / 180.0);
		cosm = Math.Cos(0.0 - Angle * Math.PI / 180.0);
		sinp = Math.Sin(Angle * Math.PI / 180.0);
		sinm = Math.Sin(0.0 - Angle * Math.PI / 180.0);
	}

	public void SetZxy(double zx, double zy)
	{
		Zx = zx;
		Zy = zy;
	}

	public double GetScale()
	{
		return Scale;
	}

	public void SetScale(double scl)
	{
		Scale = scl;
	}

	/// <summary>
	/// Screen to world: flips y against WindArea, subtracts the anchor (Gx,Gy), rotates by -Angle,
	/// divides by Scale and adds the world origin. Example with scale 5 and anchor 5000: click
	/// (5050,4900) gives flipped y 5100, offset (50,100), then (10,20) plus (Zx,Zy).
	/// </summary>
	public void mouse_xy(int mx, int my, out double xx, out double yy)
	{
		GlobalObjects.dcal_cvt(mx, GlobalObjects.WindArea - my, Gx, Gy, cosm, sinm, 1.0 / Scale, Zx, Zy, out xx, out yy);
	}

	/// <summary>
	/// Same conversion as mouse_xy, but in place on doubles, so fractional screen positions are
	/// kept.
	/// </summary>
	public void Cnv_G_to_K(ref double mx, ref double my)
	{
		GlobalObjects.dcal_cvt(mx, GlobalObjects.WindArea - my, Gx, Gy, cosm, sinm, 1.0 / Scale, Zx, Zy, out mx, out my);
	}

	/// <summary>
	/// World to screen, the inverse of mouse_xy: subtract the origin, rotate by +Angle, multiply by
	/// Scale, add the anchor, then flip y. The int cast truncates toward zero rather than rounding.
	/// </summary>
	public void disp_xy(double xx, double yy, out int mx, out int my)
	{
		GlobalObjects.dcal_cvt(xx, yy, Zx, Zy, cosp, sinp, Scale, Gx, Gy, out double sx, out double sy);
		sy = GlobalObjects.WindArea - sy;
		mx = (int)sx;
		my = (int)sy;
	}

	public void Cnv_K_to_G(ref double mx, ref double my)
	{
		GlobalObjects.dcal_cvt(mx, my, Zx, Zy, cosp, sinp, Scale, Gx, Gy, out mx, out my);
		my = GlobalObjects.WindArea - my;
	}

	/// <summary>
	/// Fits the world extent zmin..zmax into the window extent wmin..wmax and also stores the
	/// result in Scale. With sw 0 the smaller axis ratio is used, so the whole extent fits, and a
	/// 0.9 margin is applied. Any other sw uses the larger ratio, so the extent fills the window
	/// with no margin. Example: window 1000x800 and extent 200x100 give ratios 5 and 8, so sw 0
	/// yields 4.5 and sw 1 yields 8.
	/// </summary>
	public double CalScale(CPointD zmax, CPointD zmin, CPointD wmax, CPointD wmin, int sw)
	{
		double ww = wmax.x - wmin.x;
		double wh = wmax.y - wmin.y;
		double zw = zmax.x - zmin.x;
		double zh = zmax.y - zmin.y;
		// An axis narrower than 0.0001 is left out to avoid dividing by nearly zero; if both axes
		// are that narrow the default 5 is used, which becomes 4.5 when sw is 0.
		if (zw < 0.0001 && zh < 0.0001)
		{
			Scale = 5.0;
		}
		else if (zw < 0.0001)
		{
			Scale = wh / zh;
		}
		else if (zh < 0.0001)
		{
			Scale = ww / zw;
		}
		else if (sw == 0)
		{
			Scale = Math.Min(ww / zw, wh / zh);
		}
		else
		{
			Scale = Math.Max(ww / zw, wh / zh);
		}
		if (sw == 0)
		{
			Scale *= 0.9;
		}
		return Scale;
	}
}
/// <summary>
/// A point plus up to 16 line indices, kept in the order they were added.
/// </summary>
public class CSokutenZokusei
{
	private CPointD Point;

	private int[] LineNo;

	private int LineCnt;

	public CSokutenZokusei()
	{
		LineNo = new int[16];
		Initial();
	}

	/// <summary>
	/// MemberwiseClone shares the LineNo array with the source, so a kept clone sees later writes
	/// to the original's entries.
	/// </summary>
	public CSokutenZokusei Clone()
	{
		return (CSokutenZokusei)MemberwiseClone();
	}

	public void Initial()
	{
		Point = new CPointD(0.0, 0.0);
		LineCnt = 0;
	}

	public CPointD GetPoint()
	{
		return Point;
	}

	public void SetPoint(CPointD xy)
	{
		Point = xy;
	}

	/// <summary>
	/// Returns -1 for any index outside 0..LineCnt-1, so entries left over after Initial or a count
	/// reset stay unreachable.
	/// </summary>
	public int GetLineNo(int index)
	{
		if (index < 0 || index >= LineCnt)
		{
			return -1;
		}
		return LineNo[index];
	}

	/// <summary>
	/// Adds beyond 16 are dropped silently, so the stored count never exceeds the array length
	/// through this method.
	/// </summary>
	public void SetLineNo(int lno)
	{
		if (LineCnt >= 16)
		{
			return;
		}
		LineNo[LineCnt] = lno;
		LineCnt++;
	}

	public int GetLineCnt()
	{
		return LineCnt;
	}

	public void SetLineCnt(int cnt)
	{
		LineCnt = cnt;
	}
}
/// <summary>
/// Slot store for points; the slots from 0 to my_Count-1 are active and the rest are spare
/// instances.
/// </summary>
public class CSokuten
{
	private int my_Count;

	private int my_MaxCount;

	private CSokutenZokusei[] Point;

	public CSokuten()
	{
		my_MaxCount = GlobalObjects.MAX_POINT;
		Point = new CSokutenZokusei[my_MaxCount];
	}

	public void Initial()
	{
		my_Count = 0;
		for (int i = 0; i < my_MaxCount; i++)
		{
			Point[i] = new CSokutenZokusei();
		}
	}

	public int GetCount()
	{
		return my_Count;
	}

	public void SetCount(int cnt)
	{
		my_Count = cnt;
	}

	public int GetMaxCount()
	{
		return my_MaxCount;
	}

	/// <summary>
	/// Raising the cap grows the array and fills the new slots. Lowering it only changes the cap
	/// and leaves my_Count unchanged, so adds are refused until the count falls below the cap.
	/// </summary>
	public void SetMaxCount(int cnt)
	{
		my_MaxCount = cnt;
		if (cnt > Point.Length)
		{
			// 配列を広げ、増えた分にもインスタンスを置く
			int old = Point.Length;
			Array.Resize(ref Point, cnt);
			for (int i = old; i < cnt; i++) Point[i] = new CSokutenZokusei();
		}
	}

	public CSokutenZokusei GetZokusei(int pn)
	{
		return Point[pn];
	}

	public CSokutenZokusei GetCopy(int pn)
	{
		return Point[pn].Clone();
	}

	/// <summary>
	/// Overwrites the existing slot object instead of replacing it, so references already held to
	/// that slot see the new values. The line list is cleared first and then refilled through
	/// SetLineNo.
	/// </summary>
	public void SetCopy(int pn, CSokutenZokusei pz)
	{
		Point[pn].SetPoint(pz.GetPoint());
		Point[pn].SetLineCnt(0);
		for (int i = 0; i < pz.GetLineCnt(); i++)
		{
			Point[pn].SetLineNo(pz.GetLineNo(i));
		}
	}

	/// <summary>
	/// Finds the nearest point within tolerance pk. A per-axis box test rejects far points cheaply,
	/// and squared distance picks the nearest. The final check is strict on true distance: with pk
	/// 2, an offset of (1.5,1.5) passes the box but lies about 2.12 away, so the result is -1. An
	/// empty store also returns -1.
	/// </summary>
	public int GosaSokuten(double mx, double my, double pk)
	{
		int result = -1;
		double dmin = 999999999.999;
		for (int i = 0; i < my_Count; i++)
		{
			CPointD point = GetZokusei(i).GetPoint();
			double dx = Math.Abs(point.x - mx);
			if (!(dx > pk))
			{
				double dy = Math.Abs(point.y - my);
				if (!(dy > pk))
				{
					double dd = Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0);
					if (dd < dmin)
					{
						result = i;
						dmin = dd;
					}
				}
			}
		}
		if (Math.Sqrt(dmin) < pk)
		{
			return result;
		}
		return -1;
	}

	/// <summary>
	/// Nearest point with no distance limit; returns -1 only when the store is empty, and because
	/// the comparison is strict, a tie keeps the lower index.
	/// </summary>
	public int SelSokuten(double mx, double my)
	{
		int result = -1;
		double dmin = 999999999.999;
		for (int i = 0; i < my_Count; i++)
		{
			CPointD point = GetZokusei(i).GetPoint();
			double dd = Math.Pow(point.x - mx, 2.0) + Math.Pow(point.y - my, 2.0);
			if (dd < dmin)
			{
				result = i;
				dmin = dd;
			}
		}
		return result;
	}

	/// <summary>
	/// Copies the item into the next free slot and returns that index; at the cap it shows a
	/// message and returns -1.
	/// </summary>
	public int AddSokuten(CSokutenZokusei nz)
	{
		if (my_Count >= my_MaxCount)
		{
			MessageBox.Show($"点数が上限（{GetMaxCount()}）に達しています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return -1;
		}
		SetCopy(my_Count, nz);
		my_Count++;
		return my_Count - 1;
	}

	/// <summary>
	/// Shifts every later entry down by one, so the indices above pn each drop by one. A pn at or
	/// beyond the count is ignored.
	/// </summary>
	public void DelSokuten(int pn)
	{
		if (pn >= my_Count)
		{
			return;
		}
		for (int i = pn; i < my_Count - 1; i++)
		{
			SetCopy(i, GetCopy(i + 1));
		}
		my_Count--;
	}
}
/// <summary>
/// Start and end point indices of a line, both -1 while unset.
/// </summary>
public class CLineZokusei
{
	private int PnoSt;

	private int PnoEd;

	public CLineZokusei()
	{
		Initial();
	}

	public CLineZokusei Clone()
	{
		return (CLineZokusei)MemberwiseClone();
	}

	public void Initial()
	{
		PnoSt = -1;
		PnoEd = -1;
	}

	public int GetPnoSt()
	{
		return PnoSt;
	}

	public void SetPnoSt(int pn)
	{
		PnoSt = pn;
	}

	public int GetPnoEd()
	{
		return PnoEd;
	}

	public void SetPnoEd(int pn)
	{
		PnoEd = pn;
	}
}
public class CLine
{
	private int my_Count;

	private int my_MaxCount;

	private CLineZokusei[] Line;

	public CLine()
	{
		my_MaxCount = GlobalObjects.MAX_LINE;
		Line = new CLineZokusei[my_MaxCount];
	}

	public void Initial()
	{
		my_Count = 0;
		for (int i = 0; i < my_MaxCount; i++)
		{
			Line[i] = new CLineZokusei();
		}
	}

	public int GetCount()
	{
		return my_Count;
	}

	public void SetCount(int cnt)
	{
		my_Count = cnt;
	}

	public int GetMaxCount()
	{
		return my_MaxCount;
	}

	public void SetMaxCount(int cnt)
	{
		my_MaxCount = cnt;
		if (cnt > Line.Length)
		{
			// 配列を広げ、増えた分にもインスタンスを置く
			int old = Line.Length;
			Array.Resize(ref Line, cnt);
			for (int i = old; i < cnt; i++) Line[i] = new CLineZokusei();
		}
	}

	public CLineZokusei GetZokusei(int ln)
	{
		return Line[ln];
	}

	public CLineZokusei GetCopy(int ln)
	{
		return Line[ln].Clone();
	}

	public void SetCopy(int ln, CLineZokusei lz)
	{
		Line[ln].SetPnoSt(lz.GetPnoSt());
		Line[ln].SetPnoEd(lz.GetPnoEd());
	}

	/// <summary>
	/// Returns -1 if some active line already joins the same two points in either direction,
	/// otherwise 0. Example: a stored line (7,3) matches both (3,7) and (7,3).
	/// </summary>
	public int ChkLine(int sno, int eno)
	{
		if (sno > eno)
		{
			int tmp = sno;
			sno = eno;
			eno = tmp;
		}
		for (int i = 0; i < my_Count; i++)
		{
			CLineZokusei zokusei = GetZokusei(i);
			int pnoSt = zokusei.GetPnoSt();
			int pnoEd = zokusei.GetPnoEd();
			if (Math.Max(pnoSt, pnoEd) == eno && Math.Min(pnoSt, pnoEd) == sno)
			{
				return -1;
			}
		}
		return 0;
	}

	public int AddLine(CLineZokusei nz)
	{
		if (my_Count >= my_MaxCount)
		{
			MessageBox.Show($"線分数が上限（{GetMaxCount()}）に達しています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return -1;
		}
		SetCopy(my_Count, nz);
		my_Count++;
		return my_Count - 1;
	}

	/// <summary>
	/// Same shift-down deletion as DelSokuten, so the indices of later lines drop by one.
	/// </summary>
	public void DelLine(int ln)
	{
		if (ln >= my_Count)
		{
			return;
		}
		for (int i = ln; i < my_Count - 1; i++)
		{
			SetCopy(i, GetCopy(i + 1));
		}
		my_Count--;
	}
}
public class CBlockZokusei
{
	private CPointD Point;

	private string Name;

	private double YJ;

	private int d_sw;

	public int Nd;

	public CPointD[] XY;

	public CBlockZokusei()
	{
		Initial();
	}

	/// <summary>
	/// MemberwiseClone shares the XY array with the source block.
	/// </summary>
	public CBlockZokusei Clone()
	{
		return (CBlockZokusei)MemberwiseClone();
	}

	public void Initial()
	{
		Point = new CPointD(0.0, 0.0);
		Name = "";
		YJ = 0.0;
		d_sw = 1;
		Nd = 0;
		XY = null;
	}

	public CPointD GetPoint()
	{
		return Point;
	}

	public void SetPoint(CPointD xy)
	{
		Point = xy;
	}

	public string GetName()
	{
		return Name;
	}

	public void SetName(string name)
	{
		Name = name;
	}

	public double GetYJ()
	{
		return YJ;
	}

	public void SetYJ(double yj)
	{
		YJ = yj;
	}

	public int Getd_sw()
	{
		return d_sw;
	}

	public void Setd_sw(int sw)
	{
		d_sw = sw;
	}

	/// <summary>
	/// Allocates Nd+1 zeroed points, which gives room for the n+1 points kchk_naigai reads for n
	/// edges. An Nd of 0 or less leaves XY as it was.
	/// </summary>
	public void NewMemXY()
	{
		if (Nd <= 0)
		{
			return;
		}
		XY = new CPointD[Nd + 1];
		for (int i = 0; i < Nd + 1; i++)
		{
			XY[i] = new CPointD(0.0, 0.0);
		}
	}

	public void DelMemXY()
	{
		XY = null;
	}
}

/// <summary>
/// 共通の定数と計算関数
/// システムのパス・最近使ったファイル・バージョンは Wsks_xxx.GlobalObjects と共有する
/// </summary>
internal class GlobalObjects : Wsks_xxx.GlobalObjects
{
	public const int MAX_BLOCK = 50;		// ブロック数
	public const int MAX_CALX = 50;			// 計算位置数
	public const int MAX_JSK = 20;			// 上載荷重数
	public const int MAX_TINKA = 1000;		// 沈下後の地表面の点数
	public const int MAX_KJY = 10;			// 載荷段階数
	public const int MAX_LINE = 1000;		// 線分数
	public const int MAX_POINT = 1000;		// 点数
	public const int MAX_SOKUTEN = 1000;	// 選択点数
	public const int MAX_GRFXY = 30;		// 試験曲線の点数
	/// <summary>
	/// WindArea is also the height CGamen flips y against, so screen y grows downward while world y
	/// grows upward.
	/// </summary>
	public const int WindArea = 10000;		// 描画領域（ピクセル）

	/// <summary>
	/// グリッドのセル値を実数に変換する（変換できないときは 0）
	/// </summary>
	public static double conv_stod(object value)
	{
		return Wsks_xxx.GlobalObjects.conv_stod(Convert.ToString(value));
	}

	/// <summary>
	/// 文字列を整数に変換する（変換できないときは 0）
	/// </summary>
	public static int conv_stoi(string value)
	{
		int ret = 0;
		try
		{
			ret = Convert.ToInt32(value);
		}
		catch
		{
			ret = 0;
		}
		return ret;
	}

	/// <summary>
	/// 座標変換：原点(ox,oy)からの相対座標を回転(cs,sn)・倍率(scl)で変換し、(gx,gy)だけ移動する
	/// </summary>
	public static void dcal_cvt(double x, double y, double ox, double oy, double cs, double sn, double scl, double gx, double gy, out double xx, out double yy)
	{
		// With cs=1 and sn=0 this reduces to (x-ox)*scl+gx. CGamen inverts it by passing the
		// -Angle trig values and 1/Scale with the two offsets swapped.
		xx = ((x - ox) * cs - (y - oy) * sn) * scl + gx;
		yy = ((x - ox) * sn + (y - oy) * cs) * scl + gy;
	}

	/// <summary>
	/// 横線位置の計算処理（CalTool.Cal_hrz）
	/// </summary>
	public static int jcal_hrz(double xa, double ya, double xb, double yb, double rl, out double xk, out double yk)
	{
		return CalTool.Cal_hrz(xa, ya, xb, yb, rl, out xk, out yk);
	}

	/// <summary>
	/// 線分ABと垂線の交点の計算処理（CalTool.Cal_asi）
	/// </summary>
	public static int dcal_asi(double xa, double ya, double xb, double yb, double xc, double yc, out double xk, out double yk)
	{
		return CalTool.Cal_asi(xa, ya, xb, yb, xc, yc, out xk, out yk);
	}

	/// <summary>
	/// 線分ABと線分CDの交点の計算処理（CalTool.Cal_ktn）
	/// </summary>
	public static int dcal_ktn(double xa, double ya, double xb, double yb, double xc, double yc, double xd, double yd, out double xk, out double yk)
	{
		return CalTool.Cal_ktn(xa, ya, xb, yb, xc, yc, xd, yd, out xk, out yk);
	}

	/// <summary>
	/// 点Oから見た角度：OAの向きからOBの向きまで左回りに測った角度（0～2π）
	/// </summary>
	public static double jcal_rad(double xo, double yo, double xa, double ya, double xb, double yb)
	{
		// The difference of the two Atan2 values lies within ±2π, and a single +2π lifts negative
		// results. Example: OA pointing along +y (π/2) and OB along +x (0) give -π/2, which
		// becomes 3π/2.
		double rad = Math.Atan2(yb - yo, xb - xo) - Math.Atan2(ya - yo, xa - xo);
		if (rad < 0.0)
		{
			rad += Math.PI * 2.0;
		}
		return rad;
	}

	/// <summary>
	/// 内外判定：点(x,y)が閉じた多角形 pt[0]～pt[n]（pt[n]==pt[0]）の外にあれば true
	/// sw=0 のとき辺上の点は内、それ以外のとき辺上の点は外とする
	/// </summary>
	public static bool kchk_naigai(double x, double y, CPointD[] pt, int n, int sw)
	{
		// Uses n edges from pt[0..n], so pt needs n+1 entries, and n of 0 returns true (outside).
		// Crossings of a rightward horizontal ray are counted, and an odd count means inside.
		bool inside = false;
		for (int i = 0; i < n; i++)
		{
			CPointD a = pt[i];
			CPointD b = pt[i + 1];
			// 辺上の点
			if (Math.Abs(CalTool.Cal_vec3(a.x, a.y, b.x, b.y, x, y)) < 0.0000000001
				&& x >= Math.Min(a.x, b.x) && x <= Math.Max(a.x, b.x)
				&& y >= Math.Min(a.y, b.y) && y <= Math.Max(a.y, b.y))
			{
				// The on-edge check returns at once, before the remaining edges are scanned for
				// crossings.
				return sw != 0;
			}
			// The half-open test (a.y > y) != (b.y > y) counts a shared vertex once and skips
			// horizontal edges, so b.y-a.y is never zero in the division. Example: for the square
			// (0,0),(2,0),(2,2),(0,2) and the point (1,1), only the right edge is crossed, so the
			// result is false.
			if ((a.y > y) != (b.y > y) && x < a.x + (y - a.y) * (b.x - a.x) / (b.y - a.y))
			{
				inside = !inside;
			}
		}
		return !inside;
	}
}
