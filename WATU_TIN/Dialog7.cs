/*
 * Edits the number of calculation positions and each position's name and X coordinate, loaded from
 * the owner's d_cnt.ans, d_jkn.cal_nm and d_jkn.xx. Load puts the count in txtAns and calls
 * SetRows. Validating the count clamps it to 0..MAX_CALX and resizes the grid. When the dialog
 * closes with OK, the count is validated again, every row must have an X value, and then the
 * names, X values and row count are written back to the owner.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 計算位置ダイアログ（計算位置の名称とX座標）
    /// </summary>
    public partial class Dialog7 : Form
    {
        /// <summary>
        /// 開く前の計算位置の控え。MainFrm が入れ、OK以外で閉じたとき MainFrm が d_cnt.ans・
        /// d_jkn.cal_nm・d_jkn.xx に書き戻す
        /// </summary>
        public int Cd_cnt_ans;
        public string[] PNM;
        public double[] PXX;

        /// <summary>
        /// Dialog7のコンストラクタ
        /// </summary>
        public Dialog7()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog7_Load(object sender, EventArgs e)
        {
            AeC_GRID1.TopLeftHeaderCell.Value = "No";
            AeC_GRID1.Set_GridofRowCount_TxtAll(2);
            AeC_GRID1.Columns[0].HeaderText = "計算位置名称";
            AeC_GRID1.Columns[1].HeaderText = "X座標(m)";
            AeC_GRID1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AeC_GRID1.Columns[0].Width = 220;
            AeC_GRID1.Columns[1].Width = 130;
            AeC_GRID1.Set_KetaMoji(1, "#0.000", true);

            txtAns.Text = ((MainFrm)Owner).d_cnt.ans.ToString();
            SetRows(((MainFrm)Owner).d_cnt.ans);
        }

        // 計算位置数だけの行にする。増えた行は MainFrm の現在の値（初期値は空欄と 0）で埋める
        private void SetRows(int n)
        {
            // Rows below old keep whatever the user typed, and only added rows are filled.
            // Example: with 3 edited rows, raising the count to 5 fills rows 3 and 4 from cal_nm
            // and xx. Shrinking to 2 and growing back to 3 refills row 2 from MainFrm, so the edit
            // to row 2 is lost.
            int old = AeC_GRID1.Rows.Count;
            AeC_GRID1.RowCount = AeC_GRID1.AEC_RowCount = n;
            for (int i = old; i < n; i++)
            {
                AeC_GRID1.Rows[i].HeaderCell.Value = (i + 1).ToString();
                AeC_GRID1.Rows[i].Cells[0].Value = ((MainFrm)Owner).d_jkn.cal_nm[i];
                // Three decimals are shown, so 1.5 appears as 1.500.
                AeC_GRID1.Rows[i].Cells[1].Value = string.Format("{0:0.000}", ((MainFrm)Owner).d_jkn.xx[i]);
            }
            AeC_GRID1.Enabled = n > 0;
        }

        //コントロール入力制御（計算位置数は 0～MAX_CALX）
        private void txtAns_Validating(object sender, CancelEventArgs e)
        {
            // -3 becomes 0, and any value above MAX_CALX becomes MAX_CALX; the box is rewritten to
            // show the clamped number.
            int n = Math.Max(0, Math.Min(GlobalObjects.MAX_CALX, GlobalObjects.conv_stoi(txtAns.Text)));
            txtAns.Text = n.ToString();
            // The grid is resized only when the count changes, so rows that are already there keep
            // their edits.
            if (n != AeC_GRID1.Rows.Count) SetRows(n);
        }

        //「OK」選択時
        private void Dialog7_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i;
            // OKのときだけ書き戻す。キャンセルでは MainFrm が控えで元に戻す
            if (DialogResult != DialogResult.OK) return;

            // Called directly so that a count typed but never validated by a focus change is
            // clamped and the rows resized before the checks.
            txtAns_Validating(txtAns, new CancelEventArgs());
            // X座標は必須（名称は空でもよい）
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                // Only column 1, X, is checked.
                if (Convert.ToString(AeC_GRID1.Rows[i].Cells[1].Value).Trim().Length == 0)
                {
                    MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AeC_GRID1.CurrentCell = AeC_GRID1[1, i];
                    AeC_GRID1.Select();
                    e.Cancel = true;
                    return;
                }
            }

            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                ((MainFrm)Owner).d_jkn.cal_nm[i] = Convert.ToString(AeC_GRID1.Rows[i].Cells[0].Value).Trim();
                ((MainFrm)Owner).d_jkn.xx[i] = GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[1].Value);
            }
            ((MainFrm)Owner).d_cnt.ans = AeC_GRID1.Rows.Count;
        }
    }
}
