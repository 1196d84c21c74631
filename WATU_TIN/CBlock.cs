using System;
using WATU_TIN;

/// <summary>
/// ブロック構造体
/// </summary>
public class CBlock
{
    /// <summary>
    /// ブロック数
    /// </summary>
    private int my_Count;
    /// <summary>
    /// ブロックの最大数
    /// </summary>
    private int my_MaxCount;

    /// <summary>
    /// ブロック用インスタンス
    /// </summary>
    private CBlockZokusei[] Block;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CBlock()
    {
        // The array starts as nulls, so Initial must run before any Get, Set or Add call touches a
        // slot.
        my_MaxCount = GlobalObjects.MAX_BLOCK;
        //新規インスタンス生成
        Block = new CBlockZokusei[my_MaxCount];
    }

    /// <summary>
    /// ブロックの初期化
    /// </summary>
    public void Initial()
    {
        my_Count = 0;
        for (int i = 0; i < my_MaxCount; i++)
        {
            Block[i] = new CBlockZokusei();
        }
    }

    /// <summary>
    /// ブロック数取得
    /// </summary>
    /// <returns></returns>
    public int GetCount()
    {
        // Only indices below this count hold live blocks; slots from here up to the maximum keep
        // whatever was last copied into them.
        return my_Count;
    }

    /// <summary>
    /// ブロック数設定
    /// </summary>
    public void SetCount(int cnt)
    {
        my_Count = cnt;
    }

    /// <summary>
    /// ブロック最大数を取得する
    /// </summary>
    /// <returns></returns>
    public int GetMaxCount()
    {
        return my_MaxCount;
    }

    /// <summary>
    /// ブロック最大数を設定する
    /// </summary>
    /// <param name="cnt"></param>
    public void SetMaxCount(int cnt)
    {
        my_MaxCount = cnt;
        if (cnt > Block.Length)
        {
            // 配列を広げ、増えた分にもインスタンスを置く
            int old = Block.Length;
            Array.Resize(ref Block, cnt);
            for (int i = old; i < cnt; i++) Block[i] = new CBlockZokusei();
        }
    }

    /// <summary>
    /// ブロックを取得する
    /// </summary>
    /// <param name="bn"></param>
    /// <returns></returns>
    public CBlockZokusei GetZokusei(int bn)
    {
        return Block[bn];
    }

    /// <summary>
    /// ブロックをコピーして渡す
    /// </summary>
    /// <param name="bn"></param>
    /// <returns></returns>
    public CBlockZokusei GetCopy(int bn)
    {
        return Block[bn].Clone();
    }

    /// <summary>
    /// ブロックをセットする
    /// </summary>
    /// <param name="bn"></param>
    /// <param name="bz"></param>
    public void SetCopy(int bn, CBlockZokusei bz)
    {
        // Copies field by field into the existing slot object, so the caller's block and this slot
        // stay separate instances.
        Block[bn].SetPoint(bz.GetPoint());
        Block[bn].SetName(bz.GetName());
        Block[bn].SetYJ(bz.GetYJ());
        Block[bn].Setd_sw(bz.Getd_sw());
        //二次元ブロック用
        Block[bn].Nd = bz.Nd;
        // Nd is copied before the XY buffer is rebuilt, and the copy loop below reads this slot's
        // Nd as its bound.
        Block[bn].DelMemXY();
        Block[bn].NewMemXY();
        for (int i = 0; i < Block[bn].Nd; i++)
        {
            Block[bn].XY[i] = bz.XY[i];
        }
    }

    /// <summary>
    /// 近くのブロックを探してブロックナンバを返す（範囲外の場合はマイナス、最短距離をmin_lsに返す）
    /// </summary>
    /// <param name="mx"></param>
    /// <param name="my"></param>
    /// <param name="min_ls"></param>
    /// <returns></returns>
    public int SelBlock(double mx, double my, out double min_ls)
    {
        // Start value larger than any expected distance, so the first live block always becomes
        // the candidate.
        min_ls = 999999999.999;
        int bn = -1;
        // Returns -1 with min_ls left at the start value when there are no blocks; on equal
        // distances the lower index wins.
        for (int i = 0; i < my_Count; i++)
        {
            CPointD p1 = this.GetZokusei(i).GetPoint();
            double ls = Math.Sqrt(Math.Pow((p1.x - mx), 2) + Math.Pow((p1.y - my), 2));
            if (ls < min_ls)
            {
                bn = i;
                min_ls = ls;
            }
        }

        return bn;
    }

    /// <summary>
    /// ブロックを追加する
    /// </summary>
    /// <param name="nz"></param>
    public int AddBlock(CBlockZokusei nz)
    {
        // When full, the user is warned and -1 is returned instead of an index, and nothing is
        // stored.
        if (my_Count >= my_MaxCount)
        {
            System.Windows.Forms.MessageBox.Show(string.Format("ブロック数が上限（{0}）に達しています。", GetMaxCount()),
                System.Windows.Forms.Application.ProductName,
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            return -1;
        }
        SetCopy(my_Count, nz);
        my_Count++;
        // Index of the slot just filled.
        return my_Count-1;
    }

    /// <summary>
    /// ブロックを削除する
    /// </summary>
    /// <param name="bn"></param>
    public void DelBlock(int bn)
    {
        if (bn >= my_Count)
        {
            return;
        }
        // Shifts every later block down one place to keep the list contiguous; the old last slot
        // keeps its data but falls outside the count.
        for (int i = bn; i < my_Count - 1; i++)
        {
            SetCopy(i, GetCopy(i + 1));
        }
        my_Count--;
    }
}
