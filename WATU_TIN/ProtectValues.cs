/*
 * Holds the licence state shared by the protection code and reads AECPRO.KEY from the system
 * folder. The file's first line is a 12-character encoded serial, which is passed character by
 * character through the Cheng_Code table into SerialNum. The second line is the ProtectType
 * number. GetProtectType and GetSerialNum decode the serial identically, and GetProtectType also
 * sets the type.
 */
using System.IO;
using System.Windows.Forms;
using System;
using WATU_TIN;
#pragma warning disable CS0168

public static class ProtectValues
{
    /// <summary>
    /// Rebuilt from Cheng_Code on every read and indexed by each serial character's mapped
    /// position.
    /// </summary>
    public static char[] key_tbl;
    /// <summary>
    /// Stays 0 until ProtectCPP.get_key completes a check, and gates the mode 2 and 99 logout
    /// paths.
    /// </summary>
    public static int venvtype = 0;

    /// <summary>
    /// Also serves as an accepted five-character serial prefix in mode 0.
    /// </summary>
    public const string gPassName = "WATU1";
    /// <summary>
    /// A 36-character substitution table: positions 0–9 are used for digits and 10–35 for capital
    /// letters.
    /// </summary>
    public const string Cheng_Code = "5KMH4Z9YLVGI71D0XOESBCTQ6P3U2WFN8JAR";

    public static string SerialNum;
    public static int ProtectType;

    /// <summary>
    /// ProtectType の値（0:SuperPro／1:HASP／2:オンラインライセンス／99:ネットワーク）
    /// </summary>
    public static class ProtectTypes
    {
        public const int HASP = 1;
        public const int AecLicense = 2;
    }

    /// <summary>
    /// oSuperPro is the hardware-key interface used by SentinelCheck; g_WebLicense serves the
    /// online calls in ProtectCPP.
    /// </summary>
    public static Superpro oSuperPro;
    public static AECLicense2.Class1 g_WebLicense;
    /// <summary>
    /// The identity fields are filled by ProtectCPP.GetRegistry and passed to every online licence
    /// call.
    /// </summary>
    public static string g_UserID;
    public static string g_UserPass;
    public static string g_UserName;
    public static string g_UserPcno;
    public static int g_PDC;

    /// <summary>
    /// Validates a serial string: it must be 12 characters, and in mode 0 it must also start with
    /// "PPPPS" or gPassName.
    /// </summary>
    public static bool ChkSrial(string sno)
    {
        if (sno.Length != 12)
        {
            MessageBox.Show("シリアルナンバーは12桁です。", "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }
        // The length test above guarantees that Substring(0, 5) has five characters to read.
        if ((ProtectValues.ProtectType == 0) && (sno.Substring(0, 5) != "PPPPS") && (sno.Substring(0, 5) != ProtectValues.gPassName))
        {
            MessageBox.Show("シリアルナンバーが正しくありません。", "アプリケーション適合エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }
        return (true);
    }

    /// <summary>
    /// Reads the first line of AECPRO.KEY and decodes it into SerialNum. It returns false with no
    /// message when the file cannot be opened or read, leaving SerialNum unchanged.
    /// </summary>
    public static bool GetSerialNum()
    {
        string wky1 = "";
        int ixx;
        char[] shft = new char[12];
        char[] shft1 = new char[12];

        string UpdatePath = GlobalObjects.gSysPath;

        if (!UpdatePath.EndsWith(@"\"))
        {
            UpdatePath += @"\";
        }

        try
        {
            using (StreamReader reader = new StreamReader(UpdatePath + "AECPRO.KEY"))
            {
                wky1 = reader.ReadLine();
            }
        }
        catch
        {
            return (false);
        }

        // Only a 12-character line can be decoded, since the loop below reads indices 0–11.
        if (wky1.Length != 12)
        {
            MessageBox.Show("シリアルナンバーは12桁です。", "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        key_tbl = ProtectValues.Cheng_Code.ToCharArray();
        shft = new char[12];
        shft1 = new char[12];

        for (ixx = 0; ixx < 12; ixx++)
        {
            shft[ixx] = ' ';
        }

        shft = wky1.ToCharArray();
        // Digits use their value as the index, e.g. '3' gives key_tbl[3]. Letters subtract '7'
        // (55), e.g. 'B' (66) gives key_tbl[11], so A–Z land on 10–35 after the ten digits.
        // Characters outside these ranges leave their slot as '\0'.
        for (ixx = 0; ixx < 12; ixx++)
        {
            if (shft[ixx] >= '0' && shft[ixx] <= '9')
            {
                shft1[ixx] = key_tbl[shft[ixx] - '0'];
            }
            if (shft[ixx] >= 'A' && shft[ixx] <= 'Z')
            {
                shft1[ixx] = key_tbl[shft[ixx] - '7'];
            }
            // The first character replaces any previous SerialNum instead of appending to it.
            if (ixx == 0)
            {
                ProtectValues.SerialNum = shft1[ixx].ToString();
            }
            else
            {
                ProtectValues.SerialNum += shft1[ixx].ToString();
            }
        }
        return (true);
    }

    /// <summary>
    /// Works like GetSerialNum but also reads the second line of AECPRO.KEY into ProtectType.
    /// </summary>
    public static bool GetProtectType()
    {
        string wky1 = "";
        string wky2 = "";
        int ixx;
        char[] shft = new char[12];
        char[] shft1 = new char[12];

        string UpdatePath = GlobalObjects.gSysPath;

        if (!UpdatePath.EndsWith(@"\"))
        {
            UpdatePath += @"\";
        }

        try
        {
            using (StreamReader reader = new StreamReader(UpdatePath + "AECPRO.KEY"))
            {
                wky1 = reader.ReadLine();
                wky2 = reader.ReadLine();
            }
        }
        catch
        {
            return (false);
        }

        // A missing or empty second line fails before ProtectType is touched.
        if (string.IsNullOrEmpty(wky2))
        {
            return (false);
        }
        // int.Parse throws on non-numeric text and this line does not catch it. ProtectType is
        // stored before the serial length check, so a bad serial still leaves the type set.
        ProtectValues.ProtectType = (int)int.Parse(wky2);

        if (wky1.Length != 12)
        {
            MessageBox.Show("シリアルナンバーは12桁です。", "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        key_tbl = ProtectValues.Cheng_Code.ToCharArray();
        shft = new char[12];
        shft1 = new char[12];

        for (ixx = 0; ixx < 12; ixx++)
        {
            shft[ixx] = ' ';
        }

        shft = wky1.ToCharArray();
        // Same mapping as GetSerialNum: digits index 0–9, capital letters index 10–35.
        for (ixx = 0; ixx < 12; ixx++)
        {
            if (shft[ixx] >= '0' && shft[ixx] <= '9')
            {
                shft1[ixx] = key_tbl[shft[ixx] - '0'];
            }
            if (shft[ixx] >= 'A' && shft[ixx] <= 'Z')
            {
                shft1[ixx] = key_tbl[shft[ixx] - '7'];
            }
            if (ixx == 0)
            {
                ProtectValues.SerialNum = shft1[ixx].ToString();
            }
            else
            {
                ProtectValues.SerialNum += shft1[ixx].ToString();
            }
        }
        return (true);
    }
}
