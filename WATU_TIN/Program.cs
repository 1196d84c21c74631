/*
 * Records the program folder and version, checks the license, runs the main window, and calls
 * end_logout once the message loop has returned.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WATU_TIN
{
    public partial class MainFrm
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            // システムのパス（プログラムのあるフォルダ）とバージョン
            GlobalObjects.gSysPath = Path.GetDirectoryName(Application.ExecutablePath);
            GlobalObjects.AppVer = Application.ProductVersion;

            // ライセンスの確認：認証できないときは ReadOnly で起動
            ProtectCPP.GetRegistry();
            ProtectValues.g_WebLicense = new AECLicense2.Class1();
            // A value of 0 in venvtype is what the code sets when check_start reports a negative
            // result.
            if (ProtectCPP.check_start() < 0) ProtectValues.venvtype = 0;

            MainFrm frm = new MainFrm();
            // 起動時に最新バージョンをチェック（IniRead が読んだ設定）
            frm.Shown += (s, e) =>
            {
                if (frm.起動時に最新バージョンをチェックCToolStripMenuItem.Checked)
                    frm.最新バージョンの確認UToolStripMenuItem_Click(frm, EventArgs.Empty);
            };
            Application.Run(frm);

            // This runs only after Application.Run returns, which is when the main form has
            // closed.
            ProtectCPP.end_logout(ProtectValues.ProtectType);
        }
    }
}
