/*
 * Edits the name, effective unit weight and staged-loading number of each embankment block held by
 * the owner MainFrm's modBlock. Load fills one grid row per block, with the row index equal to the
 * block index. Closing with OK checks the weight and stage columns and then writes all three
 * columns back. Both handlers cast Owner, so the dialog must be shown with a MainFrm owner.
 */
using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 盛土編集ダイアログ
    /// </summary>
    public partial class Dialog1 : Form
    {
        /// <summary>
        /// Dialog1のコンストラクタ
        /// </summary>
        public Dialog1()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog1_Load(object sender, EventArgs e)
        {
            int i;
            CBlockZokusei block_z;

            AeC_GRID1.TopLeftHeaderCell.Value = "No";
            AeC_GRID1.Set_GridofRowCount_TxtAll(3);
            // 段階載荷番号は 1～MAX_KJY の中から選ぶ
            string stage = "1";
            // With MAX_KJY 3 this gives "1|2|3"; if MAX_KJY is below 2 the only choice is "1".
            for (i = 2; i <= GlobalObjects.MAX_KJY; i++) stage += "|" + i.ToString();
            AeC_GRID1.Set_GridofCol_ComboBox(2, stage, 1);

            AeC_GRID1.Columns[0].HeaderText = "盛土名称";
            AeC_GRID1.Columns[1].HeaderText = "有効重量(kN/m3)";
            AeC_GRID1.Columns[2].HeaderText = "段階載荷番号";
            AeC_GRID1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AeC_GRID1.Columns[0].Width = 240;
            AeC_GRID1.Columns[1].Width = 150;
            AeC_GRID1.Columns[2].Width = 120;

            // 行は modBlock の数だけ（行番号 i がブロック番号）
            AeC_GRID1.RowCount = AeC_GRID1.AEC_RowCount = ((MainFrm)Owner).modBlock.GetCount();
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                block_z = ((MainFrm)Owner).modBlock.GetZokusei(i);
                AeC_GRID1.Rows[i].HeaderCell.Value = string.Format("[M{0}]", i + 1);
                AeC_GRID1.Rows[i].Cells[0].Value = block_z.GetName();
                // The weight is shown with three decimals, so 18 is displayed as "18.000".
                AeC_GRID1.Rows[i].Cells[1].Value = string.Format("{0:0.000}", block_z.GetYJ());
                // 範囲外の段階は空欄で表示し、選び直してもらう
                if (block_z.Getd_sw() >= 1 && block_z.Getd_sw() <= GlobalObjects.MAX_KJY)
                    AeC_GRID1.Rows[i].Cells[2].Value = block_z.Getd_sw().ToString();
            }
            AeC_GRID1.Set_KetaMoji(1, "#0.000", true);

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
        private void Dialog1_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i, j;
            // OKのときだけ書き戻す。キャンセルでは modBlock に触れない
            if (DialogResult != DialogResult.OK) return;

            // 有効重量と段階載荷番号は必須（名称は空でもよい）
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                for (j = 1; j < 3; j++)
                {
                    // Convert.ToString turns a null cell into an empty string, so cells that were
                    // never set fail this check too.
                    if (Convert.ToString(AeC_GRID1.Rows[i].Cells[j].Value).Length == 0)
                    {
                        MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        AeC_GRID1.CurrentCell = AeC_GRID1[j, i];
                        AeC_GRID1.Select();
                        // Cancelling the close keeps the dialog open with focus on the first empty
                        // cell; no block has been changed yet, because writing back happens only
                        // after every row passes.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                CBlockZokusei block_z = ((MainFrm)Owner).modBlock.GetZokusei(i);
                // Names are trimmed before storing; an empty name is allowed.
                block_z.SetName(Convert.ToString(AeC_GRID1.Rows[i].Cells[0].Value).Trim());
                block_z.SetYJ(GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[1].Value));
                block_z.Setd_sw(GlobalObjects.conv_stoi(Convert.ToString(AeC_GRID1.Rows[i].Cells[2].Value)));
            }
        }
    }
}
