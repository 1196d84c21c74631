/*
 * Edits the name and effective unit weight of each block held by the owner MainFrm's kidBlock.
 * Dialog10_Load copies each block into one grid row, and Dialog10_FormClosing writes the rows back
 * by the same index when the dialog closes with OK, so row i stands for block i in both loops.
 */
using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 切土編集ダイアログ
    /// </summary>
    public partial class Dialog10 : Form
    {
        /// <summary>
        /// Dialog10のコンストラクタ
        /// </summary>
        public Dialog10()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog10_Load(object sender, EventArgs e)
        {
            int i;
            CBlockZokusei block_z;

            AeC_GRID1.TopLeftHeaderCell.Value = "No";
            AeC_GRID1.Set_GridofRowCount_TxtAll(2);
            AeC_GRID1.Columns[0].HeaderText = "切土名称";
            AeC_GRID1.Columns[1].HeaderText = "有効重量(kN/m3)";
            AeC_GRID1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AeC_GRID1.Columns[0].Width = 240;
            AeC_GRID1.Columns[1].Width = 150;

            // 行は kidBlock の数だけ（行番号 i がブロック番号）
            AeC_GRID1.RowCount = AeC_GRID1.AEC_RowCount = ((MainFrm)Owner).kidBlock.GetCount();
            // Rows.Count was just set to GetCount(), so with 3 blocks the loop reads blocks 0 to 2
            // and labels their rows [K1] to [K3].
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                block_z = ((MainFrm)Owner).kidBlock.GetZokusei(i);
                AeC_GRID1.Rows[i].HeaderCell.Value = string.Format("[K{0}]", i + 1);
                AeC_GRID1.Rows[i].Cells[0].Value = block_z.GetName();
                // The weight is shown as text with three decimals, e.g. 18 becomes "18.000"; the
                // closing handler parses it back with conv_stod.
                AeC_GRID1.Rows[i].Cells[1].Value = string.Format("{0:0.000}", block_z.GetYJ());
            }
            AeC_GRID1.Set_KetaMoji(1, "#0.000", true);

            // With no blocks there is no cell [0,0] to select, so the grid is disabled instead.
            if (AeC_GRID1.Rows.Count > 0)
            {
                AeC_GRID1.CurrentCell = AeC_GRID1[0, 0];
            }
            else
            {
                AeC_GRID1.Enabled = false;
            }
        }

        //「OK」選択時
        private void Dialog10_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i;
            // OKのときだけ書き戻す。キャンセルでは kidBlock に触れない
            if (DialogResult != DialogResult.OK) return;

            // 有効重量は必須（名称は空でもよい）
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                // Convert.ToString turns a null cell into an empty string, so a cell that was
                // never filled and one that was cleared both fail here.
                if (Convert.ToString(AeC_GRID1.Rows[i].Cells[1].Value).Length == 0)
                {
                    MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AeC_GRID1.CurrentCell = AeC_GRID1[1, i];
                    AeC_GRID1.Select();
                    // Cancelling keeps the dialog open on the empty cell, and returning here
                    // leaves every block unchanged until all rows pass.
                    e.Cancel = true;
                    return;
                }
            }

            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                CBlockZokusei block_z = ((MainFrm)Owner).kidBlock.GetZokusei(i);
                block_z.SetName(Convert.ToString(AeC_GRID1.Rows[i].Cells[0].Value).Trim());
                block_z.SetYJ(GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[1].Value));
            }
        }
    }
}
