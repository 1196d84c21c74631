/*
 * Maintains NetKey.DAT in the system folder. The file holds a single Shift_JIS line, passed
 * through g_WebLicense.ProtectedString and UnProtectedString and split on the full-width '＊' into
 * six fields: program number, NIC text, a deadline, a last-use time (both compared as seconds
 * since 1970 in local time), an ON/OFF flag and a year/month/day date. NetKey_Create writes an OFF
 * record and NetKey_On flips it to ON. NetKey_Check validates an ON record and grants a one-time
 * pass by setting venvtype to 1, and NetKey_LCheck revalidates it and moves the last-use time
 * forward. NetKey_Avoid and NetKey_Limit only read the deadline field.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace Wsks_xxx
{
  //ネットワーク処理用のクラス
  public static class NetCheck
    {
        /// <summary>
        /// Returns 1 after granting the pass and -1 when validation fails; the file is deleted
        /// unless the only failure was an unusable network. Returns -2 when the file is missing,
        /// unreadable, malformed or OFF, or cannot be rewritten. No path returns 0.
        /// </summary>
        public static int NetKey_Check()
        {//回線障害での暫定回避処理(返値=0:回線エラー、1:正常利用、-1:エラー終了、-2:規定外、-3:一旦終了）
                    Boolean bl_ret = false;
                    int ck_ret;
                    int i;
                    string sys_path = GlobalObjects.gSysPath;
                    // gSysPath must already be set, because a null path throws here outside any
                    // try block.
                    if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
                    string l_data;
                    try
                    {
                        l_data = "";
                        // Shift_JIS で読み取る.
                        using (StreamReader sr = new StreamReader(sys_path + "NetKey.DAT", Encoding.GetEncoding("Shift_JIS")))
                        {
                            // Only the first line is used; anything after it is ignored.
                            l_data = sr.ReadLine();
                        }
                    }
                    catch //（エラー処理）
                    {
                        MessageBox.Show("認証を回避する情報がありません。", "ステータス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return -2;			//エラー終了
                    }
                    l_data = global::ProtectValues.g_WebLicense.UnProtectedString(l_data);
                    // Unlike NetKey_LCheck, an empty decoded record leaves the file in place.
                    if (l_data == "")
                        return -2;
	                string[] l_buf = l_data.Split('＊');
	                // A record with fewer than six fields is rejected, and any extra fields are
	                // ignored.
	                if (l_buf.Length < 6) return -2;
	                int l_prgnum = 0;
	                // Non-numeric text in fields 0, 2 or 3 throws FormatException from Parse,
	                // which this method does not catch.
	                if (l_buf[0] != "")
		                l_prgnum = int.Parse(l_buf[0]);
	                string l_nic = l_buf[1];
	                long l_len = 0;
	                if (l_buf[2] != "")
		                l_len = long.Parse(l_buf[2]);
	                long l_lusedate = 0;
	                if(l_buf[3] != "")
		                l_lusedate = long.Parse(l_buf[3]);

	                // Only the exact text ON enables the pass. An OFF record, as written by
	                // NetKey_Create, ends here with a warning and -2.
	                if (l_buf[4] == "ON")
		                bl_ret = true;
	                string l_smonth = l_buf[5];

	                if (bl_ret == false)
	                {
		                MessageBox.Show("通信回線は正常です。認証回避の処理は停止しました。", "ステータス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		                return -2;
	                }

	                DateTime _baseTime = new DateTime( 1970, 1, 1, 0, 0, 0 );
	                // This is local time in whole seconds since 1970-01-01, rounded to the nearest
	                // second by adding 0.5 before truncating: 99.4 s gives 99 and 99.6 s gives
	                // 100.
	                long CurDate = (long)((DateTime.Now - _baseTime).TotalSeconds + 0.5);
	                // A deadline of 0, as stored by NetKey_Create("0"), is replaced by now plus
	                // 86,400 seconds, capped at 23:59:59 on the field-5 date. Example: with now =
	                // 1,000,000 and a cap of 1,050,000, the value 1,086,400 is cut to 1,050,000.
	                // Field 5 must hold three numeric parts separated by '/', or Parse or the
	                // index throws.
	                if (l_len == 0)
	                {
		                l_len = CurDate + 24 * 60 * 60;
		                string[] l_bufdate = l_smonth.Split('/');
		                long l_llen = (long)((new DateTime(int.Parse(l_bufdate[0]), int.Parse(l_bufdate[1]), int.Parse(l_bufdate[2]),
			                23, 59, 59) - _baseTime).TotalSeconds + 0.5);
		                if (l_len > l_llen)	l_len = l_llen;
	                }

	                ck_ret = 1;				//正常利用
	                // 30 days is 2,592,000 seconds, measured from the last-use time in field 3.
	                // These checks mark -2 instead of returning, so the remaining rules still run
	                // before the single decision below.
	                if (CurDate - l_lusedate > 30 * 24 * 60 * 60)	//登録から30日
	                    ck_ret = -2;
	                // The literal 221 equals HaspCheck.ProgramNum, which is what the rewrite below
	                // stores.
	                if (l_prgnum != 221)					//プログラム番号
		                ck_ret = -2;
	                String l_mname = "", l_macbuf = "";
	                int l_io;
	                l_io = global::ProtectValues.g_WebLicense.Get_Nic(ref l_mname, ref l_macbuf);
	                // Get_Nic fills l_macbuf with a colon-separated string. Each non-empty piece
	                // is searched case-insensitively inside the stored NIC text, and one hit is
	                // enough: stored "AA:BB" and current "bb:CC" match on "bb".
	                string[] a_mac = l_macbuf.Split (':');
	                int l_ico = 0;

	                // An empty stored NIC field never matches.
	                if (l_nic != "" )
	                {
		                for(i = 0; i < a_mac.Length ;i++)
		                {
			                string l_nw_mac = a_mac[i];

			                if (l_nw_mac == "") continue;
			                if (l_nic.IndexOf(l_nw_mac,System.StringComparison.OrdinalIgnoreCase) >= 0)
				                {
					                l_ico = 1;
					                break;
				                }
		                }
	                }
	                if (l_ico == 0)	//MAC￥Address
	                {
		                // With no match, a negative Get_Nic result aborts at once with -1 and
		                // keeps the file. A non-negative result marks the record invalid instead.
		                if (l_io < 0)
		                {
			                MessageBox.Show("ネットワークが有効ではありません。回避処理を中止します。", "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return -1;
		                }
		                ck_ret = -2;
	                }

	                // Rejects a last-use time ahead of the current clock, and a deadline already
	                // passed, including one just computed above.
	                if (l_lusedate > CurDate)		//システム日付判定(今より未来）
		                ck_ret = -2;
	                if (l_len < CurDate)				//遊びの期限切れ
		                ck_ret = -2;
	                // Every failure that reaches this point deletes the file, ignoring any delete
	                // error, and returns -1, so the same record cannot be tried again.
	                if (ck_ret == -2)		//異常
	                {
		                try
		                {
		                    File.Delete(sys_path + "NetKey.DAT");
		                }
		                catch
		                {

		                }
		                MessageBox.Show("登録情報に異常があるか利用期限を超過しました。回避処理を中止します。", "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
		                return -1;
	                }

	                //どうかいけ！
	                try
	                {
	                    using (StreamWriter sw = new StreamWriter(sys_path + "NetKey.DAT",false,Encoding.GetEncoding("Shift_JIS")))
	                    {
		                    // The rewrite keeps the NIC text and date, and stores the possibly new
		                    // deadline plus now as the last-use time. Because the deadline is no
		                    // longer 0, later calls keep the window fixed instead of extending it.
		                    l_data = string.Format("{0}＊{1}＊{2}＊{3}＊ON＊{4}", HaspCheck.ProgramNum, l_nic, l_len, CurDate, l_buf[5]);
                            sw.WriteLine(global::ProtectValues.g_WebLicense.ProtectedString(l_data));
	                    }
	                }
	                catch//エラー処理
	                {
                        MessageBox.Show("データファイルを開けません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		                // If the rewrite fails, nothing else changes: venvtype and LMDate keep
		                // their previous values.
		                return -2;			//エラー終了
	                }

	                // Copies the record date into YMSChk.LMDate and sets venvtype to 1. Later
	                // logouts then use mode 1, and end_logout acts on types 2 and 99.
	                YMSChk.LMDate = l_smonth;
	                MessageBox.Show("認証サーバーに障害があるとして認証を回避しました。", "認証回避", MessageBoxButtons.OK, MessageBoxIcon.Warning);
	                global::ProtectValues.venvtype = 1;  //しかたない。1回だけ
	                return 1;
        }
        /// <summary>
        /// Revalidates an existing record without checking the ON flag, NIC or program number, and
        /// returns only 1 or -1. A deadline of 0 is less than now, so an untouched
        /// NetKey_Create("0") record is deleted here as expired.
        /// </summary>
        public static int NetKey_LCheck()
        {//暫定回避処理の回線ｸﾞﾘｰﾝ(返値=0:回線エラー、1:正常利用、-1:エラー終了、-2:規定外）
            int ck_ret = -1;						//エラー終了
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            string l_data;
            try
            {
                l_data = "";
                // Shift_JIS で読み取る.
                using (StreamReader sr = new StreamReader(sys_path + "NetKey.DAT", Encoding.GetEncoding("Shift_JIS")))
                {
                    l_data = sr.ReadLine();
                }
            }
            catch//（エラー処理）
            {
                MessageBox.Show("認証を回避する情報がありません。", "ステータス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ck_ret;			//エラー終了
            }
            l_data = global::ProtectValues.g_WebLicense.UnProtectedString(l_data);
            // Empty decoded data deletes the file, while fewer than six fields returns -1 and
            // keeps it.
            if (l_data == "")
            {
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {
                }
                return ck_ret;
            }
            string[] l_buf = l_data.Split('＊');
            if (l_buf.Length < 6) return ck_ret;
            long l_len = 0, l_lusedate = 0;
            if (l_buf[2] != "")
                l_len = long.Parse(l_buf[2]);
            if (l_buf[3] != "")
                l_lusedate = long.Parse(l_buf[3]);
            DateTime _baseTime = new DateTime(1970, 01, 01, 0, 0, 0);
            long CurDate = (long)((DateTime.Now - _baseTime).TotalSeconds + 0.5);
            // The checks run in order: deadline, then a future last-use time, then the 30-day
            // rule. Each failure deletes the file and shows its own message.
            if (l_len < CurDate)				//遊びの期限切れ
            {
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {
                }
                MessageBox.Show("利用期限を超過しました。", "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ck_ret;			//エラー終了
            }
            if (l_lusedate > CurDate)		//システム日付判定(今より未来）
            {
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {
                }
                MessageBox.Show("登録情報に異常があるか利用期限を超過しました。", "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ck_ret;			//エラー終了
            }
            if (CurDate - l_lusedate > 30 * 24 * 60 * 60)	//登録から30日
            {
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {
                }
                MessageBox.Show("認証回避の期限を超過しました。", "認証エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ck_ret;			//エラー終了
            }

            try
            {
                using (StreamWriter sw = new StreamWriter(sys_path + "NetKey.DAT", false,Encoding.GetEncoding("Shift_JIS")))
                {
                    // Fields 0 to 2 and field 5 are copied verbatim and the flag is forced to ON,
                    // so only the last-use time moves forward. This keeps the 30-day rule measured
                    // from the most recent successful check.
                    l_data = string.Format("{0}＊{1}＊{2}＊{3}＊ON＊{4}", l_buf[0], l_buf[1], l_buf[2], CurDate, l_buf[5]);
                    sw.WriteLine(global::ProtectValues.g_WebLicense.ProtectedString(l_data));
                }

            }
            catch//エラー処理
            {
                // A failed rewrite returns -1 without a message and leaves the old record in
                // place.
                return ck_ret;			//エラー終了
            }

            return 1;			//オンライン
        }
        /// <summary>
        /// Returns true only for a readable, non-empty record with at least six fields whose
        /// deadline is non-empty and non-zero. That means NetKey_Check has already replaced a 0
        /// deadline, or the record was recreated with a non-zero limit. A non-numeric deadline
        /// throws from long.Parse.
        /// </summary>
        public static Boolean NetKey_Avoid()
        {
            Boolean blret = false;
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            string l_data;
            try
            {
                l_data = "";
                // Shift_JIS で読み取る.
                using (StreamReader sr = new StreamReader(sys_path + "NetKey.DAT", Encoding.GetEncoding("Shift_JIS")))
                {
                    l_data = sr.ReadLine();
                }
            }
            catch//（エラー処理）
            {
                return blret;
            }
            l_data = global::ProtectValues.g_WebLicense.UnProtectedString(l_data);
            if (l_data == "")
                return blret;
            string[] l_buf = l_data.Split('＊');
            if (l_buf.Length < 6) return blret;
            if (l_buf[2] == "") return blret;
            if (long.Parse(l_buf[2]) == 0) return blret;
            return true;
        }
        /// <summary>
        /// Flips an existing record to ON and keeps every other field as read. A missing file, a
        /// short record or a write error does nothing, while an empty decoded record deletes the
        /// file. get_key calls this when the web login returns -99.
        /// </summary>
        public static void NetKey_On()
        {
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            string l_data;
            try
            {
                l_data = "";
                // Shift_JIS で読み取る.
                using (StreamReader sr = new StreamReader(sys_path + "NetKey.DAT", Encoding.GetEncoding("Shift_JIS")))
                {
                    l_data = sr.ReadLine();
                }
            }
            catch//（エラー処理）
            {
                return;
            }
            l_data = global::ProtectValues.g_WebLicense.UnProtectedString(l_data);
            if (l_data == "")
            {
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {
                }
                return;
            }
            string[] l_buf = l_data.Split('＊');
            if (l_buf.Length < 6) return;
            try
            {
                using (StreamWriter sw = new StreamWriter(sys_path + "NetKey.DAT", false,Encoding.GetEncoding("Shift_JIS")))
                {
                    l_data = string.Format("{0}＊{1}＊{2}＊{3}＊ON＊{4}", l_buf[0], l_buf[1], l_buf[2], l_buf[3], l_buf[5]);
                    sw.WriteLine(global::ProtectValues.g_WebLicense.ProtectedString(l_data));
                }
            }
            catch//（エラー処理）
            {
                return;
            }
        }
        /// <summary>
        /// Returns the raw deadline text, or "0" when the file is missing, empty after decoding,
        /// short or has an empty deadline. end_logout passes this value to NetKey_Create so a
        /// recreated record keeps its deadline.
        /// </summary>
        public static string NetKey_Limit()
        {
            string retstr = "0";
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            string l_data;
            try
            {
                l_data = "";
                // Shift_JIS で読み取る.
                using (StreamReader sr = new StreamReader(sys_path + "NetKey.DAT", Encoding.GetEncoding("Shift_JIS")))
                {
                    l_data = sr.ReadLine();
                }
            }
            catch//（エラー処理）
            {
                return retstr;
            }
            l_data = global::ProtectValues.g_WebLicense.UnProtectedString(l_data);
            if (l_data == "")
            {
                try
                {
                    File.Delete(sys_path + @"NetKey.DAT");
                }
                catch
                {
                }
                return retstr;
            }
            string[] l_buf = l_data.Split('＊');
            if (l_buf.Length < 6) return retstr;
            if (l_buf[2] != "")
                retstr = l_buf[2];
            return retstr;
        }
        /// <summary>
        /// Overwrites the file with a record built from the program number, the current Get_Nic
        /// colon string, LMT as the deadline, now as the last-use time and YMSChk.LMDate as the
        /// date. The Get_Nic result code is ignored and write errors are swallowed. Passing "0"
        /// leaves the deadline for NetKey_Check to compute.
        /// </summary>
        public static void NetKey_Create(string LMT)
        {
            String a_mac = "";
            string sys_path = GlobalObjects.gSysPath;
            if (!sys_path.EndsWith(@"\")) { sys_path = sys_path + @"\"; }
            String l_names = "";
            global::ProtectValues.g_WebLicense.Get_Nic (ref l_names,ref a_mac);
            DateTime _baseTime = new DateTime(1970, 01, 01, 0, 0, 0);
            long CurDate = (long)((DateTime.Now - _baseTime).TotalSeconds + 0.5);
            try
            {
                using (StreamWriter sw = new StreamWriter(sys_path + "NetKey.DAT", false,Encoding.GetEncoding("Shift_JIS")))
                {

                    // The flag is written as OFF, so NetKey_On must run before NetKey_Check will
                    // accept this record.
                    string ls = string.Format("{0}＊{1}＊{2}＊{3}＊OFF＊{4}", HaspCheck.ProgramNum, a_mac, LMT, CurDate, YMSChk.LMDate);
                    sw.WriteLine(global::ProtectValues.g_WebLicense.ProtectedString(ls));
                }
            }
            catch
            {
                return;			//エラー終了
            }
        }
    }
}
