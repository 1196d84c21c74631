/*
 * Defines the small point structs and data-holder classes that the terrain code works with,
 * P/Invoke declarations for sx32w.dll, and a routine that warns about an upcoming expiry date. The
 * holder classes have Initial to reset their fields, and several have Clone built on
 * MemberwiseClone, which copies array references rather than array contents. YMSChk.Expiry_Msg
 * first decides whether the check applies, then counts the days left until LMDate and shows a
 * dialog when fewer than LRDays remain. The user's "don't show again" choice is kept as "0" or "1"
 * in a text file under GlobalObjects.gSysPath, read by Expiry_Get, written by Expiry_Set and
 * removed by Expiry_Kill.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using WATU_TIN;

/// <summary>
/// CPointD is a struct, so assigning it copies x and y, and arrays of it, such as CGRF.xy, hold the
/// values themselves rather than references.
/// </summary>
public struct CPointD
{
    public double x, y;

    public CPointD(double xx, double yy)
    {
        x = xx; y = yy;
    }
}

public struct CPoint3D
{
    public double x, y, z;

    public CPoint3D(double xx, double yy, double zz)
    {
        x = xx; y = yy; z = zz;
    }
}

/// <summary>
/// 数え上げ変数
/// </summary>
public class CCNT
{
    /// <summary>
    /// 案件数
    /// </summary>
    public int ans;
    /// <summary>
    /// 帯数
    /// </summary>
    public int obi;
    /// <summary>
    /// 種別数
    /// </summary>
    public int syu;
    /// <summary>
    /// 線数
    /// </summary>
    public int sen;
    /// <summary>
    /// 結節点数
    /// </summary>
    public int yit;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initial()
    {
        ans = 0;
        obi = 0;
        syu = 0;
        sen = 0;
        yit = 0;
    }
}


public class CGRF
{
    /// <summary>
    /// ctb対象　（　不連続線を考慮した場合のデータ点数（点の数ではなく連続線の数です）　
    /// </summary>
    public int Nd;

    /// <summary>
    /// データ　（　CreateCalTerrain関数でリアルタイムに計算して渡される読み込み専用データです　
    /// </summary>
    public CPointD[] xy;

    // Constructor
    public CGRF()
    {
        // The array always has MAX_GRFXY elements, whatever Nd is; Initial and SetCopy walk the
        // whole capacity, not just the first Nd entries.
        xy = new CPointD[GlobalObjects.MAX_GRFXY];
    } // CGRF
    
    /// <summary>
    /// オブジェクトをコピーします
    /// </summary>
    /// <returns></returns>
    public CGRF Clone()
    {
        // MemberwiseClone copies only the xy reference, so the clone and the original share one
        // point array and a change through either shows in both; SetCopy instead gives this
        // instance its own point values.
        return (CGRF)this.MemberwiseClone();
    }

    public void Initial()
    {
        Nd = 0;
        for (int i = 0; i < GlobalObjects.MAX_GRFXY; i++)
        {
            xy[i] = new CPointD(0, 0);
        }
    }

    /// <summary>
    /// Copies every MAX_GRFXY element, not just the first Nd, so gr.xy must have at least MAX_GRFXY
    /// elements, as the constructor provides; because CPointD is a struct, each element is copied
    /// by value.
    /// </summary>
    public void SetCopy(CGRF gr)
    {
        Nd = gr.Nd;
        for (int i = 0; i < GlobalObjects.MAX_GRFXY; i++)
        {
            xy[i] = gr.xy[i];
        }
    }
}

public class CTNK
{
    /// <summary>
    /// データ指定区分 0:標準 1:共通地盤高データ
    /// </summary>
    public int d_sw;

    /// <summary>
    /// 線両側だけ追加する時:1  線のどちら側に追加するか:2（コレは三角形分割する際に、外周の三角形だけ選択している事を意味します）  線右側だけ追加する時:3  線左側だけ追加する時:4　テキトーに追加するとき:5
    /// </summary>
    public int tcal;

    /// <summary>
    /// 追加点高さ区分  追加点高さ使用区分 0:追加点高さを使用しない  1:追加点高さを使用する（ 2次元入力データファイルに設定されます ）
    /// </summary>
    public int h_sw;

    /// <summary>
    /// 左端点までの平行距離
    /// </summary>
    public double cc1;

    /// <summary>
    /// 右端点までの平行距離
    /// </summary>
    public double cc2;

    /// <summary>
    /// 入力倍率
    /// </summary>
    public double pc;

    /// <summary>
    /// 法面間延長線間隔
    /// </summary>
    public double nn;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CTNK()
    {
    }
    /// <summary>
    /// オブジェクトをコピーします
    /// </summary>
    /// <returns></returns>
    public CTNK Clone()
    {
        // Every field of CTNK is a value type, so this shallow copy already shares nothing with
        // the original.
        return (CTNK)this.MemberwiseClone();
    }


    public void Initial()
    {
        d_sw = 0;
        tcal = 0;
        h_sw = 0;
        cc1 = 0;
        cc2 = 0;
        pc = 0;
        nn = 0;
    }
}

/// <summary>
/// 帯縁線　節線　交点
/// </summary>
public class CKJY
{
    /// <summary>
    /// 案件コード
    /// </summary>
    public int Nd;
    /// <summary>
    /// 帯縁線コード
    /// </summary>
    public int[] k_ns;
    /// <summary>
    /// 節線コード
    /// </summary>
    public int[] s_ns;

    public CKJY()
    {
        // Both code arrays are fixed at MAX_KJY elements when the object is built; Initial clears
        // them but never resizes them.
        k_ns = new int[GlobalObjects.MAX_KJY];
        s_ns = new int[GlobalObjects.MAX_KJY];
    }

    public void Initial()
    {
        // Unlike the other Initial methods, this one sets the count field Nd to 1 rather than 0.
        Nd = 1;
        for (int i = 0; i < GlobalObjects.MAX_KJY; i++)
        {
            k_ns[i] = 0;
        }
        for (int i = 0; i < GlobalObjects.MAX_KJY; i++)
        {
            s_ns[i] = 0;
        }
    }
}

/// <summary>
/// 帯内補助補間線
/// </summary>
public class CJSK
{
    /// <summary>
    /// 始点座標
    /// </summary>
    public CPointD sp;
    /// <summary>
    /// 終点座標
    /// </summary>
    public CPointD ep;
    /// <summary>
    /// 距離
    /// </summary>
    public double kj;
    /// <summary>
    /// 高さ設定方法
    /// </summary>
    public int d_sw;

    public CJSK()
    {
    }

    public void Initial()
    {
        // The constructor leaves sp and ep at their struct defaults, which are already (0,0), so
        // Initial mainly resets kj and d_sw on an object that is being reused.
        sp = new CPointD(0, 0);
        ep = new CPointD(0, 0);
        kj = 0;
        d_sw = 0;
    }

}

/// <summary>
/// 断面構成
/// </summary>
public class CSKH
{
    /// <summary>
    /// 断面について変化があったかどうか
    /// </summary>
    public int ks;
    public double d;
    public double dw;
    public double alf;
    public double wr;
    public double n;
    public double As;
    public double b;

    public CSKH()
    {
    }
    /// <summary>
    /// オブジェクトをコピーします
    /// </summary>
    /// <returns></returns>
    public CSKH Clone()
    {
        // All fields are value types, so the clone does not share anything with the original.
        return (CSKH)this.MemberwiseClone();
    }

    public void Initial()
    {
        ks = 0;
        d = 0;
        dw = 0;
        // Initial resets alf and b to 1 but every other field to 0, so a freshly initialized
        // section does not have all fields at zero.
        alf = 1;
        wr = 0;
        n = 0;
        As = 0;
        b = 1;
    }
}

/// <summary>
/// ネイティブ.
/// </summary>
public sealed class SuperproNativeApi
{
    /// <summary>
    /// Each declaration below forwards to the function of the same name exported by sx32w.dll, with
    /// ANSI marshaling; apart from RNBOsproCleanup, all return a ushort status, and most take a
    /// caller-allocated packet byte array as their first argument.
    /// </summary>
    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproFormatPacket(
        byte[] packet,
        uint packetSize);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproInitialize(
        byte[] packet);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproFindFirstUnit(
       byte[] packet,
       ushort developerID);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproFindNextUnit(
        byte[] packet);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproRead(
        byte[] packet,
        ushort address,
        ref ushort data);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproExtendedRead(
        byte[] packet,
        ushort address,
        ref ushort data,
        ref byte accessCode);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproWrite(
        byte[] packet,
        ushort writePassword,
        ushort address,
        ushort data,
        byte accessCode);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproOverwrite(
        byte[] packet,
        ushort writePassword,
        ushort overwritePassword1,
        ushort overwritePassword2,
        ushort address,
        ushort data,
        byte accessCode);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproDecrement(
       byte[] packet,
       ushort writePassword,
       ushort address);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproActivate(
        byte[] packet,
        ushort writePassword,
        ushort activatePassword1,
        ushort activatePassword2,
           ushort address);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproQuery(
        byte[] packet,
        ushort address,
        byte[] queryData,
        byte[] response,
        ref uint response32,
        ushort length);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetFullStatus(
        byte[] packet);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetVersion(
        byte[] packet,
        ref byte majVerion,
        ref byte minVersion,
        ref byte revision,
        ref byte osDrvrType);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetKeyType(
        byte[] packet,
        ref int keyFamily,
        ref int formFactor,
        ref int memUsed);

    /// <summary>
    /// Takes no packet and returns nothing, so no status is available from this call.
    /// </summary>
    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern void RNBOsproCleanup();

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetHardLimit(
        byte[] packet,
        out ushort hardLimit);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetSubLicense(
        byte[] packet,
        ushort address);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproReleaseLicense(
        byte[] packet,
        ushort address,
        ref ushort numSubLic);

    /// <summary>
    /// The server name is passed as a null-terminated ANSI string because of LPStr.
    /// </summary>
    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproSetContactServer(
        byte[] packet,
        [MarshalAs(UnmanagedType.LPStr)] string serverName);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetContactServer(
        byte[] packet,
        byte[] serverNameBuffer,
        uint serverNameBufferSize);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproEnumServer(
        int enumFlag,
        ushort developerID,
        byte[] nsproServerInfo,
        ref ushort numServerInfo);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetKeyInfo(
        byte[] packet,
        ushort developerID,
        ushort keyIndex,
        byte[] nsproMonitorInfo);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproGetKeyInfoEx(
        byte[] packet,
        uint developerID,
        uint keyIndex,
        uint subLicAddress,
        byte[] nsproMonitorInfoEx,
        uint size);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproSetProtocol(
        byte[] packet,
        int protocol);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproSetHeartBeat(
        byte[] packet,
        int heartBeatValue);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproSetSharedLicense(
        byte[] packet,
        ushort shareMainLic,
        ushort shareSubLic);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproCheckTerminalService(
        byte[] packet,
        int termserv);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproSetDeveloperCode(
        byte[] packet,
        byte[] devCode,
        uint size);

    [DllImport("sx32w.dll", CharSet = CharSet.Ansi)]
    public static extern ushort RNBOsproSetConfigFile(
        byte[] packet,
        [MarshalAs(UnmanagedType.LPStr)] string cfgFileName);

    /// <summary>
    /// The private constructor stops instances from being created, so the class serves only as a
    /// holder for the static extern methods.
    /// </summary>
    private SuperproNativeApi()
    {
    }
}

/// <summary>
/// 有効期限通知
/// </summary>
public static class YMSChk
{
    /// <summary>
    /// 有効期限メッセージ通知済
    /// </summary>
    public const string ExpiryF = "exdmsg.txt";

    /// <summary>
    /// ロック解除日（年間）
    /// </summary>
    public static string LMDate;
    /// <summary>
    /// Expiry_Msg returns at once when TDDate is an empty string; no other code here reads it.
    /// </summary>
    public static string TDDate;

    /// <summary>
    /// メッセージ通知日
    /// </summary>
    public const int LRDays = 30;
    /// <summary>
    /// 0：標準　／　1：計算用（フラグ）
    /// </summary>
    public static int g_ModeFlag;

    /// <summary>
    /// 有効期限チェック対象か判定する
    /// </summary>
    /// <returns></returns>
    static private bool ymsChkFlag()
    {
        // Returns true in only two cases; any other ProtectType leaves it false, and Expiry_Msg
        // then does nothing.
        bool b = false;

        switch (ProtectValues.ProtectType)
        {
            case ProtectValues.ProtectTypes.HASP:
                DateTime wDate;
                // Requires LMDate to parse as a date and the tenth character of SerialNum to be
                // "R"; Substring(9, 1) needs SerialNum to be at least 10 characters long.
                if (DateTime.TryParse(LMDate, out wDate) && ProtectValues.SerialNum.Substring(9, 1) == "R")
                {
                    b = true;
                }
                break;

            case ProtectValues.ProtectTypes.AecLicense:
                // For this protect type, LMDate is not checked here; only g_ModeFlag equal to 1
                // enables the check.
                if (g_ModeFlag == 1)
                {
                    b = true;
                }
                break;
        }

        return b;
    }

    /// <summary>
    /// メッセージ状態を設定する.
    /// </summary>
    /// <param name="wSw"></param>
    /// <returns></returns>
    static private bool Expiry_Set(string wSw)
    {
        string wPath = GlobalObjects.gSysPath;

        if (wPath.EndsWith("\\") == false) { wPath += "\\"; }

        try
        {
            // StreamWriter replaces any existing file, so the file always holds just the one line
            // written.
            using (StreamWriter sw = new StreamWriter(wPath + ExpiryF))
            {
                sw.WriteLine(wSw);
                sw.Close();
            }
        }
        catch (Exception e)
        {
            // On any write failure, the user sees a warning and the method returns false, which
            // makes Expiry_Msg delete the file.
            System.Windows.Forms.MessageBox.Show("例外が発生しました。\n" + e.Message,
                "エラー(Expiry_Set)",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            return false;
        }

        return true;
    }

    /// <summary>
    /// メッセージ状態を取得する.
    /// </summary>
    /// <returns></returns>
    static private string Expiry_Get()
    {
        // Maps the file to a state: "0" or "1" as read, "E" for any other first line (an empty
        // file gives a null line, which also becomes "E") or for a read error, and "0" when the
        // file cannot be opened, for example when it does not exist.
        string retSw;

        string wPath = GlobalObjects.gSysPath;

        if (!wPath.EndsWith("\\")) { wPath += "\\"; }

        try
        {
            using (StreamReader sr = new StreamReader(wPath + ExpiryF))
            {
                try
                {
                    string tmp = sr.ReadLine();
                    sr.Close();
                    if ((tmp == "0") || (tmp == "1"))
                    {
                        retSw = tmp;
                    }
                    else
                    {
                        retSw = "E";
                    }
                }
                catch
                {
                    return "E";
                }
            }
        }
        catch
        {
            return "0";
        }

        return retSw;
    }

    /// <summary>
    /// メッセージファイルを削除する.
    /// </summary>        
    static private void Expiry_Kill()
    {
        string wPath = GlobalObjects.gSysPath;

        if (!wPath.EndsWith("\\")) { wPath += "\\"; }

        wPath += ExpiryF;

        // Does nothing when the file is already absent.
        if (File.Exists(wPath)) { File.Delete(wPath); }
    }


    /// <summary>
    /// 有効期限チェック・メッセージ表示
    /// </summary>         
    public static void Expiry_Msg()
    {
        if (!(ymsChkFlag())) { return; }

        if (TDDate == "") { return; }

        // Expects LMDate in year/month/day order separated by '/'; int.Parse throws if a part is
        // not a number.
        string[] wLday = LMDate.Split('/');
        DateTime wLDate = new DateTime(int.Parse(wLday[0]), int.Parse(wLday[1]), int.Parse(wLday[2]));

        DateTime WLToday = DateTime.Now;

        TimeSpan tsSub = wLDate - WLToday;

        // TimeSpan.Days truncates toward zero, and 1 is added. If 9 days 18 hours remain, Days is
        // 9 and the result is 10; if the date passed 12 hours ago, Days is 0 and the result is 1;
        // if it passed 1.5 days ago, Days is -1 and the result is 0; if it passed 2.5 days ago,
        // the result is -1 and the method returns.
        int wremainDays = tsSub.Days + 1;

        if (wremainDays < 0) { return; }

        // With 30 or more days left, the else branch deletes the file, so a "don't show again"
        // choice from an earlier period does not carry over to the next one.
        if (wremainDays < LRDays)
        {

            string wRS1 = Expiry_Get();

            // "1" means the user has already asked not to see the notice again.
            if (wRS1 == "1") return;

            // A damaged file is removed before the dialog is shown.
            if (wRS1 == "E") { Expiry_Kill(); }

            WATU_TIN.FrmExpiry fe = new WATU_TIN.FrmExpiry();
            fe.oDays = wremainDays;
            fe.oDate = LMDate;
            fe.oEMsw = "0";

            // If the dialog is not closed with OK, wRS1 keeps its earlier value. An "E" is then
            // written back, read as "E" on the next run, and the file is deleted again.
            if (fe.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (fe.ChkView.CheckState == CheckState.Checked)
                {
                    wRS1 = "1";
                }
                else
                {
                    wRS1 = "0";
                }
            }

            fe.Dispose();

            // If the state cannot be saved, the file is removed, and a missing file later reads as
            // "0", so the notice will be shown again.
            if (!(Expiry_Set(wRS1))) { Expiry_Kill(); }
        }
        else
        {
            Expiry_Kill();
        }
    }
} // YMSChk
