/*
 * Drives licence checking. check_start reads the protection type and serial from AECPRO.KEY,
 * remaps the type and logs in through get_key; check_key repeats the login later, and end_logout
 * releases it on exit. Type 1 uses the HASP dongle, type 2 the g_WebLicense service, type 99 the
 * NetKey.DAT fallback in NetCheck, and type 0 a serial-prefix plus SentinelCheck test. State lives
 * in static ProtectValues and YMSChk fields. venvtype records a successful login so the logout
 * paths know whether there is anything to release.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Aec_Grid;
using Microsoft.Win32;

namespace Wsks_xxx
{
    internal class ProtectCPP
    {
        public static int key_login()						//ハスププロテクトログイン
        {
            return HaspCheck.Login();
        }

        /// <summary>
        /// ptype is the protection type. A value of 1 releases the dongle. A value of 2 logs out of
        /// the web service only when venvtype is non-zero, and otherwise reports 1. Any other value
        /// does nothing and returns 1.
        /// </summary>
        public static int key_logout(int ptype)
        {
            int iret = 1;

            if (ptype == 1)
            {
                iret = HaspCheck.Logout();
            }
            else if (ptype == 2)
            {
                if (ProtectValues.venvtype == 0) return 1;
                iret = ProtectValues.g_WebLicense.logout(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                         ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                         ProtectValues.g_UserPass, ProtectValues.g_UserName);
            }
            return iret;
        }

        /// <summary>
        /// Called with the protection type on exit. Type 1 releases the dongle and deletes
        /// NetKey.DAT, and 0 only deletes the file. 99 recreates the file with its current deadline
        /// when venvtype is non-zero. Type 2 logs out of the web service and then decides whether
        /// to leave a fallback record. Other values do nothing.
        /// </summary>
        public static void  end_logout(Int32 ptype)
        {
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            if (ptype == 1)
            {
                HaspCheck.Logout();
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {

                }

            }
            else if (ptype == 2)
            {
                int iret = 1;
                Int64 h_res = 0;
                String errmsg = "";
                int errcode = 0;

                if (ProtectValues.venvtype == 0)
                    return;

                iret = ProtectValues.g_WebLicense.logout(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                         ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                         ProtectValues.g_UserPass, ProtectValues.g_UserName);
                // If the service still reports a lock after logout, hms is asked for h_res. Below
                // 600, a fresh OFF record with deadline 0 is written, which NetKey_On and
                // NetKey_Check can later turn into a one-day pass. If hms fails, or h_res is 600
                // or more, the existing file is left untouched.
                if (ProtectValues.g_WebLicense.@lock(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                     ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                     ProtectValues.g_UserPass, ProtectValues.g_UserName) == true)
                {
                    if (ProtectValues.g_WebLicense.hms(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                       ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                       ProtectValues.g_UserPass, ProtectValues.g_UserName,
                                                       ref h_res, ref errmsg, ref errcode) == true)
                    {
                        if (h_res < 600)
                        {
                            NetCheck.NetKey_Create("0");
                        }
                    }
                }
                else
                {
                    // With no lock, the file is deleted only when logout returned a non-negative
                    // result, so a failed logout keeps any fallback record.
                    if (iret < 0) return;
                    try
                    {
                        File.Delete(sys_path + @"NetKey.DAT");
                    }
                    catch
                    {

                    }
                }
            }
            else if (ptype == 99)
            {
                if (ProtectValues.venvtype == 0)
                    return;
                // Rebuilds the record as OFF with the current NIC text and time, carrying over the
                // deadline, or 0 when none can be read.
                NetCheck.NetKey_Create(NetCheck.NetKey_Limit());
            }
            else
            {
                // Only type 0 deletes the file here; other unlisted types have no effect.
                if (ptype == 0)
                {
                    try
                    {
                        File.Delete(sys_path + @"NetKey.DAT");
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 on success and -1 on failure. venvtype is set to 1 only when control reaches
        /// the end. The early returns of 1 for webflag 0, and for webflag 2 under types 2 and 99,
        /// leave venvtype unchanged. Under type 99, webflag 1 performs no check and falls through
        /// to success.
        /// </summary>
        public static int get_key(int webflag)	//0:通常 1:start 2:連続実行(LMOnline)
        {
            int iret = 0;

            if (ProtectValues.ProtectType == 1)  //ハスプ
            {
                //ハスプApi
                iret = key_login();
                // Any login result other than 1 clears venvtype and releases the dongle before
                // failing.
                if (iret != 1)
                {
                    ProtectValues.venvtype = 0;
                    ProtectCPP.key_logout(ProtectValues.ProtectType);
                    return -1;
                }
            }
            else if (ProtectValues.ProtectType == 2)  //プロテクトワークス
            {
                if (webflag == 0)
                    return 1;
                if (webflag == 1)           //73,4
                {
                    iret = ProtectValues.g_WebLicense.login1(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                             ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                             ProtectValues.g_UserPass, ProtectValues.g_UserName,
                                                             ref ProtectValues.g_UserPcno, 1);
                    // On -99 the existing NetKey.DAT is switched ON so NetKey_Check can accept it.
                    // -99 is still negative, though, so this call returns -1 below.
                    if (iret == -99)   //オフライン
                    {
                        NetCheck.NetKey_On();
                    }
                }
                else if (webflag == 2 )     //75,6
                {
                    iret = ProtectValues.g_WebLicense.LCheck(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                             ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                             ProtectValues.g_UserPass, ProtectValues.g_UserName);
                }
                if (iret < 0) return -1;
                // After a successful start login, ymd fills YMSChk.LMDate, TDDate and g_ModeFlag
                // by reference. NetKey_Create later stores LMDate as the record date.
                if (webflag == 1)           //73,4
                {
                    ProtectValues.g_WebLicense.ymd(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                   ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                   ProtectValues.g_UserPass, ProtectValues.g_UserName,
                                                   ref YMSChk.LMDate, ref YMSChk.TDDate, ref YMSChk.g_ModeFlag);
                }
                else if (webflag == 2)
                    return 1;
            }
            else if (ProtectValues.ProtectType == 99) //プロテクトワークス(ネット回線)
            {
                if (webflag == 0)
                    return 1;
                if (webflag == 2)           //75,6
                {
                    // NetKey_LCheck returns only 1 or -1, so any failure there fails this check.
                    if (NetCheck.NetKey_LCheck() < 0)
                        return -1;          //回線エラーは正常として終了
                    return 1;
                }
            }
            else if (ProtectValues.ProtectType == 0)      //無プロテクト
            {
                // SerialNum holds the decoded serial, normally 12 characters, and its first five
                // must be the fixed prefix or gPassName. A serial shorter than five characters
                // throws from Substring.
                if (ProtectValues.SerialNum.Substring(0,5) != "PPPPS" && ProtectValues.SerialNum.Substring(0,5) != ProtectValues.gPassName)
                {
                    MessageBox.Show("シリアルナンバーが正しくありません。", "アプリケーション適合エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return -1;
                }
                if (SentinelCheck.Sp_Pro_Env() == false)
                {
                    return -1;
                }
            }
            else
            {
                // Unknown types fail here, including the -1 that check_start assigns to types 0
                // and 1.
                return -1;
            }
            ProtectValues.venvtype = 1;
            return 1;
        }
        /// <summary>
        /// For the dongle, the login is released first so get_key can log in again. For types 0 and
        /// 1, SerialNum is cleared and reread, so a failed read leaves it empty and returns -1.
        /// </summary>
        public static int check_key(int webflag)		//0:通常 1:start 2:連続実行(LMOnline)
        {
            int iret;

            if (ProtectValues.ProtectType == 1)  //ハスプ
            {
                //ハスプ解放
                ProtectCPP.key_logout(ProtectValues.ProtectType);
            }

            if (ProtectValues.ProtectType == 0 || ProtectValues.ProtectType == 1)
            {
                ProtectValues.SerialNum = "";
                if (ProtectValues.GetSerialNum() == false)
                {
                    return -1;
                }
            }

            iret = get_key(webflag);
            return iret;
        }
        public static int check_start()
        {
            int iret;

            // Protection state is cleared before AECPRO.KEY is read, so a failed read leaves type
            // -1 and an empty serial.
            ProtectValues.ProtectType = -1;
            ProtectValues.SerialNum = "";
            YMSChk.LMDate = YMSChk.TDDate = "";
            YMSChk.g_ModeFlag = 0;

            if (ProtectValues.GetProtectType() == false)        //プロテクトタイプ、シリアルナンバーの取得(AECPRO.KEY)
            {
                return -1;
            }

            // Type 99 runs as type 2, while 0 and 1 become -1. Combined with get_key's type
            // branches, only types 2 and 99 can succeed from here.
            if (ProtectValues.ProtectType == 99)
            {
                ProtectValues.ProtectType = 2;
            }
            else if (ProtectValues.ProtectType == 0 || ProtectValues.ProtectType == 1)
                ProtectValues.ProtectType = -1;

            iret = get_key(1);                                 //ハスプ/プロテクトマネージャ
            if (iret < 0)
            {
                return iret;
            }

            // While the service reports a lock and NetKey.DAT holds a non-zero deadline, Avoid is
            // sent to the service and its result is ignored.
            if (ProtectValues.ProtectType == 2)
            {
                if (ProtectValues.g_WebLicense.@lock(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                     ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                     ProtectValues.g_UserPass, ProtectValues.g_UserName) == true)        //ロック中
                {
                    if (NetCheck.NetKey_Avoid() == true)
                    {
                        ProtectValues.g_WebLicense.Avoid(HaspCheck.ProgramNum, ProtectValues.gPassName,
                                                         ProtectValues.SerialNum, ProtectValues.g_UserID,
                                                         ProtectValues.g_UserPass, ProtectValues.g_UserName);
                    }
                }
            }

            // Runs after every successful start, whatever the protection type.
            YMSChk.Expiry_Msg();            //ユニバーサルライセンスは更新可能時期(60日)、アップグレード可能時期(30日)

            return iret;
        }
        /// <summary>
        /// Writes the user name under the shared AECLicense2 key, and the ID, PDC and password
        /// under the product subkey. PCNO is read by GetRegistry but not written here, and each
        /// write's result is ignored.
        /// </summary>
        public static void SetRegistry()
        {
            OpeReg.SetRegValue(@"Software\AEC Applications\AECLicense2", "NAME", ProtectValues.g_UserName);
            OpeReg.SetRegValue(@"Software\AEC Applications\AECLicense2\Wsks_xxx", "UID", ProtectValues.g_UserID);
            OpeReg.SetRegWORD(@"Software\AEC Applications\AECLicense2\Wsks_xxx", "PDC", ProtectValues.g_PDC);
            OpeReg.SetRegValue(@"Software\AEC Applications\AECLicense2\Wsks_xxx", "PKEY", ProtectValues.g_UserPass);
        }

        /// <summary>
        /// The fields are cleared first. String reads can still come back null when a key exists
        /// without the value, and a missing or non-DWORD PDC reads as 0.
        /// </summary>
        public static void GetRegistry()
        {
            //O:	ライセンス保持者,PCNO,UID,PDC,PKEY
            String dts = "";

            ProtectValues.g_UserPcno = dts;
            ProtectValues.g_UserPass = dts;
            ProtectValues.g_UserID = dts;
            ProtectValues.g_UserName = dts;
            ProtectValues.g_PDC = 0;

            ProtectValues.g_UserName = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2", "NAME");
            ProtectValues.g_UserID = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2\Wsks_xxx", "UID");
            ProtectValues.g_PDC = OpeReg.GetRegWORD(@"Software\AEC Applications\AECLicense2\Wsks_xxx", "PDC");
            ProtectValues.g_UserPass = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2\Wsks_xxx", "PKEY");
            ProtectValues.g_UserPcno = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2", "PCNO"); //by 09/01/28
        }
    }

    //プロテクト情報保持用のクラス
    public static class ProtectValues
    {
        /// <summary>
        /// Refilled from Cheng_Code every time DecodeSerial runs.
        /// </summary>
        public static char[] key_tbl;
        /// <summary>
        /// Stays 0 until a login succeeds. get_key and NetKey_Check set it to 1, and a failed
        /// dongle login resets it to 0. The logout paths read it to decide whether a release is
        /// needed.
        /// </summary>
        public static int venvtype;
        public const string gPassName = "WATS1";
        /// <summary>
        /// Lookup table for DecodeSerial, which needs at least 36 characters because 'Z' reads
        /// index 35.
        /// </summary>
        public const string Cheng_Code = "SERIAL-KEY-TABLE-PLACEHOLDER-0000000";
        public static string SerialNum;
        /// <summary>
        /// Set from the second line of AECPRO.KEY, then remapped by check_start.
        /// </summary>
        public static int ProtectType;
        public static Superpro oSuperPro;
        public static AECLicense2.Class1 g_WebLicense;
        public static string g_UserID;
        public static string g_UserPass;
        public static string g_UserName;
        public static string g_UserPcno;
        public static int g_PDC;

        /// <summary>
        /// Checks the raw, undecoded text. It must be exactly 12 characters, and under type 0 it
        /// must also start with the fixed prefix or gPassName. A null argument throws on Length.
        /// </summary>
        public static bool ChkSrial(string sno)
        {
            if (sno.Length != 12)
            {
                MessageBox.Show("シリアルナンバーは12桁です。", "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (ProtectType == 0 && sno.Substring(0, 5) != "PPPPS" && sno.Substring(0, 5) != gPassName)
            {
                MessageBox.Show("シリアルナンバーが正しくありません。", "アプリケーション適合エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        //シリアルナンバーの取得(AECPRO.KEY)
        public static bool GetSerialNum()
        {
            string l_serial = "";
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            try
            {
                // Reads with StreamReader's default UTF-8 encoding, unlike the Shift_JIS
                // NetKey.DAT. A missing or unreadable file returns false without a message.
                using (StreamReader sr = new StreamReader(sys_path + "AECPRO.KEY"))
                {
                    l_serial = sr.ReadLine();
                }
            }
            catch
            {
                return false;
            }
            // An empty file makes ReadLine return null, which reaches the length message.
            if (l_serial == null || l_serial.Length != 12)
            {
                MessageBox.Show("シリアルナンバーは12桁です。", "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            DecodeSerial(l_serial);
            return true;
        }

        //プロテクトタイプ、シリアルナンバーの取得(AECPRO.KEY)
        public static bool GetProtectType()
        {
            string l_serial = "";
            string l_type = "";
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            try
            {
                using (StreamReader sr = new StreamReader(sys_path + "AECPRO.KEY"))
                {
                    l_serial = sr.ReadLine();
                    l_type = sr.ReadLine();
                }
            }
            catch
            {
                return false;
            }
            // A missing type returns false without a message. A non-numeric type throws from
            // int.Parse, which sits outside the try.
            if (string.IsNullOrEmpty(l_type))
                return false;
            // ProtectType is assigned before the serial is validated, so it stays set even when
            // the serial check fails.
            ProtectType = int.Parse(l_type);
            if (l_serial == null || l_serial.Length != 12)
            {
                MessageBox.Show("シリアルナンバーは12桁です。", "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            DecodeSerial(l_serial);
            return true;
        }

        //変換表でシリアルナンバーを復元する
        private static void DecodeSerial(string src)
        {
            // Maps each of the 12 characters through key_tbl: digits use indexes 0 to 9 and
            // uppercase letters 10 to 35. So '3' reads key_tbl[3], and 'C' reads key_tbl['C' - 'A'
            // + 10], which is key_tbl[12]. Any other character leaves its slot as the default zero
            // character, which is still appended.
            key_tbl = Cheng_Code.ToCharArray();
            char[] l_src = src.ToCharArray();
            char[] l_dst = new char[12];
            for (int i = 0; i < 12; i++)
            {
                char ch = l_src[i];
                if (ch >= '0' && ch <= '9')
                    l_dst[i] = key_tbl[ch - '0'];
                if (ch >= 'A' && ch <= 'Z')
                    l_dst[i] = key_tbl[ch - 'A' + 10];
                // SerialNum is rebuilt from scratch on every call, starting from the first mapped
                // character.
                if (i == 0)
                    SerialNum = l_dst[i].ToString();
                else
                    SerialNum += l_dst[i].ToString();
            }
        }
    }
}
