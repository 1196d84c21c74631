/*
 * Shows each stage's start day and number of work days from the owner's d_kjy in a grid, and
 * writes them back only when the dialog closes with OK. Load builds one row per stage, up to
 * Math.Min(Nd, MAX_KJY). Closing first checks that every cell has a value; if one is empty, it
 * cancels the close and moves focus to that cell. Once all cells pass, it stores both columns as
 * rounded integers. Owner must be a MainFrm before Load runs, because both handlers cast it.
 */
using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 載荷工程ダイアログ（段階ごとの施工開始日と施工日数）
    /// </summary>
    public partial class Dialog6 : Form
    {
        /// <summary>
        /// Dialog6のコンストラクタ
        /// </summary>
        public Dialog6()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog6_Load(object sender, EventArgs e)
        {
            int i;

            AeC_GRID1.TopLeftHeaderCell.Value = "段階";
            // The column header, width and format lines below index Columns[0] and Columns[1], so
            // the grid must have at least two columns after this call.
            AeC_GRID1.Set_GridofRowCount_TxtAll(2);
            AeC_GRID1.Columns[0].HeaderText = "施工開始日(日)";
            AeC_GRID1.Columns[1].HeaderText = "施工日数(日)";
            AeC_GRID1.Columns[0].Width = 120;
            AeC_GRID1.Columns[1].Width = 120;

            // 行は使われている最大の段階（MainFrm が d_kjy.Nd に入れる）まで
            AeC_GRID1.RowCount = AeC_GRID1.AEC_RowCount = Math.Min(((MainFrm)Owner).d_kjy.Nd, GlobalObjects.MAX_KJY);
            // Row i is stage i+1: row 0 gets the header 第1段階 and is filled from k_ns[0] and
            // s_ns[0].
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                AeC_GRID1.Rows[i].HeaderCell.Value = string.Format("第{0}段階", i + 1);
                AeC_GRID1.Rows[i].Cells[0].Value = ((MainFrm)Owner).d_kjy.k_ns[i].ToString();
                AeC_GRID1.Rows[i].Cells[1].Value = ((MainFrm)Owner).d_kjy.s_ns[i].ToString();
            }
            AeC_GRID1.Set_KetaMoji(0, "#0", true);
            AeC_GRID1.Set_KetaMoji(1, "#0", true);

            // 段階が使われていなければ編集するものがない
            if (AeC_GRID1.Rows.Count > 0)
            {
                AeC_GRID1.CurrentCell = AeC_GRID1[0, 0];
            }
            else
            {
                // The [0, 0] indexer above needs at least one row, so an empty grid is only
                // disabled.
                AeC_GRID1.Enabled = false;
            }
        }

        //「OK」選択時
        private void Dialog6_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i, j;
            // OKのときだけ書き戻す。キャンセルでは d_kjy に触れない
            if (DialogResult != DialogResult.OK) return;

            // Every check runs before any write, so a rejected close leaves d_kjy unchanged;
            // Convert.ToString returns "" for a null cell, so null counts as empty.
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    if (Convert.ToString(AeC_GRID1.Rows[i].Cells[j].Value).Trim().Length == 0)
                    {
                        MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The indexer takes [column, row], so j comes before i.
                        AeC_GRID1.CurrentCell = AeC_GRID1[j, i];
                        AeC_GRID1.Select();
                        // The dialog stays open, and the user presses OK again after correcting
                        // the cell.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Math.Round rounds halves to even by default, so 2.5 is stored as 2 and 3.5 as 4.
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                ((MainFrm)Owner).d_kjy.k_ns[i] = (int)Math.Round(GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[0].Value));
                ((MainFrm)Owner).d_kjy.s_ns[i] = (int)Math.Round(GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[1].Value));
            }
        }
    }
}
