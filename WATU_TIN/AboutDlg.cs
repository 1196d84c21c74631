/*
 * Version dialog whose label is filled on load with GlobalObjects.AppVer after a fixed "Ver"
 * prefix; OK or Esc closes it.
 */
using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public partial class AboutDlg : Form
    {
        /// <summary>
        /// AboutDlgのコンストラクタ
        /// </summary>
        public AboutDlg()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void AboutDlg_Load(object sender, EventArgs e)
        {
            lblVer.Text = "Ver" + GlobalObjects.AppVer;
        }
    }
}
