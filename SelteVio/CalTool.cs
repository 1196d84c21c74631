/*
 * Provides stateless geometry helpers. The 2D routines place points along or beside a line,
 * project a point onto a segment and intersect two lines, all built on the dot and cross helpers
 * Cal_vec1 and Cal_vec2. The 3D routines build planes, cut lines with them and hit-test segments
 * or rays against triangles. A corner-fillet builder finds the arc with Cal_hrz, samples it with
 * CreateOrbitPoints and sweeps a ring of points along it. An ear-clipping triangulator (jrtrng,
 * with jrnewtrg and jrkaku) prefers ears whose angles lie closest to 60 degrees, and a
 * value-to-colour ramp closes the set. No member keeps state between calls; many results come back
 * through out or ref parameters alongside an int or bool status, where -1 marks degenerate input
 * in the line routines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Drawing;
using OpenTK;

/// <summary>
/// Every member is static and works only on its arguments, so calls can be made in any order.
/// </summary>
class CalTool
{
    /// <summary>
    /// 横線位置の計算処理
    /// </summary>
    /// <param name="xa">X座標A(折れ線のスタート点)</param>
    /// <param name="ya">Y座標A(折れ線のスタート点)</param>
    /// <param name="xb">X座標B(折れ線の途中の点)</param>
    /// <param name="yb">Y座標B(折れ線の途中の点)</param>
    /// <param name="rl">線の長さ [r:0相当／l:1相当]</param>
    /// <param name="xk">X座標K(出力座標)</param>
    /// <param name="yk">Y座標K(出力座標)</param>
    /// <returns>-1:エラー／0:正常</returns>
    public static int Cal_hrz(
        double xa, double ya, double xb, double yb,    // 入力座標
        double rl,                                        // 線の長さ [r:0相当／l:1相当]
        out double xk, out double yk)                     // 出力座標
    {
        // Both outputs are set to zero first, so the -1 return hands back K = (0, 0).
        xk = 0;
        yk = 0;

        //----------------------------
        // 初期化
        //----------------------------
        double lb = Math.Sqrt((xa - xb) * (xa - xb) + (ya - yb) * (ya - yb));       //線分ABの長さ

        //----------------------------
        // 事前チェック
        //----------------------------
        if (Math.Abs(lb) < 0.0000000001) // AとBが接近していたらエラー
        {
            // A and B closer than 1e-10 give no direction to extend along, and lb is the divisor
            // of cof below.
            return -1;
        }

        //----------------------------
        // 計算
        //----------------------------
        double cof = (lb + rl) / lb;
        // AからBへのベクトルを1.0としたとき、{rl}だけ進んだところの座標.
        xk = xa * (1 - cof) + cof * xb;
        // cof = (lb + rl) / lb places K at distance lb + rl from A on line AB, which is rl past B,
        // or before B when rl is negative: A = (0,0), B = (4,0), rl = 1 gives lb = 4, cof = 1.25
        // and K = (5, 0).
        yk = ya * (1 - cof) + cof * yb;

        return 0;
    }

    /// <summary>
    /// 縦線位置の計算処理
    /// </summary>
    /// <param name="xa">X座標A(折れ線のスタート点)</param>
    /// <param name="ya">Y座標A(折れ線のスタート点)</param>
    /// <param name="xb">X座標B(折れ線の途中の点)</param>
    /// <param name="yb">Y座標B(折れ線の途中の点)</param>
    /// <param name="rl">線の長さ [r:0相当／l:1相当]</param>
    /// <param name="xk">X座標K(出力座標)</param>
    /// <param name="yk">Y座標K(出力座標)</param>
    /// <returns>-1:エラー／0:正常</returns>
    public static int Cal_vrt(
        double xa, double ya, double xb, double yb,    // 入力座標
        double rl,                                        // 線の長さ [r:0相当／l:1相当]
        out double xk, out double yk)                     // 出力座標
    {
        // The zeroed outputs are what a caller sees on the -1 path.
        xk = 0;
        yk = 0;

        //----------------------------
        // 初期化
        //----------------------------
        double lb = Math.Sqrt((xa - xb) * (xa - xb) + (ya - yb) * (ya - yb));       //線分ABの長さ

        //----------------------------
        // 事前チェック
        //----------------------------
        if (Math.Abs(lb) < 0.0000000001) // AとBが接近していたらエラー
        {
            // Coincident A and B leave no direction to turn, and lb is the divisor of cof.
            return -1;
        }

        //----------------------------
        // 計算
        //----------------------------
        double cof = rl / lb;
        // AからBへのベクトルに垂直で、BからCへ向かうベクトルを1.0としたとき、{rl}だけ進んだところの座標.
        xk = xb * (1 - cof) + cof * (xb - yb + ya);
        // Expanded, xk = xb + cof*(ya - yb) and yk = yb + cof*(xb - xa): the vector (ya - yb, xb -
        // xa) is AB turned 90 degrees counterclockwise with length lb, so K lies rl away from B on
        // that perpendicular, with negative rl going to the clockwise side. A = (0,0), B = (4,0),
        // rl = 2 gives cof = 0.5 and K = (4, 2).
        yk = yb * (1 - cof) + cof * (yb - xa + xb);

        return 0;
    }

    /// <summary>
    /// 点線（ピッチが等間隔の点線）と垂線の交点の計算処理
    /// </summary>
    /// <param name="xa">X座標A(点線のスタート点)</param>
    /// <param name="ya">Y座標A(点線のスタート点)</param>
    /// <param name="xb">X座標B(点線のエンド点)</param>
    /// <param name="yb">Y座標B(点線のエンド点)</param>
    /// <param name="xc">X座標C(線分ABへの垂線上にある点)</param>
    /// <param name="yc">Y座標C(線分ABへの垂線上にある点)</param>
    /// <param name="xk">X座標K(出力座標)</param>
    /// <param name="yk">Y座標K(出力座標)</param>
    /// <returns>-1:エラー／0:線上に交点あり／1:線上に交点なし</returns>
    public static int Cal_asi(
        double xa, double ya, double xb, double yb, // 点線の始点／終点
        double xc, double yc,                       // 垂線の通過点
        out double xk, out double yk)               // 交点
    {
        // K defaults to the origin for the -1 return.
        xk = 0;
        yk = 0;
        // prod = AB · AC; divided by |AB| squared it becomes the parameter of the foot of C on
        // line AB.
        double prod = Cal_vec1(xa, ya, xb, yb, xa, ya, xc, yc);     // 内積
        double div = (xa - xb) * (xa - xb) + (ya - yb) * (ya - yb); // ABベクトルの自乗
        // div is the squared length, so the 1e-10 limit corresponds to A and B within 1e-5 of each
        // other.
        if (Math.Abs(div) < 0.0000000001) // AとBが接近していたらエラー
        {
            return -1;
        }
        // Worked case: A = (0,0), B = (4,0), C = (1,3) gives prod = 4, div = 16, cof = 0.25 and K
        // = (1,0); C = (6,1) gives cof = 1.5 and K = (6,0), beyond B.
        double cof = prod / div;      // ABをプラス方向の0~1のベクトルとした時のKの原点からの伸び率

        // AからBへのベクトルを1.0としたとき、{cof}だけ進んだところの座標.
        xk = xa * (1 - cof) + cof * xb;
        yk = ya * (1 - cof) + cof * yb;

        // Both ends are inclusive, and K is filled in before this test, so the return 1 still
        // carries the foot on the extended line.
        if (cof <= 1.0 && cof >= 0.0)
        {
            return 0;   // 線状に交点あり
        }
        else
        {
            return 1;   // 線状に交点なし
        }
    }

    /// <summary>
    /// 交点の計算をする。2つの線分が交わらないときは、近いほうの端点の座標を解とする計算方法。
    /// </summary>
    /// <param name="xa">線分ABのX座標A</param>
    /// <param name="ya">線分ABのY座標A</param>
    /// <param name="xb">線分ABのX座標B</param>
    /// <param name="yb">線分ABのY座標B</param>
    /// <param name="xc">線分CDのX座標C</param>
    /// <param name="yc">線分CDのY座標C</param>
    /// <param name="xd">線分CDのX座標D</param>
    /// <param name="yd">線分CDのY座標D</param>
    /// <param name="xk">交点X座標</param>
    /// <param name="yk">交点Y座標</param>
    /// <returns>0:線分が交差／1:線分ABの延長線が交差／2:線分CDの延長線が交差／3:線分の延長線どうしが交差</returns>
    /// <remarks> 交差条件は　0 <= e <= 1 and 0 <= i <= 1
    /// </remarks>
    public static int Cal_ktn(
        double xa, double ya, double xb, double yb,
        double xc, double yc, double xd, double yd,
        out double xk, out double yk)
    {
        xk = 0;
        yk = 0;
        // vec1 = AB × CD and vec2 = CD × AB, which is always -vec1; they are the denominators of
        // the two line parameters.
        double vec1 = Cal_vec2(xa, ya, xb, yb, xc, yc, xd, yd);
        double vec2 = Cal_vec2(xc, yc, xd, yd, xa, ya, xb, yb);
        // vec3 = AC × CD and vec4 = CA × AB are the numerators from solving A + e·AB on line CD
        // and C + i·CD on line AB with cross products.
        double vec3 = Cal_vec2(xa, ya, xc, yc, xc, yc, xd, yd);
        double vec4 = Cal_vec2(xc, yc, xa, ya, xa, ya, xb, yb);

        // Because vec2 equals -vec1, this single check also covers the division by vec2.
        if (Math.Abs(vec1) < 0.0000000001) // ABとCDが平行ならエラー
        {
            return -1;
        }
        double e = vec3 / vec1;    // ABをプラス方向の0～1ベクトルとした時のCからDへの伸びた割合(-Infinity to infinity)

        // Worked case: A = (0,0), B = (2,0), C = (1,-1), D = (1,1) gives vec1 = 4, vec3 = 2, vec2
        // = -4, vec4 = -2, so e = i = 0.5.
        double i = vec4 / vec2;
        // In exact arithmetic both parameters give the same crossing point; the one with the
        // smaller magnitude is used for K, which is the crossing of the infinite lines and is
        // never clamped to a segment end. In the worked case K = (1, 0).
        if (Math.Abs(e) <= Math.Abs(i))          // eは0~1を入れる必要はない
        {
            xk = xa * (1 - e) + e * xb;
            yk = ya * (1 - e) + e * yb;
        }
        else
        {
            xk = xc * (1 - i) + i * xd;
            yk = yc * (1 - i) + i * yd;
        }
        // The result is a bit mask: 1 when the crossing lies off AB (e outside 0..1), 2 when it
        // lies off CD, so 3 means both; the worked case returns 0.
        int ketka = 0;
        if (e < 0.0 || e > 1)          // eは0~1を入れる必要はない
        {
            ketka += 1;
        }
        if (i < 0.0 || i > 1.0)        // 0 <= e <= 1 and 0 <= i <= 1
        {
            ketka += 2;
        }
        return ketka;
    }



    /// <summary>
    /// ２次元ベクトル AB CD の内積を求める
    /// </summary>
    public static double Cal_vec1(
        double xa, double ya, double xb, double yb,   // ベクトル1の始点／終点
        double xc, double yc, double xd, double yd)   // ベクトル２の始点／終点
    {
        double w1;

        // Dot product of B - A and D - C; zero when the two are perpendicular.
        w1 = (xb - xa) * (xd - xc) + (yb - ya) * (yd - yc);

        return w1;
    }
    /// <summary>
    /// ２次元ベクトル AB CD の外積を求める
    /// </summary>
    public static double Cal_vec2(
        double xa, double ya, double xb, double yb,   // ベクトル1の始点／終点
        double xc, double yc, double xd, double yd)   // ベクトル２の始点／終点
    {
        double w1;

        // The z component of (B - A) × (D - C) is positive when D - C points counterclockwise of B
        // - A, so Cal_vec2(A, B, A, P) > 0 means P lies left of the directed line A→B, which is
        // how the triangulator tests sides.
        w1 = (xb - xa) * (yd - yc) - (yb - ya) * (xd - xc);

        return w1;
    }
    /// <summary>
    /// ２次元ベクトル AB AC の外積/長さAB を求める
    /// </summary>
    public static double Cal_vec3(
        double xa, double ya, double xb, double yb,   // ベクトル1の始点／終点
        double xc, double yc)   // ベクトル２の始点／終点
    {
        double w1;

        double lb = Math.Sqrt((xb - xa) * (xb - xa) + (yb - ya) * (yb - ya));       //線分ABの長さ

        // With no usable AB the result falls back to the unsigned distance from A to C.
        if (lb < 0.0000000001) // AとBが接近していたらACの長さを返す
        {
            return (Math.Sqrt((xc - xa) * (xc - xa) + (yc - ya) * (yc - ya)));
        }
        // Otherwise the cross product over |AB| is the signed distance of C from line AB, positive
        // on the left: A = (0,0), B = (2,0), C = (5,3) gives 6 / 2 = 3.
        w1 = Cal_vec2(xa, ya, xb, yb, xa, ya, xc, yc) / lb;

        return w1;
    }

    /// <summary>
    /// 横線位置の計算処理
    /// </summary>
    /// <param name="pa">座標A(折れ線のスタート点)</param>
    /// <param name="pb">座標B(折れ線の途中の点)</param>
    /// <param name="rl">線の長さ [r:0相当／l:1相当]</param>
    /// <param name="pk">座標K(出力座標)</param>
    /// <returns>-1:エラー／0:正常</returns>
    public static int Cal_hrz(
        Vector3d pa, Vector3d pb, // 入力座標
        double rl, ref Vector3d pk)  // 線の長さ [r:0相当／l:1相当] // 出力座標
    {


        //----------------------------
        // 初期化
        //----------------------------
        double lb = (pa - pb).Length;       //線分ABの長さ

        //----------------------------
        // 事前チェック
        //----------------------------
        if (Math.Abs(lb) < 0.0000000001) // AとBが接近していたらエラー
        {
            // Unlike the 2D overload, pk is left exactly as the caller passed it on this path.
            return -1;
        }

        //----------------------------
        // 計算
        //----------------------------
        double cof = (lb + rl) / lb;
        // AからBへのベクトルを1.0としたとき、{rl}だけ進んだところの座標.
        pk.X = pa.X * (1 - cof) + cof * pb.X;
        pk.Y = pa.Y * (1 - cof) + cof * pb.Y;
        // Same rule as the 2D form, applied to Z as well: K sits rl past B on the line from A
        // through B, or before B for negative rl; CreateCornerR passes -cof to pull a point back
        // from the corner.
        pk.Z = pa.Z * (1 - cof) + cof * pb.Z;

        return 0;
    }


    /// <summary>
    /// 水平面にラインとの交点.
    /// </summary>
    /// <param name="la">入力ライン始点</param>
    /// <param name="lb">入力ライン終点</param>
    /// <param name="pln">法線ベクトル</param>
    /// <param name="pld">距離</param>
    /// <param name="xp">交点座標(出力)</param>
    /// <returns>処理結果(0:ok,1:交点無し)</returns>
    public static int Cal_Cut(Vector3d la, Vector3d lb, Vector3d pln, double pld, ref Vector3d xp)
    {
        Vector3d lv;
        lv = OpenTK.Vector3d.Subtract(lb, la);
        // Normalising makes w2 below a distance along the line measured from la.
        lv = OpenTK.Vector3d.Normalize(lv);
        double wk;
        wk = (pln.X * lv.X + pln.Y * lv.Y + pln.Z * lv.Z);
        // A direction within 1e-5 of perpendicular to the normal counts as parallel; xp is then
        // left unchanged.
        if (Math.Abs(wk) < 0.00001)
            return 1;

        double w1;
        w1 = (pln.X * la.X + pln.Y * la.Y + pln.Z * la.Z);

        double w2;
        // The plane is pln · x = pld, and w2 solves pln · (la + w2·lv) = pld; pln need not be unit
        // length. Example: la = (0,0,0), lb = (0,0,10), pln = (0,0,1), pld = 3 gives wk = 1, w1 =
        // 0, w2 = 3 and xp = (0,0,3).
        w2 = (pld - w1) / wk;

        xp.X = la.X + w2 * lv.X;
        xp.Y = la.Y + w2 * lv.Y;
        // w2 is not limited to the segment length, so the crossing may lie before la or beyond lb
        // and still returns 0.
        xp.Z = la.Z + w2 * lv.Z;

        return 0;
    }



    //start pnt center endpnt

    private static List<Vector3d> CreateOrbitPoints(Vector3d startPos, Vector3d centerPos, Vector3d endPos, int segmentNum)
    {
        // Samples the arc that turns the start point about centerPos toward endPos: segmentNum
        // rotated copies of the start offset followed by endPos itself, so segmentNum + 1 points
        // in all; with segmentNum 0 the list holds only endPos.
        System.Collections.Generic.List<Vector3d> pos = new List<Vector3d>();
        pos.Clear();
            Vector3d sp = startPos;
            Vector3d ep = endPos;

            OpenTK.Vector3d axis;
            axis = new OpenTK.Vector3d();

            // 中心からの始点および終点の外積で回転中心軸を求める
            axis = OpenTK.Vector3d.Cross(sp - centerPos, ep - centerPos);
            // The normalised cross product of the two offsets is the rotation axis; rotating the
            // start offset about it by a positive angle moves it toward the end offset.
            axis = OpenTK.Vector3d.Normalize(axis);

            // 回転する量
            double CornerAngle = OpenTK.Vector3d.CalculateAngle(sp - centerPos, ep - centerPos);
            // CalculateAngle gives the unsigned angle between the offsets, 0 to pi, so the sweep
            // always takes the shorter way round. Example: segmentNum = 4 and a 90 degree corner
            // give steps of 0, 22.5, 45 and 67.5 degrees, then endPos.
            for (int i = 0; i < segmentNum; i++)
            {
                // 中心からの始点座標から、回転軸をもとに回転して座標を求める
                OpenTK.Quaterniond q;
                q = OpenTK.Quaterniond.FromAxisAngle(axis, CornerAngle / segmentNum * i);
                Vector3d p = sp - centerPos;
                // Every step rotates the original start offset, so rounding does not pile up from
                // step to step, and every sample keeps the radius of the start point.
                p = OpenTK.Vector3d.Transform(p, q);
                p = OpenTK.Vector3d.Add(p, centerPos);
                pos.Add(p);
            }
        // The end point is appended as given rather than rotated, so the last sample matches
        // endPos exactly even when its distance from the centre differs.
        pos.Add(ep);
        return pos;
    }

    /// <summary>
    /// カドR部の処理を行う関数
    /// </summary>
    public static void CreateCornerR(
        Vector3d stPnt, Vector3d cnPnt, Vector3d edPnt,
        int CorSegN, int CirSegN, double TekR, double TekF,
        int StCirSw, System.Collections.Generic.List<Vector3d> StCir, Vector3d StCirCenter,
        ref System.Collections.Generic.List<Vector3d> CornerPos, ref System.Collections.Generic.List<System.Collections.Generic.List<Vector3d>> CirclePos)
    {

        // Builds a fillet of radius TekR at the corner cnPnt between the legs toward stPnt and
        // edPnt: it finds the tangent points and arc centre, samples the arc into CornerPos and
        // puts a ring of points around each arc sample into CirclePos. CornerAngle is the angle
        // between the two legs at the corner.
        double CornerAngle = OpenTK.Vector3d.CalculateAngle(stPnt - cnPnt, edPnt - cnPnt);
        double cof;
        // cof = TekR / tan(angle/2) is how far each tangent point sits back from the corner along
        // its leg.
        cof = TekR / Math.Tan(CornerAngle / 2);

        // 始点終点それぞれの０R部選点
        Vector3d st, ed;
        st = new OpenTK.Vector3d();
        ed = new OpenTK.Vector3d();
        Vector3d cen = new Vector3d();

        Cal_hrz(stPnt, cnPnt, -cof, ref st);
        // Passing -cof to Cal_hrz puts st and ed cof short of the corner on each leg. Example:
        // corner (0,0,0), stPnt (5,0,0), edPnt (0,5,0), TekR 1 give a 90 degree angle, cof = 1, st
        // = (1,0,0) and ed = (0,1,0).
        Cal_hrz(edPnt, cnPnt, -cof, ref ed);

        // 円弧と直線の垂直二等線との交点を算出
        double sl;
        Vector3d tp = new Vector3d();

        sl = TekR * Math.Sin(CornerAngle / 2);


        tp = (st + ed) / 2;
        // The centre lies on the bisector at TekR / sin(angle/2) from the corner and the chord
        // midpoint tp at cof·cos(angle/2); these differ by TekR·sin(angle/2) = sl, so cen is sl
        // beyond tp on the line from the corner. In the example tp = (0.5,0.5,0), sl ≈ 0.707 and
        // cen = (1,1,0).
        Cal_hrz(cnPnt, tp, sl, ref cen);

        //コーナー部の線分が接線に垂直になるよう
        tp = OpenTK.Vector3d.Subtract(cnPnt, cen);
        tp = OpenTK.Vector3d.Normalize(tp);

        // 円筒の中心線上のポイントを算出
        CornerPos = CreateOrbitPoints(st, cen, ed, CorSegN);

        // CornerPos now holds CorSegN + 1 points from st to ed around cen, and the rings below are
        // built around each of them.
        Vector3d axis;
        double angl;
        Vector3d tmp;
        int i, j;
        // CirclePos is only appended to, and rings are then filled through CirclePos[i], so it
        // must arrive empty for ring i to line up with CornerPos[i]. StCirSw 0 builds fresh
        // circles; any other value copies and rotates the caller's StCir profile.
        if (StCirSw == 0)
        {
            // 直線タイプの丸線の場合
            axis = OpenTK.Vector3d.Cross(ed - cen, st - cen);
            axis = OpenTK.Vector3d.Normalize(axis);
            for (i = 0; i < CornerPos.Count; i++)
            {//to between
             // 円筒上のポイントを中心にCornerPos[i]-centerベクトルの直行ベクトルを創る。
                Vector3d pa = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(CornerPos[i] - cen, axis));
                // Crossing the radial offset with the axis gives pa, the arc tangent at this
                // sample; nvec points from the sample to the centre.
                Vector3d nvec = cen - CornerPos[i];
                nvec = OpenTK.Vector3d.Normalize(nvec);

                Vector3d pb;
                pb = OpenTK.Vector3d.Cross(pa, nvec);
                // pb is perpendicular to both tangent and radius, so nvec and pb span the plane
                // square to the arc, and the ring lies across the path.
                pb = OpenTK.Vector3d.Normalize(pb);

                CirclePos.Add(new List<Vector3d>());
                for (j = 0; j <= CirSegN; j++)
                {//to end CirSegN
                    // j runs to CirSegN inclusive, so each ring has CirSegN + 1 points and the
                    // last, at 2 pi, repeats the first to close the loop; CirSegN = 8 steps by 45
                    // degrees.
                    angl = 1.0 * Math.PI * 2 / CirSegN * j; // 回転角度
                    // TekF * 0.5 is the ring radius, so TekF acts as the diameter.
                    tmp.X = CornerPos[i].X + TekF * 0.5 * (nvec.X * Math.Cos(angl) + pb.X * Math.Sin(angl));
                    tmp.Y = CornerPos[i].Y + TekF * 0.5 * (nvec.Y * Math.Cos(angl) + pb.Y * Math.Sin(angl));
                    tmp.Z = CornerPos[i].Z + TekF * 0.5 * (nvec.Z * Math.Cos(angl) + pb.Z * Math.Sin(angl));
                    CirclePos[i].Add(tmp);
                }
            }
        }
        else
        {
            // 円タイプの丸線の場合
            // CornerPosの最初のやつが大元
            CirclePos.Add(new List<Vector3d>());
            Vector3d delt;
            // delt moves the caller's profile from StCirCenter onto CornerPos[0], which is st, and
            // that shifted copy becomes ring 0.
            delt = OpenTK.Vector3d.Subtract(CornerPos[0], StCirCenter);
            for (i = 0; i < StCir.Count; i++)
            {
                CirclePos[0].Add(OpenTK.Vector3d.Add(StCir[i],delt));
            }

            //軸中心
            axis = OpenTK.Vector3d.Cross(st - cen, ed - cen);
            // This axis matches the one CreateOrbitPoints rotated about, so the positive angles
            // below follow the arc.
            axis = OpenTK.Vector3d.Normalize(axis);
            for (i = 1; i < CornerPos.Count; i++)
            {
                // The unsigned angle fits because each arc sample lies between 0 and the corner
                // angle from the first one; every ring is ring 0 turned by that angle about the
                // axis through cen, so all rings have StCir.Count points.
                angl = OpenTK.Vector3d.CalculateAngle(CornerPos[0] - cen, CornerPos[i] - cen);

                OpenTK.Quaterniond q;
                q = OpenTK.Quaterniond.FromAxisAngle(axis, angl);

                CirclePos.Add(new List<Vector3d>());
                for (j = 0; j < CirclePos[0].Count; j++)
                {
                    tmp = CirclePos[0][j] - cen;
                    tmp = OpenTK.Vector3d.Transform(tmp, q);
                    tmp = OpenTK.Vector3d.Add(tmp, cen);
                    CirclePos[i].Add(tmp);
                }
            }
        }
        return;
    }

    //********************************
    //3次元の点の3角形探索
    //********************************
    /// <summary>
    /// ３次元の点の３角形探索．　原典　jrtrang2z
    /// </summary>
    public static int jrtrng(double[] x, double[] y, int np, int[] s1, int[] s2, int[] s3, int ns)
    {
        // Triangulates a ring of np 2D points taken in index order by ear clipping. Each of the ns
        // rounds walks once around the points still present and accepts a window of three
        // consecutive live points as an ear only if it turns left, holds no other point strictly
        // inside and has all its angles within the current band around 60 degrees. The last
        // accepted window is stored in s1, s2, s3 and its middle point removed. Returns 0 when all
        // ns triangles are written, 1 when jrnewtrg runs out of points.
        int n, n1, n2, j;
        int kstk1, kstk2, kstk3;
        double kk2;
        double kgdx;
        double kgdm, kgdmax, kgdmin;
        int[] kt;
        // kold, kold2 and kold3 are the triangle stored at the end of a round; they start as 0, 1,
        // 2 and are reset to the first window after each clip, so a round with no accepted ear
        // stores that window.
        int kold = 0, kold2 = 1, kold3 = 2;

        kstk1 = 0;
        kstk2 = 1;
        kstk3 = 2;
        // kt flags each point: 1 while still in the ring, -1 once clipped; jrnewtrg skips negative
        // entries.
        kt = new int[np];
        for (n = 0; n < np; n++)
            kt[n] = 1;

        for (n2 = 0; n2 < ns; n2++)
        {
            // 最大回転角度と最小回転角度の格納
            kgdm = 0;
            // kgdmax and kgdmin bound every angle of a candidate and narrow as ears are accepted;
            // kgdm is the largest deviation from 60 degrees seen in the current candidate.
            kgdmax = Math.PI;
            kgdmin = 0;

            // On the last round the search is skipped and the preset window is stored as it is.
            if (n2 != ns - 1)
            {
                // There are np - n2 iterations because n2 points are already clipped, and every
                // branch moves kstk1 on by one live point, so the loop visits each remaining
                // window once.
                for (n1 = 0; n1 < np - n2; n1++)    // nはまだメッシュになってないポイントを小さい順に探索している
                {
                    // 3頂点のうち斜辺成分がない場合はfalseにする
                    if (CalTool.Cal_vec2(x[kstk1],
                                y[kstk1],
                                x[kstk2],
                                y[kstk2],
                                x[kstk1],
                                y[kstk1],
                                x[kstk3],
                                y[kstk3]) < 0.00001
                        )
                    {
                        // 往復リセットし直し
                        kgdm = 0;
                        // Cal_vec2(P1, P2, P1, P3) below 1e-5 means the turn at kstk2 is clockwise
                        // or straight, so the window is no ear; the next window is the successor
                        // of kstk1 and the two live points after it.
                        kstk1 = jrnewtrg(kstk1, np, kt);                //探索が済んでないk1の次の値を格納
                        if (kstk1 < 0) return 1;
                        kstk2 = jrnewtrg(kstk1, np, kt);       //次のkstk1が２に格納
                        if (kstk2 < 0) return 1;
                        kstk3 = jrnewtrg(kstk2, np, kt);        //存在がkst3に格納                            
                        if (kstk3 < 0) return 1;
                        continue;                                                   //n1のfor文の最初に戻る
                    }

                    // 3頂点の角度が許容範囲外の場合はリセット
                    jrkaku(kstk1, kstk3, kstk2, x, y, out kgdx);
                    // jrkaku(kstk1, kstk3, kstk2) is the counterclockwise angle at P1 from P1P2 to
                    // P1P3, the interior angle of a left-turning window; within 1e-4 it must stay
                    // inside [kgdmin, kgdmax].
                    if (kgdx > kgdmax + 0.0001 || kgdx < kgdmin - 0.0001)
                    {
                        // 往復リセットし直し
                        kgdm = 0;
                        kstk1 = jrnewtrg(kstk1, np, kt);
                        if (kstk1 < 0) return 1;
                        kstk2 = jrnewtrg(kstk1, np, kt);
                        if (kstk2 < 0) return 1;
                        kstk3 = jrnewtrg(kstk2, np, kt);
                        if (kstk3 < 0) return 1;
                        continue;
                    }

                    // 角度最大値の最小値設定
                    kk2 = Math.Abs(kgdx - (Math.PI / 3));
                    // kk2 is the distance from 60 degrees, and kgdm keeps the worst of the three
                    // angles. Example: angles of 90, 45 and 45 degrees give kgdm equal to 30
                    // degrees in radians.
                    if (kk2 > kgdm + 0.0001) kgdm = kk2;      //最大角度(60度）の設定

                    // 一つ前の底辺の比較
                    jrkaku(kstk2, kstk1, kstk3, x, y, out kgdx);
                    // Interior angle at P2, from P2P3 round to P2P1.
                    if (kgdx > kgdmax + 0.0001 || kgdx < kgdmin - 0.0001)
                    {
                        // 往復リセットし直し
                        kgdm = 0;
                        kstk1 = jrnewtrg(kstk1, np, kt);
                        if (kstk1 < 0) return 1;
                        kstk2 = jrnewtrg(kstk1, np, kt);
                        if (kstk2 < 0) return 1;
                        kstk3 = jrnewtrg(kstk2, np, kt);
                        if (kstk3 < 0) return 1;
                        continue;
                    }
                    // 角度最大値の最小値設定
                    kk2 = Math.Abs(kgdx - (Math.PI / 3));
                    if (kk2 > kgdm + 0.0001) kgdm = kk2;      //最大角度(60度）の設定

                    // 一つ前の底辺の比較(さっきと回転方向が違う場合もあるのでそっちも判定としている)
                    jrkaku(kstk3, kstk2, kstk1, x, y, out kgdx);
                    // Interior angle at P3, from P3P1 round to P3P2; all three must pass.
                    if (kgdx > kgdmax + 0.0001 || kgdx < kgdmin - 0.0001)
                    {
                        // 往復リセットし直し
                        kgdm = 0;
                        kstk1 = jrnewtrg(kstk1, np, kt);
                        if (kstk1 < 0) return 1;
                        kstk2 = jrnewtrg(kstk1, np, kt);
                        if (kstk2 < 0) return 1;
                        kstk3 = jrnewtrg(kstk2, np, kt);
                        if (kstk3 < 0) return 1;
                        continue;
                    }
                    // 角度最大値の最小値設定
                    kk2 = Math.Abs(kgdx - (Math.PI / 3));
                    if (kk2 > kgdm + 0.0001) kgdm = kk2;      //最大角度(60度）の設定


                    j = 0;

                    /****************************************************/
                    /*            3角形の中にある点を探す              */
                    /****************************************************/

                    for (n = 0; n < np; n++)
                    {
                        if (n == kstk1 || n == kstk2 || n == kstk3) // もし探索済みのkstk1~3の値がnと同じだったら何もしない
                            continue;
                        double xn, yn, xk1, yk1, xk2, yk2, xk3, yk3;

                        xn = x[n];
                        yn = y[n];

                        xk1 = x[kstk1];
                        yk1 = y[kstk1];
                        xk2 = x[kstk2];
                        yk2 = y[kstk2];
                        xk3 = x[kstk3];
                        yk3 = y[kstk3];

                        // For the left-turning window, 1→3→2 runs clockwise, so a point strictly
                        // inside lies right of all three directed edges, each cross product below
                        // -1e-5; points on an edge or outside reach a continue. Every index except
                        // the three is tested, clipped points included.
                        if (CalTool.Cal_vec2(xk1, yk1, xk3, yk3, xk1, yk1, xn, yn) > -0.00001)
                            continue;
                        if (CalTool.Cal_vec2(xk3, yk3, xk2, yk2, xk3, yk3, xn, yn) > -0.00001)
                            continue;
                        if (CalTool.Cal_vec2(xk2, yk2, xk1, yk1, xk2, yk2, xn, yn) > -0.00001)
                            continue;

                        //三角形の中に点が見つかった場合
                        {
                            // 往復リセットし直し
                            kgdm = 0;
                            kstk1 = jrnewtrg(kstk1, np, kt);
                            if (kstk1 < 0) return 1;
                            kstk2 = jrnewtrg(kstk1, np, kt);
                            if (kstk2 < 0) return 1;
                            kstk3 = jrnewtrg(kstk2, np, kt);
                            if (kstk3 < 0) return 1;
                            // j = 1 tells the next step that this window is already rejected and
                            // the triple already advanced.
                            j = 1; // 外部の点が三角形内に見つかったという意味のフラグ
                            break;
                        }


                    }

                    if (j != 1)              // 見つけたKを三角形に入れるかのフラグ
                    {
                        j = 0;

                        for (n = 0; n < np; n++)
                        {
                            // This pass looks only at points strictly left of P1→P3, on the far
                            // side of the new diagonal from P2, and at each one measures the angle
                            // counterclockwise from the direction toward P1 to the direction
                            // toward P3.
                            if (n == kstk1 || n == kstk2 || n == kstk3)
                                continue;
                            // 平行なベクトルになった場合は飛ばす
                            if (CalTool.Cal_vec2(x[kstk1], y[kstk1], x[kstk3], y[kstk3], x[kstk1], y[kstk1], x[n], y[n]) < 0.00001)
                                continue;

                            // 上の続きで二つ目と頂点を繋げてなす角度を得る
                            jrkaku(n, kstk3, kstk1, x, y, out kgdx);

                            // Only angles up to pi count; one wider than kgdmax rejects the ear,
                            // so a point across the diagonal that sees it under too wide an angle
                            // blocks the clip.
                            if (kgdx <= Math.PI + 0.0000000001)
                            {
                                if (kgdx > kgdmax + 0.0001)
                                {
                                    kgdm = 0;
                                    kstk1 = jrnewtrg(kstk1, np, kt);
                                    if (kstk1 < 0) return 1;
                                    kstk2 = jrnewtrg(kstk1, np, kt);
                                    if (kstk2 < 0) return 1;
                                    kstk3 = jrnewtrg(kstk2, np, kt);
                                    if (kstk3 < 0) return 1;
                                    j = 1;
                                    break;
                                }
                                // No absolute value here, so only angles above 60 degrees can
                                // raise kgdm.
                                kk2 = kgdx - (Math.PI / 3);
                                if (kk2 > kgdm + 0.0001) kgdm = kk2;      //最大角度の設定
                            }
                        }

                        //　異常な角度が見つからなかったならば
                        if (j != 1)
                        {
                            // マキシマムとミニマムに加算
                            if (Math.PI / 3 + kgdm < kgdmax - 0.0001) kgdmax = Math.PI / 3 + kgdm;
                            if (Math.PI / 3 - kgdm > kgdmin + 0.0001) kgdmin = Math.PI / 3 - kgdm;

                            // 採用した三角形を保存
                            kold = kstk1;
                            kold2 = kstk2;
                            kold3 = kstk3;

                            kgdm = 0;               // 角度の最大幅
                            kstk1 = jrnewtrg(kstk1, np, kt);
                            if (kstk1 < 0) return 1;
                            kstk2 = jrnewtrg(kstk1, np, kt);   
                            if (kstk2 < 0) return 1;
                            kstk3 = jrnewtrg(kstk2, np, kt);        
                            if (kstk3 < 0) return 1;
                        }
                    }
                }
            }

            /****************************************************/
            /*   保存    */
            /****************************************************/
            kstk1 = kold;               //今決定している頂点の最小値。n1でのループから抜けているためそのゼネレータのkstk1の値を格納
            kstk2 = kold2;
            kstk3 = kold3;

            // The triangle is stored in window order: first point, tip, third point.
            s1[n2] = kstk1;
            s2[n2] = kstk2;
            s3[n2] = kstk3;

            // Clipping the tip removes it from every later walk; the other two points stay in the
            // ring.
            kt[kstk2] = -1;
            if (n2 != ns - 1)//探索が終わっていないのだったら次のkstk1～3を求める
            {
                kgdm = 0;                                               //角度の最大幅を0にする
                // The next round starts at the window after the first point of kold, and that
                // window is preset in kold..kold3 as the fallback.
                kstk1 = jrnewtrg(kstk1, np, kt);         //次の最小値を求める
                if (kstk1 < 0) return 1;
                kstk2 = jrnewtrg(kstk1, np, kt);         //次の最小値を求める
                if (kstk2 < 0) return 1;
                kstk3 = jrnewtrg(kstk2, np, kt);
                if (kstk3 < 0) return 1;

                kold = kstk1;
                kold2 = kstk2;
                kold3 = kstk3;
            }
        }
        return 0;
    }

    /// <summary>
    /// //行ったきり用の次の最小値を求める。もしなかったらエラー <br/>
    /// </summary>
    /// <param name="j">探索が終わっていない最小値</param>
    /// <param name="n">占有または探索が終わった番号 st.length</param>
    /// <param name="t">st</param>
    /// <returns>m </returns>
    private static int jrnewtrg(int j, int n, int[] t)
    {
        // 探索が中途の値を求める
        int m;
        // Walks forward from j + 1, wrapping from n to 0, and returns the first index whose flag
        // in t is non-negative, that is, the next point still in the ring; the walk ends with -1
        // when the incremented index equals j. Example: n = 5, j = 3, t = {1, -1, 1, 1, -1} checks
        // 4, then 0, and returns 0.
        m = j + 1;
        do
        {
            if (m == n)
            {
                m = 0;
            }
            if (t[m] >= 0)
            {
                return m;
            }
            m = m + 1;
        } while (m != j);
        return -1;//ここまで来たのならj～をつくっていない
    }

    /// <summary>
    /// 角度の算出 <br/>
    /// 点配列[3]により成す角度（ラジアン値）を算出する。── 右回り
    /// </summary>
    /// <param name="kstk1">点配列[1]（角度算出用の該当要素）</param>
    /// <param name="kstk2">点配列[2]（角度算出用の該当要素）</param>
    /// <param name="kstk3">点配列[3]（角度算出用の該当要素）</param>
    /// <param name="kx">点座標を格納したX座標の配列</param>
    /// <param name="ky">点座標を格納したY座標の配列</param>
    /// <param name="kgdx">成す角度の結果格納要素</param>
    /// <returns>0:正常／1:角度算出不可</returns>
    private static int jrkaku(int kstk1, int kstk2, int kstk3, double[] kx, double[] ky, out double kgdx)
    {
        // Argument order matters: the angle is measured at the first point, counterclockwise from
        // the direction toward the third point to the direction toward the second.
        double xck, yck, xak, yak, xbk, ybk;
        xck = kx[kstk3];
        yck = ky[kstk3];
        xak = kx[kstk1];
        yak = ky[kstk1];
        xbk = kx[kstk2];
        ybk = ky[kstk2];

        //始点と他の点が接近している場合は角度0を代入して関数を終わらせる
        if ((Math.Abs(xak - xbk) < 0.0001 && Math.Abs(yak - ybk) < 0.0001)
            || (Math.Abs(xak - xck) < 0.0001 && Math.Abs(yak - yck) < 0.0001))
        {
            // When the first point is within 1e-4 of either other point in both x and y the angle
            // is undefined; kgdx is set to 0 and 1 returned, though the callers in this class read
            // only kgdx.
            kgdx = 0;
            return 1; // 角度が求められない異常値を返す
        }
        kgdx = Math.Atan2(ybk - yak, xbk - xak) - Math.Atan2(yck - yak, xck - xak);
        //回転角度が負値になったらそれを360度足して角度を変更する
        if (kgdx < 0)
        {
            // The difference of two atan2 values lies in (-2pi, 2pi), and adding 2pi to negatives
            // brings it into [0, 2pi). Example: first point (0,0), second (1,0), third (0,1) gives
            // 0 - pi/2, corrected to 3pi/2; swapping the last two gives pi/2.
            kgdx = kgdx + Math.PI * 2;
        }

        return 0;
    }






    /// <summary>
    /// 線分と3角形の当たり判定(平面3点を入力)
    /// </summary>
    /// <param name="a">線分始点</param>
    /// <param name="b">線分終点</param>
    /// <param name="v0">3角形の点1</param>
    /// <param name="v1">3角形の点2</param>
    /// <param name="v2">3角形の点3</param>
    /// <param name="xp">交点座標(出力)</param>
    /// <param name="parat">交点割合(出力):0~1 ＝ai長に沿って0%~100%</param>
    /// <returns>true:hit false:nothing</returns>
    public static bool detectIsIntersectedLineSegmentAndPolygon(
        OpenTK.Vector3d a,
        OpenTK.Vector3d b,
        OpenTK.Vector3d v0,
        OpenTK.Vector3d v1,
        OpenTK.Vector3d v2,
        ref OpenTK.Vector3d xp,
        ref Double parat)
    {
        // 線分が3角形の平面と衝突しているか否かを検出
        if (detectCollisionLineSegmentAndPlane(a, b, v0, v1, v2) == true)
        {
            // 平面との交点を求める
            OpenTK.Vector3d pp = calcIntersectionLineSegmentAndPlane(a, b, v0, v1, v2, ref parat);
            // 求められた交点が3角形の内部であるか否かを検出
            if (detectPointIsEnclosedByPolygon(pp, v0, v1, v2) == true)
            {
                // xp changes only on a hit, but parat has already been written by the plane
                // intersection even when the point then falls outside the triangle.
                xp = pp;
                return true;

            }
            else
            {
                return false; // 3角形の内部でないならば衝突なし
            }
        }
        else
        {
            return false; // 平面と交わらないならば衝突なし
        }
    }

    /// <summary>
    /// 点が3角形の内部にあるか否か(平面3角形版)
    /// </summary>
    /// <param name="p">3角形内部にあるか判定したい任意の点</param>
    /// <param name="v0">3角形の点1</param>
    /// <param name="v1">3角形の点2</param>
    /// <param name="v2">3角形の点3</param>
    public static bool detectPointIsEnclosedByPolygon(OpenTK.Vector3d p,
                                                            OpenTK.Vector3d v0,
                                                            OpenTK.Vector3d v1,
                                                            OpenTK.Vector3d v2)
    {
        OpenTK.Vector3d n;               //3角形の法線(NはNORMALの略)
        OpenTK.Vector3d n0, n1, n2;      //3角形内に存在すると仮定した法線

        // n is the unit normal of v0→v1→v2; n0, n1 and n2 are the normals of the triangles each
        // edge forms with p, and each points the same way as n only when p is on the inner side of
        // that edge.
        n = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(v1 - v0, v2 - v1));     // 3角形の法線
        n0 = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(v1 - v0, p - v1));     // 任意の点が影響する際の法線
        n1 = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(v2 - v1, p - v2));     // 同上
        n2 = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(v0 - v2, p - v0));     // 同上

        // 1 - dot ≤ 1e-4 allows about 0.8 degrees between unit normals, so p must be on the inner
        // side of every edge and close to the plane of the triangle; a point lifted off the plane
        // tilts these normals.
        if (1 - OpenTK.Vector3d.Dot(n, n0) > 0.0001)                               // 3角形の法線と任意の点が影響する法線が矛盾しているならば
            return false;                                                           //判定無し
        if (1 - OpenTK.Vector3d.Dot(n, n1) > 0.0001)                               // 上に同じ
            return false;
        if (1 - OpenTK.Vector3d.Dot(n, n2) > 0.0001)
            return false;                                         // 上に同じ

        return true;                                                 // 法線が一致しているので点は3角形の内部に存在する.               
    }

    /// <summary>
    /// 線分上の点と3角形が指す平面の交点を求める
    /// </summary>
    /// <param name="a">線分の始点</param>
    /// <param name="b">線分の終点</param>
    /// <param name="v0">3角形の点1</param>
    /// <param name="v1">3角形の点2</param>
    /// <param name="v2">3角形の点3</param>
    /// <param name="parat">線分ABの長さに対する交点位置:0~1 ＝ 0~100%</param>
    /// <returns>平面との交点</returns>
    public static OpenTK.Vector3d calcIntersectionLineSegmentAndPlane(OpenTK.Vector3d a, OpenTK.Vector3d b,
                                                                  OpenTK.Vector3d v0, OpenTK.Vector3d v1, OpenTK.Vector3d v2,
                                                                  ref double parat)
    {
        double daV0Plane = calcDistancePointAndPlane(a, v0, v1, v2);                // Aと平面の距離
        double dbV0Plane = calcDistancePointAndPlane(b, v0, v1, v2);                // Bと平面の距離

        // da and db are unsigned, so t = da / (da + db) gives the crossing only when a and b lie
        // on opposite sides or on the plane, which detectCollisionLineSegmentAndPlane checks
        // first: da = 1 and db = 3 give t = 0.25 and the point a + 0.25(b - a). With both ends on
        // the plane the quotient is 0/0.
        double t = daV0Plane / (daV0Plane + dbV0Plane);                                 // 距離の比率 0~1 0%~100%  線分ABの０から１にかけてのパラメータで
                                                                                        // 交点が訪れる位置を示すという意味でもある
        parat = t;
        return (b - a) * t + a;
    }

    /// <summary>
    /// 点と平面(3角形指定)の距離を求める
    /// </summary>
    /// <param name="p">任意の点:検出したい</param>
    /// <param name="v0">3角形の点1</param>
    /// <param name="v1">3角形の点2</param>
    /// <param name="v2">3角形の点3</param>
    /// <returns>点と平面の距離</returns>
    public static double calcDistancePointAndPlane(OpenTK.Vector3d p, 
                                                        OpenTK.Vector3d v0,
                                                        OpenTK.Vector3d v1,
                                                        OpenTK.Vector3d v2)
    {
        // 平面の法線:Nと中心点Sを求める
        OpenTK.Vector3d n = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(v1 - v0, v2 - v1));         // 平面の法線
        OpenTK.Vector3d s = (v0 + v1 + v2) / 3;                                                         // 3角形の中心

        // Any point of the plane would serve as the reference; the centroid s is used. The
        // absolute value drops the side, so the result is never negative.
        double d = Math.Abs(OpenTK.Vector3d.Dot(n, p - s));                 // 法線x(任意点-平面中心の内積)を(d((A,B,C)/√(A^2+B^2+C^2),p) = (A,B,C)/√(A^2+B^2+C^2)・(xp-x0）絶対値)
        return d;
    }

    /// <summary>
    /// 線分と平面(3角形入力)が衝突しているか否かを検出
    /// </summary>
    /// <param name="a">線分始点</param>
    /// <param name="b">線分終点</param>
    /// <param name="v0">3角形の点1</param>
    /// <param name="v1">3角形の点2</param>
    /// <param name="v2">3角形の点3</param>
    /// <returns>Bool型</returns>
    public static bool detectCollisionLineSegmentAndPlane(OpenTK.Vector3d a, OpenTK.Vector3d b,
                                                          OpenTK.Vector3d v0, OpenTK.Vector3d v1, OpenTK.Vector3d v2)
    {
        OpenTK.Vector3d n = OpenTK.Vector3d.Normalize(OpenTK.Vector3d.Cross(v1 - v0, v2 - v1));         // 平面の法線
        OpenTK.Vector3d s = (v0 + v1 + v2) / 3;                                                         // 3角形の中心

        // The signed distances of a and b have opposite signs, or one is zero, exactly when their
        // product is not positive; the 1e-5 margin applies to the product, so two ends just off
        // the plane on the same side, such as 0.001 and 0.001 giving 1e-6, also count as touching.
        if (OpenTK.Vector3d.Dot(a - s, n) * OpenTK.Vector3d.Dot(b - s, n) <= 0.00001)
                                                                     // 結論から言うと、０に近い値（10^-5）をしていされた場合でも共有店をみつけられるように設定
            return true;
        return false;
    }

    /// <summary>
    /// Tests the ray from la through lb against triangle v0, v1, v2 by solving la + t·d = v0 + u·e1
    /// + v·e2 with Cramer's rule, d being the unit direction; on a hit crossPnt is the point and
    /// dist is t. lb sets only the direction, so hits beyond lb still count.
    /// </summary>
    public static bool rayIntersectsTriangle(
        Vector3d la,
        Vector3d lb,
        Vector3d v0,
        Vector3d v1,
        Vector3d v2,
        ref Vector3d crossPnt,
        ref double dist)
    {
        crossPnt = OpenTK.Vector3d.Zero;
        dist = 0.0;
        Vector3d direction = (lb - la);
        direction.Normalize();
        Vector3d direction2 = OpenTK.Vector3d.Multiply(direction, -1);

        Vector3d e1 = OpenTK.Vector3d.Subtract(v1, v0);
        Vector3d e2 = OpenTK.Vector3d.Subtract(v2, v0);
        // Matrix3d takes the vectors as rows, and a determinant does not change under
        // transposition, so replacing one row by m below is Cramer's rule for the matching
        // unknown.
        double detE = new OpenTK.Matrix3d(e1, e2, direction2).Determinant;
        // detE equals -(e1 × e2) · d, so only rays heading against the winding normal e1 × e2 pass
        // and near-parallel rays fail; since |e1 × e2| is twice the area, a right triangle with
        // legs 0.01 gives at most 1e-4 and is rejected even head-on.
        if (detE <= 0.0001)
        {
            return false;
        }

        Vector3d m = OpenTK.Vector3d.Subtract(la, v0);
        // sum is the barycentric weight u of v1 and must lie in 0..1.
        double sum = new OpenTK.Matrix3d(m, e2, direction2).Determinant / detE;
        if (sum >= 0.0 && sum <= 1.0)
        {
            double detB = new OpenTK.Matrix3d(e1, m, direction2).Determinant;
            double detB2 = detB / detE;
            // detB2 is the weight v of v2; u + v ≤ 1 keeps the point inside or on the triangle.
            if (detB2 >= 0.0 && sum + detB2 <= 1.0)
            {
                double detG = new OpenTK.Matrix3d(e1, e2, m).Determinant;
                double detG2 = detG / detE;
                // detG2 is t, the distance along the unit direction; a negative t lies behind la.
                if (detG2 < 0.0)
                {
                    return false;
                }
                Vector3d temp = OpenTK.Vector3d.Multiply(direction, detG2);

                crossPnt = OpenTK.Vector3d.Add(la, temp);
                dist = detG2;

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Single-precision copy of the routine above, with the same tests and thresholds.
    /// </summary>
    public static bool rayIntersectsTriangle(
        Vector3 la,
        Vector3 lb,
        Vector3 v0,
        Vector3 v1,
        Vector3 v2,
        ref Vector3 crossPnt,
        ref float dist)
    {
        crossPnt = OpenTK.Vector3.Zero;
        dist = 0f;
        Vector3 direction = (lb - la);
        direction.Normalize();
        Vector3 direction2 = OpenTK.Vector3.Multiply(direction, -1);

        Vector3 e1 = OpenTK.Vector3.Subtract(v1, v0);
        Vector3 e2 = OpenTK.Vector3.Subtract(v2, v0);
        float detE = new OpenTK.Matrix3(e1, e2, direction2).Determinant;
        if (detE <= 0.0001f)
        {
            return false;
        }

        Vector3 m = OpenTK.Vector3.Subtract(la, v0);
        float sum = new OpenTK.Matrix3(m, e2, direction2).Determinant / detE;
        if (sum >= 0.0 && sum <= 1.0)
        {
            float detB = new OpenTK.Matrix3(e1, m, direction2).Determinant;
            float detB2 = detB / detE;
            if (detB2 >= 0.0 && sum + detB2 <= 1.0)
            {
                float detG = new OpenTK.Matrix3(e1, e2, m).Determinant;
                float detG2 = detG / detE;
                if (detG2 < 0.0)
                {
                    return false;
                }
                Vector3 temp = OpenTK.Vector3.Multiply(direction, detG2);

                crossPnt = OpenTK.Vector3.Add(la, temp);
                dist = detG2;

                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// ３次元から平面上にない点で三角形をつくり、平面を解く
    /// </summary>
    public static bool Cal_Plane(Vector3d v1, Vector3d v2, Vector3d v3,ref Vector3d pNrm, ref double d)
    {
        if (Cal_PlaneNormal(v1, v2, v3, ref pNrm) == false)
        {
            return false;
        }
        // With a unit normal, d = n · v1 makes n · x = d the plane through all three points, the
        // same form Cal_Cut takes as pln and pld; on false, d is left unchanged.
        d = Vector3d.Dot(v1, pNrm);

        return true;
    }

    /// <summary>
    /// 平面の向きを求める
    /// </summary>
    public static bool Cal_PlaneNormal(Vector3d v1, Vector3d v2, Vector3d v3, ref Vector3d n)
    {
        Vector3d v21;
        Vector3d v31;
        v21 = v2 - v1;
        v31 = v3 - v1;
        // The normal follows the winding v1→v2→v3 by the right-hand rule.
        n = Vector3d.Cross(v21, v31);
        // The 1e-5 limit applies to the raw cross product, which is twice the triangle area, so it
        // depends on scale: collinear or very small triangles return false with n set to zero.
        if (n.Length < 0.00001)
        {
            n = OpenTK.Vector3d.Zero;
            return false;
        }
        n.Normalize();

        return true;
    }

    #region 色を作る関数
    // vv : data value
    // vmax : 最大値から割合を求める
    // vmin : 最小値から割合を求める
    // rr : 出力する赤色の割合 /absolute value
    // gg : 出力する緑色の割合　/absolute value
    // bb : 出力する青色の割合　/absolute value
    public static void SetGradationColor(double vv, double vmax, double vmin, ref float rr, ref float gg, ref float bb)
    {

        // v places vv between vmin at 0 and vmax at 1 and is not clamped.
        double v = (vv - vmin) / (vmax - vmin);

        double r, g, b;
        //color
        if (v > (3.0 / 4))
        {
            // The ramp runs blue, cyan, green, yellow, red over the four quarters of v, each
            // quarter raising or lowering one channel. Example: v = 0.875 gives r = 256, g = 128,
            // b = 0, that is (1, 0.5, 0).
            r = 256.0;                                   //赤
            g = 256.0 - ((v - (3.0 / 4)) / (1.0 / 4)) * 256.0;//緑
            b = 0;                                          //青
        }
        else if (v > (2.0 / 4))
        {
            // At exactly v = 0.75 this branch gives r = 256 and g = 256, which is yellow.
            r = ((v - (2.0 / 4)) / (1.0 / 4)) * 256.0;   //赤
            g = 256.0;                                   //緑
            b = 0;                                          //青
        }
        else if (v > (1.0 / 4))
        {
            r = 0;                                          //赤
            g = 256;                                        //緑
            b = 256.0 - ((v - (1.0 / 4)) / (1.0 / 4)) * 256.0;   //青
        }
        else
        {
            r = 0;                                          //赤
            g = ((v - (0.0 / 4)) / (1.0 / 4)) * 256.0;      //緑
            b = 256.0;                                   //青
        }
        //Color RGB 256
        rr = (float)(r / 256.0);     //red 0 to 1
        gg = (float)(g / 256.0);     //green 0 to 1
        bb = (float)(b / 256.0);     //bue 0 to 1
    }
    #endregion
}
