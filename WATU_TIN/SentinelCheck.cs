/*
 * Checks the SuperPro hardware key for protection mode 0 and returns true only when every step
 * passes, showing a warning at the first failure. It prepares the driver, then finds a unit whose
 * words 48–59 match ProtectValues.SerialNum. It validates the registration date, then the expiry
 * date and last-use date when their flag words are 1. Finally it writes today's date into the
 * last-use words and sets YMSChk.TDDate, plus YMSChk.LMDate when an expiry date is present.
 */
using System;
using System.Windows.Forms;
using WATU_TIN;
#pragma warning disable CS0168

public static class SentinelCheck
{
    public static bool Sp_Pro_Env()
    {
        int w_vendor;
        ushort w_nProductCode;
        int ixx, jxx, u_smax;
        int lo_date, u_today;
        ushort u_smaxh;
        char[] w_Serial;
        char[] u_buffer;

        // Status 0 is success for every key call compared below.
        int SP_TRUE = 0;
        // A zero status from FormatPacket is followed by Initialize; a positive status from either
        // aborts with the driver message.
        int o_splp_packet = ProtectValues.oSuperPro.RNBOsproFormatPacket(Superpro.SPRO_APIPACKET_SIZE);
        if (o_splp_packet == 0)
        {
            o_splp_packet = ProtectValues.oSuperPro.RNBOsproInitialize();
            if (o_splp_packet > 0)
            {
                MessageBox.Show("Driver Initialization Error  SP_STATUS=" + o_splp_packet.ToString()
                    + "\nSentinel System Driver が正しくインストールされているか確認して下さい。", "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return(false);
            }
        }
        else if (o_splp_packet > 0)
        {
            MessageBox.Show("Driver Initialization Error  SP_STATUS=" + o_splp_packet.ToString()
                + "\nSentinel System Driver が正しくインストールされているか確認して下さい。", "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return(false);
        }

        // A positive status from setting the contact server aborts.
        o_splp_packet = ProtectValues.oSuperPro.RNBOsproSetContactServer("no-net");
        if (o_splp_packet > 0)
        {
            MessageBox.Show("SetContactServer Error  SP_STATUS=" + o_splp_packet.ToString(),
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        w_vendor = 28102;
        // w_nProductCode is not passed to the key as a value; from here on it only serves as the
        // read buffer for date and flag words.
        w_nProductCode = 62200;


        w_Serial = new char[12];
        u_buffer = new char[16];
        // ToCharArray replaces the 12-element array. The comparison reads indices 0–11, and
        // GetSerialNum produces exactly 12 characters.
        w_Serial = ProtectValues.SerialNum.ToCharArray();

        // Statuses 12 and 59 get their own driver messages; any other non-zero status means no
        // unit was found for this vendor value.
        o_splp_packet = ProtectValues.oSuperPro.RNBOsproFindFirstUnit((ushort)w_vendor);
        if (o_splp_packet == 12)
        {
            MessageBox.Show("Driver Initialization Error  SP_STATUS=" + o_splp_packet.ToString()
                + "\nSentinel System Driver が正しくインストールされているか確認して下さい。", "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }
        else if (o_splp_packet == 59)
        {
            MessageBox.Show("SP_FAIL_ON_DRIVER_COMM SP_STATUS=" + o_splp_packet.ToString()
                + "\n\nSentinel System Driver が古い可能性があります。\n最新のドライバーをインストールして下さい。", "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }
        else if (o_splp_packet != SP_TRUE)
        {
            MessageBox.Show("SuperProが未接続です。 SP_STATUS=" + o_splp_packet.ToString(),
                                "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        int w_read_page = 0;

        // Tries at most 11 units. For each unit it reads words 48–63 into u_buffer, one character
        // per word, and compares the first 12 with the serial.
        for (jxx = 0; jxx < 11; jxx++)
        {
            ixx = 0;
            u_smaxh = 0;
            for (ushort w_read_adr = 48; w_read_adr <= 63; w_read_adr++)
            {
                o_splp_packet = ProtectValues.oSuperPro.RNBOsproRead(w_read_adr, ref u_smaxh);
                if (o_splp_packet == SP_TRUE)
                {
                    u_buffer[ixx] = (char)u_smaxh;
                    ixx++;
                }
                else
                {
                    MessageBox.Show("読み込みエラー。 SP_STATUS=" + o_splp_packet.ToString(),
                        "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
            }
            ixx = 0;
            for (int n = 0; n < 12; n++)
            {
                // On the first mismatch, FindNextUnit moves to another unit. If that succeeds, the
                // compare stops with ixx below 12 and the outer loop reads the new unit; if no
                // unit remains, the check fails at once.
                if (w_Serial[n] != u_buffer[n])
                {
                    o_splp_packet = ProtectValues.oSuperPro.RNBOsproFindNextUnit();
                    if (o_splp_packet == SP_TRUE)
                        break;
                    else
                    {
                        MessageBox.Show("シリアルナンバーが一致しません。\nハードウェアキーのタグを確認して下さい。",
                            "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return (false);
                    }
                }
                ixx++;
            }
            // All 12 characters equal marks the current unit as the match.
            if (ixx == 12)
            {
                w_read_page = 1;
                break;
            }
        }
        // Reached when 11 units were read without a full match.
        if (w_read_page != 1)
        {
            MessageBox.Show("シリアルナンバーが一致しません。\nハードウェアキーのタグを確認して下さい。",
                "シリアルナンバーエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }


        string w_date = "";
        w_nProductCode = 0;
        // The registration date is held in words 8–15, one character per word; a read failure is
        // reported as not set.
        for (ushort w_read_adr = 8; w_read_adr <= 15; w_read_adr++)
        {
            o_splp_packet = ProtectValues.oSuperPro.RNBOsproRead(w_read_adr, ref w_nProductCode);
            if (o_splp_packet == SP_TRUE)
                w_date = w_date + "" + ((char)w_nProductCode).ToString();
            else
            {
                MessageBox.Show("登録日付が未設定です。",
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }
        }
        // Year, month and day are read from offsets 0, 3 and 6 of the eight characters. Two-digit
        // years 38–69 are rejected, so 40 fails while 12 and 95 pass. Month must be 1–12 and day
        // 1–31, and the day is not checked against the month's length. This date is only
        // validated, never stored.
        u_smax = (int)(GlobalObjects.conv_stod(w_date.Substring(0, 2)));
        w_read_page = (int)(GlobalObjects.conv_stod(w_date.Substring(3, 2)));
        jxx = (int)(GlobalObjects.conv_stod(w_date.Substring(6, 2)));
        if ((u_smax > 37) && (u_smax < 70) || (w_read_page < 1) || (w_read_page > 12)
            || (jxx < 1) || (jxx > 31))
        {
            MessageBox.Show("登録日付が正しくありません。",
                "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }

        w_nProductCode = 0;
        w_date = "";
        // Word 25 equal to 1 enables the expiry check on words 16–23; any other value skips it.
        o_splp_packet = ProtectValues.oSuperPro.RNBOsproRead(25, ref w_nProductCode);
        if (o_splp_packet != SP_TRUE)
        {
            MessageBox.Show("読み込みエラー。 SP_STATUS=" + o_splp_packet.ToString(),
                "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }
        if (w_nProductCode == 1)
        {
            for (ushort w_read_adr = 16; w_read_adr <= 23; w_read_adr++)
            {
                o_splp_packet = ProtectValues.oSuperPro.RNBOsproRead(w_read_adr, ref w_nProductCode);
                if (o_splp_packet == SP_TRUE)
                    w_date = w_date + "" + ((char)w_nProductCode).ToString();
                else
                {
                    MessageBox.Show("読み込みエラー。 SP_STATUS=" + o_splp_packet.ToString(),
                        "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
            }
            u_smax = (int)(GlobalObjects.conv_stod(w_date.Substring(0, 2)));
            w_read_page = (int)(GlobalObjects.conv_stod(w_date.Substring(3, 2)));
            jxx = (int)(GlobalObjects.conv_stod(w_date.Substring(6, 2)));
            if ((u_smax > 37) && (u_smax < 70) || (w_read_page < 1) || (w_read_page > 12)
                || (jxx < 1) || (jxx > 31))
            {
                MessageBox.Show("使用期限が正しくありません。",
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }
            // Two-digit years from 90 up map to 19xx and the rest to 20xx, e.g. 95 becomes 1995
            // and 12 becomes 2012.
            if (u_smax >= 90)
                lo_date = 1900 + u_smax;
            else
                lo_date = 2000 + u_smax;

            YMSChk.LMDate = string.Format("{0:D4}/{1:D2}/{2:D2}", lo_date, w_read_page, jxx);
            // Packs the date as year*10000 + month*100 + day, so comparing integers orders days.
            // Only a strictly smaller value fails, so the expiry day itself still passes.
            lo_date = lo_date * 10000 + w_read_page * 100 + jxx;
            System.DateTime itime = System.DateTime.Now;
            u_today = itime.Year * 10000 + itime.Month * 100 + itime.Day;
            if (lo_date < u_today)
            {
                MessageBox.Show("使用期限が過ぎています。",
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }

        }

        w_nProductCode = 0;
        w_date = "";
        // Word 26 equal to 1 enables the last-use check on words 32–39, the same words written at
        // the end of this method.
        o_splp_packet = ProtectValues.oSuperPro.RNBOsproRead(26, ref w_nProductCode);
        if (o_splp_packet != SP_TRUE)
        {
            MessageBox.Show("読み込みエラー。 SP_STATUS=" + o_splp_packet.ToString(),
                "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return (false);
        }
        if (w_nProductCode == 1)
        {
            for (ushort w_read_adr = 32; w_read_adr <= 39; w_read_adr++)
            {
                o_splp_packet = ProtectValues.oSuperPro.RNBOsproRead(w_read_adr, ref w_nProductCode);
                if (o_splp_packet != SP_TRUE)
                {
                    MessageBox.Show("読み込みエラー。 SP_STATUS=" + o_splp_packet.ToString(),
                        "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                w_date = w_date + "" + ((char)w_nProductCode).ToString();
            }
            u_smax = (int)(GlobalObjects.conv_stod(w_date.Substring(0, 2)));
            w_read_page = (int)(GlobalObjects.conv_stod(w_date.Substring(3, 2)));
            jxx = (int)(GlobalObjects.conv_stod(w_date.Substring(6, 2)));
            if ((u_smax > 37) && (u_smax < 70) || (w_read_page < 1) || (w_read_page > 12)
                || (jxx < 1) || (jxx > 31))
            {
                MessageBox.Show("最終使用日が正しくありません。",
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }
            if (u_smax >= 90)
                lo_date = (1900 + u_smax) * 10000;
            else
                lo_date = (2000 + u_smax) * 10000;

            lo_date = lo_date + w_read_page * 100 + jxx;
            System.DateTime itime = System.DateTime.Now;
            u_today = itime.Year * 10000 + itime.Month * 100 + itime.Day;
            // On a later day than the stored last use, Decrement is called on word 24, and a
            // non-zero status fails the check. Further calls on the same day decrement nothing,
            // because equal values skip both branches.
            if (u_today > lo_date)
            {
                o_splp_packet = ProtectValues.oSuperPro.RNBOsproDecrement(62200, 24);
                if (o_splp_packet != SP_TRUE)
                {
                    MessageBox.Show("使用回数が過ぎています。",
                        "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
            }
            // A stored last use later than today fails the check.
            if (u_today < lo_date)
            {
                MessageBox.Show("システム日付が正しくありません。",
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }
        }

        System.DateTime btime = System.DateTime.Now;
        YMSChk.TDDate = string.Format("{0:D4}/{1:D2}/{2:D2}", btime.Year, btime.Month, btime.Day);

        // Writes eight characters, starting at index 2 of today's date in its default string form,
        // into words 32–39, one character per word. The last-use block parses these words on the
        // next run. The write happens even when word 26 is not 1.
        char[] wky = btime.Date.ToString().ToCharArray();
        byte uVar = 0;
        ixx = 2;
        for (ushort w_read_adr = 32; w_read_adr <= 39; w_read_adr++)
        {
            u_smaxh = wky[ixx];
            o_splp_packet = ProtectValues.oSuperPro.RNBOsproWrite(62200, w_read_adr, ref u_smaxh, ref uVar);
            if (o_splp_packet != SP_TRUE)
            {
                MessageBox.Show("書き込みエラー。 SP_STATUS=" + o_splp_packet.ToString(),
                    "プロテクトエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (false);
            }
            ixx++;
        }
        return (true);
    }
}
