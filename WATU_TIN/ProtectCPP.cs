/*
 * Checks the licence in one of four protection modes held in ProtectValues.ProtectType. Mode 1
 * uses HaspCheck, mode 2 uses the g_WebLicense online calls, mode 99 uses NetCheck, and mode 0
 * checks the serial prefix and then the hardware key through SentinelCheck. check_start resets the
 * shared state in ProtectValues and YMSChk, reads the type and serial from the key file, and logs
 * in through get_key. check_key repeats the check and end_logout releases what the mode holds.
 * get_key sets ProtectValues.venvtype to 1 on success, and the mode 2 and 99 logout paths do
 * nothing while it is 0.
 */
using System.Windows.Forms;
using WATU_TIN;
using HaspCheck = Wsks_xxx.HaspCheck;
using NetCheck = Wsks_xxx.NetCheck;

#pragma warning disable CS0168

class ProtectCPP
{
    /// <summary>
    /// Returns HaspCheck.Login's status unchanged; get_key accepts only exactly 1 as success.
    /// </summary>
    public static int key_login()
    {
        return HaspCheck.Login();
    }

    /// <summary>
    /// Releases the login for the given mode and returns its status. Any ptype other than 1 or 2
    /// returns 1 without calling anything.
    /// </summary>
    public static int key_logout(int ptype)
    {
        int res = 1;
        if (ptype == 1)
        {
            res = HaspCheck.Logout();
        }
        else if (ptype == 2)
        {
            // While venvtype is 0, no get_key call has completed, so nothing is released and 1 is
            // returned as success.
            if (ProtectValues.venvtype == 0)
            {
                return (1);
            }
            // Every g_WebLicense call in this class passes 221 and the same five identity values
            // from ProtectValues.
            res = ProtectValues.g_WebLicense.logout(221,
                ProtectValues.gPassName,
                ProtectValues.SerialNum,
                ProtectValues.g_UserID,
                ProtectValues.g_UserPass,
                ProtectValues.g_UserName
            );
        }
        return (res);
    }

    /// <summary>
    /// Releases the mode's licence and tidies NetKey.DAT in the system folder. File deletion errors
    /// are swallowed, and the method reports nothing back.
    /// </summary>
    public static void end_logout(int ptype)
    {
        string UpdatePath = GlobalObjects.gSysPath;

        // Adds the separator so "NetKey.DAT" is appended as a file inside the folder rather than
        // onto the folder name.
        if (!UpdatePath.EndsWith(@"\"))
        {
            UpdatePath += @"\";
        }
        if (ptype == 1)
        {
            HaspCheck.Logout();
            try
            {
                System.IO.File.Delete(UpdatePath + "NetKey.DAT");
            }
            catch { }
        }
        else if (ptype == 2)
        {
            // HmsInfo, PrgName and PrgPid are filled through ref by hms; only HmsInfo is examined.
            int res = 1;
            long HmsInfo = 0;
            string PrgName = "";
            int PrgPid = 0;

            if (ProtectValues.venvtype == 0)
            {
                return;
            }
            // The logout status is kept because it decides below whether NetKey.DAT may be deleted
            // when lock reports false.
            res = ProtectValues.g_WebLicense.logout(221,
                ProtectValues.gPassName,
                ProtectValues.SerialNum,
                ProtectValues.g_UserID,
                ProtectValues.g_UserPass,
                ProtectValues.g_UserName
            );

            // When lock reports true, NetKey.DAT is never deleted. A NetKey is created with "0"
            // only if hms also succeeds with HmsInfo under 600; otherwise nothing more happens.
            if (ProtectValues.g_WebLicense.@lock(221,
                ProtectValues.gPassName,
                ProtectValues.SerialNum,
                ProtectValues.g_UserID,
                ProtectValues.g_UserPass,
                ProtectValues.g_UserName))
            {
                if (ProtectValues.g_WebLicense.hms(221,
                ProtectValues.gPassName,
                ProtectValues.SerialNum,
                ProtectValues.g_UserID,
                ProtectValues.g_UserPass,
                ProtectValues.g_UserName,
                    ref HmsInfo,
                    ref PrgName,
                    ref PrgPid))
                {
                    if (HmsInfo < 600)
                    {
                        NetCheck.NetKey_Create("0");
                        return;
                    }
                }
            }
            else
            {
                // A negative logout status leaves NetKey.DAT in place.
                if (res < 0)
                {
                    return;
                }
                try
                {
                    System.IO.File.Delete(UpdatePath + "NetKey.DAT");
                }
                catch { }
            }
        }
        else if (ptype == 99)
        {
            if (ProtectValues.venvtype == 0)
            {
                return;
            }
            // Mode 99 rewrites the NetKey with whatever NetKey_Limit returns, but only after a
            // completed get_key.
            NetCheck.NetKey_Create(NetCheck.NetKey_Limit());
        }
        else if (ptype == 0)
        {
            // Mode 0 only removes NetKey.DAT.
            try
            {
                System.IO.File.Delete(UpdatePath + "NetKey.DAT");
            }
            catch { }
        }
        return;
    }

    /// <summary>
    /// Logs in or rechecks for the current ProtectType and returns 1 or -1. For modes 2 and 99,
    /// webflag 0 returns 1 at once. webflag 2 calls LCheck in mode 2 or NetKey_LCheck in mode 99,
    /// and webflag 1 calls login1 then ymd in mode 2. Only paths that reach the end set venvtype to
    /// 1; the early returns of 1 leave it unchanged.
    /// </summary>
    public static int get_key(int webflag)
    {
        if (ProtectValues.ProtectType == 1)
        {
            // A HASP login that does not return exactly 1 clears venvtype and calls the HASP
            // logout before failing.
            if (key_login() != 1)
            {
                ProtectValues.venvtype = 0;
                key_logout(1);
                return (-1);
            }
        }
        else if (ProtectValues.ProtectType == 2)
        {
            if (webflag == 0)
            {
                return (1);
            }
            else if (webflag == 1 || webflag == 2)
            {
                int w_result = -1;
                if (webflag == 1)
                {
                    // login1 also writes ProtectValues.g_UserPcno through ref.
                    w_result = ProtectValues.g_WebLicense.login1(221,
                        ProtectValues.gPassName,
                        ProtectValues.SerialNum,
                        ProtectValues.g_UserID,
                        ProtectValues.g_UserPass,
                        ProtectValues.g_UserName,
                        ref ProtectValues.g_UserPcno,
                        1
                    );
                    // -99 turns NetCheck on through NetKey_On, but the call still counts as failed
                    // below because -99 is negative.
                    if (w_result == -99)
                    {
                        NetCheck.NetKey_On();
                    }
                }
                else
                {
                    w_result = ProtectValues.g_WebLicense.LCheck(221,
                        ProtectValues.gPassName,
                        ProtectValues.SerialNum,
                        ProtectValues.g_UserID,
                        ProtectValues.g_UserPass,
                        ProtectValues.g_UserName
                    );
                }
                if (w_result < 0)
                {
                    return (-1);
                }
                if (webflag == 1)
                {
                    // After a successful login, ymd fills YMSChk.LMDate, TDDate and g_ModeFlag
                    // through ref; check_start clears these before calling get_key.
                    ProtectValues.g_WebLicense.ymd(221,
                        ProtectValues.gPassName,
                        ProtectValues.SerialNum,
                        ProtectValues.g_UserID,
                        ProtectValues.g_UserPass,
                        ProtectValues.g_UserName,
                        ref YMSChk.LMDate,
                        ref YMSChk.TDDate,
                        ref YMSChk.g_ModeFlag
                    );
                }
                else
                {
                    // A passing LCheck returns without touching venvtype.
                    return (1);
                }
            }
        }
        else if (ProtectValues.ProtectType == 99)
        {
            if (webflag == 0)
            {
                return (1);
            }
            else if (webflag == 2)
            {
                // Mode 99 rechecks only through NetCheck; no g_WebLicense call is made.
                if (NetCheck.NetKey_LCheck() < 0)
                {
                    return (-1);
                }
                return (1);
            }
        }
        else if (ProtectValues.ProtectType == 0)
        {
            // Mode 0 accepts a serial whose first five characters are "PPPPS" or gPassName, and
            // then also requires Sp_Pro_Env to find and validate the hardware key.
            if ((ProtectValues.SerialNum.Substring(0, 5) != "PPPPS") && (ProtectValues.SerialNum.Substring(0, 5) != ProtectValues.gPassName))
            {
                MessageBox.Show("シリアルナンバーが正しくありません。", "アプリケーション適合エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (-1);
            }
            if (SentinelCheck.Sp_Pro_Env() == false)
            {
                return (-1);
            }
        }
        else
        {
            // Any other ProtectType fails, including the -1 that check_start assigns to modes 0
            // and 1.
            return (-1);
        }
        ProtectValues.venvtype = 1;
        return (1);
    }

    /// <summary>
    /// Rechecks the licence. HASP is logged out first so get_key can log in again, and modes 0 and
    /// 1 reload SerialNum from AECPRO.KEY before the check.
    /// </summary>
    public static int check_key(int webflag)
    {
        if (ProtectValues.ProtectType == 1)
        {
            key_logout(ProtectValues.ProtectType);
        }
        if (ProtectValues.ProtectType == 0 || ProtectValues.ProtectType == 1)
        {
            // Clearing first means a failed reload, which returns before assigning SerialNum,
            // leaves it empty rather than stale.
            ProtectValues.SerialNum = "";
            if (ProtectValues.GetSerialNum() == false)
            {
                return (-1);
            }
        }
        return get_key(webflag);
    }

    /// <summary>
    /// Runs the licence check at start and returns get_key's result, or -1 when GetProtectType
    /// cannot read the key file.
    /// </summary>
    static public int check_start()
    {
        // Resets the shared type, serial and YMSChk fields so values from an earlier run cannot
        // leak into this check.
        ProtectValues.ProtectType = -1;
        ProtectValues.SerialNum = "";
        YMSChk.LMDate = YMSChk.TDDate = "";
        YMSChk.g_ModeFlag = 0;
        if (ProtectValues.GetProtectType() == false)
        {
            return (-1);
        }

        // A stored 99 is treated as online mode 2. Stored 0 and 1 become -1, which get_key
        // rejects, so only a stored 2 or 99 can succeed here.
        if (ProtectValues.ProtectType == 99)
        {
            ProtectValues.ProtectType = 2;
        }
        else if (ProtectValues.ProtectType == 0 || ProtectValues.ProtectType == 1)
        {
            ProtectValues.ProtectType = -1;
        }

        // webflag 1 makes get_key run login1 and then ymd.
        int ret = get_key(1);
        if (ret < 0)
        {
            return (ret);
        }
        else
        {
            // Avoid is sent only when lock reports true and NetKey_Avoid also returns true.
            if ((ProtectValues.ProtectType == 2) && ProtectValues.g_WebLicense.@lock(221, ProtectValues.gPassName, ProtectValues.SerialNum, ProtectValues.g_UserID, ProtectValues.g_UserPass, ProtectValues.g_UserName))
            {
                if (NetCheck.NetKey_Avoid())
                {
                    ProtectValues.g_WebLicense.Avoid(
                        221, 
                        ProtectValues.gPassName,
                        ProtectValues.SerialNum, 
                        ProtectValues.g_UserID,
                        ProtectValues.g_UserPass, 
                        ProtectValues.g_UserName);
                }
            }
            // Expiry_Msg runs after every successful login, whether or not Avoid was sent.
            YMSChk.Expiry_Msg();
        }
        return (ret);
    }

    /// <summary>
    /// Saves the user name, ID, PDC and password to the registry: the name goes to the parent key
    /// and the rest to the product subkey.
    /// </summary>
    public static void SetRegistry()
    {
        OpeReg.SetRegValue(@"Software\AEC Applications\AECLicense2", "NAME", ProtectValues.g_UserName);
        OpeReg.SetRegValue(@"Software\AEC Applications\AECLicense2\Watu_xxx", "UID", ProtectValues.g_UserID);
        OpeReg.SetRegWORD(@"Software\AEC Applications\AECLicense2\Watu_xxx", "PDC", ProtectValues.g_PDC);
        OpeReg.SetRegValue(@"Software\AEC Applications\AECLicense2\Watu_xxx", "PKEY", ProtectValues.g_UserPass);
    }

    /// <summary>
    /// Clears the five identity fields, then reloads them. PCNO is read from the parent key, though
    /// SetRegistry does not write it.
    /// </summary>
    public static void GetRegistry()
    {
        ProtectValues.g_UserPcno = ProtectValues.g_UserPass = ProtectValues.g_UserID = ProtectValues.g_UserName = "";
        ProtectValues.g_PDC = 0;

        ProtectValues.g_UserName = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2", "NAME");
        ProtectValues.g_UserID = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2\Watu_xxx", "UID");
        ProtectValues.g_PDC = OpeReg.GetRegWORD(@"Software\AEC Applications\AECLicense2\Watu_xxx", "PDC");
        ProtectValues.g_UserPass = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2\Watu_xxx", "PKEY");
        ProtectValues.g_UserPcno = OpeReg.GetRegValue(@"Software\AEC Applications\AECLicense2", "PCNO");
    }
}
