/*
 * Edits three lists of surcharge loads held by the owner MainFrm: point loads in d_syu, line loads
 * in d_sen and strip loads in d_obi, with their counts in d_cnt, each list in its own grid. Load
 * configures the grids with SetGrid and fills them with LoadGrid, and the add and delete buttons
 * change rows in whichever grid SenderGrid picks. On closing with OK, CheckGrid must pass for all
 * three grids before StoreGrid copies rows back and the counts are updated. The shared helpers
 * tell the grids apart by column count: six columns hold a start and end point, four hold one
 * point.
 */
using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 上載荷重ダイアログ（集中荷重・線荷重・帯状荷重）
    /// </summary>
    public partial class Dialog12 : Form
    {
        /// <summary>
        /// Dialog12のコンストラクタ
        /// </summary>
        public Dialog12()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog12_Load(object sender, EventArgs e)
        {
            SetGrid(AeC_GRID1, new string[] { "X", "Y", "荷重(kN)", "段階" });
            SetGrid(AeC_GRID2, new string[] { "X", "Y", "荷重(kN/m)", "段階" });
            SetGrid(AeC_GRID3, new string[] { "開始X", "開始Y", "終了X", "終了Y", "荷重(kN/m2)", "段階" });
            LoadGrid(AeC_GRID1, ((MainFrm)Owner).d_syu, ((MainFrm)Owner).d_cnt.syu);
            LoadGrid(AeC_GRID2, ((MainFrm)Owner).d_sen, ((MainFrm)Owner).d_cnt.sen);
            LoadGrid(AeC_GRID3, ((MainFrm)Owner).d_obi, ((MainFrm)Owner).d_cnt.obi);
        }

        // 座標・荷重は数値の列、最後の列は段階載荷番号（1～MAX_KJY）の選択
        private void SetGrid(Aec_Grid.AEC_GRID grid, string[] header)
        {
            int i;
            // The combo choices are joined with "|", e.g. with MAX_KJY = 3 the loop builds
            // "1|2|3".
            string stage = "1";
            for (i = 2; i <= GlobalObjects.MAX_KJY; i++) stage += "|" + i.ToString();

            grid.TopLeftHeaderCell.Value = "No";
            grid.Set_GridofRowCount_TxtAll(header.Length);
            // The last column becomes the stage combo box with width 80; every other column is
            // numeric, 110 wide, with the three-decimal format.
            grid.Set_GridofCol_ComboBox(header.Length - 1, stage, 1);
            for (i = 0; i < header.Length; i++)
            {
                grid.Columns[i].HeaderText = header[i];
                grid.Columns[i].Width = (i < header.Length - 1) ? 110 : 80;
                if (i < header.Length - 1) grid.Set_KetaMoji(i, "#0.000", true);
            }
        }

        // 列数が6なら帯状荷重（開始・終了位置）、4なら集中・線荷重（位置）
        private void LoadGrid(Aec_Grid.AEC_GRID grid, CJSK[] jsk, int cnt)
        {
            // n is 4 or 6 from SetGrid; the load sits in column n - 2 and the stage in n - 1, e.g.
            // columns 2 and 3 for a point load, 4 and 5 for a strip load.
            int n = grid.ColumnCount;
            // Only the first cnt entries of jsk are shown; cnt comes from d_cnt and indexes jsk
            // directly, so it must not exceed the array length.
            grid.RowCount = grid.AEC_RowCount = cnt;
            for (int i = 0; i < cnt; i++)
            {
                grid.Rows[i].Cells[0].Value = string.Format("{0:0.000}", jsk[i].sp.x);
                grid.Rows[i].Cells[1].Value = string.Format("{0:0.000}", jsk[i].sp.y);
                if (n == 6)
                {
                    grid.Rows[i].Cells[2].Value = string.Format("{0:0.000}", jsk[i].ep.x);
                    grid.Rows[i].Cells[3].Value = string.Format("{0:0.000}", jsk[i].ep.y);
                }
                grid.Rows[i].Cells[n - 2].Value = string.Format("{0:0.000}", jsk[i].kj);
                // 範囲外の段階は空欄で表示し、選び直してもらう
                if (jsk[i].d_sw >= 1 && jsk[i].d_sw <= GlobalObjects.MAX_KJY)
                    grid.Rows[i].Cells[n - 1].Value = jsk[i].d_sw.ToString();
            }
            // Row headers are renumbered 1 to the row count here and after each add or delete, so
            // they follow row positions.
            RowNo(grid);
        }

        private void RowNo(Aec_Grid.AEC_GRID grid)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                grid.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }
        }

        private Aec_Grid.AEC_GRID SenderGrid(object sender)
        {
            // Any sender other than the buttons for grids 1 and 2, including btnAdd3 and btnDel3,
            // falls through to AeC_GRID3.
            if (sender == btnAdd1 || sender == btnDel1) return AeC_GRID1;
            if (sender == btnAdd2 || sender == btnDel2) return AeC_GRID2;
            return AeC_GRID3;
        }

        //「追加」選択時：末尾に1行（段階は1）
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Aec_Grid.AEC_GRID grid = SenderGrid(sender);
            // StoreGrid writes jsk[i] for each row, so the row count is held at MAX_JSK here.
            if (grid.Rows.Count >= GlobalObjects.MAX_JSK)
            {
                MessageBox.Show(string.Format("荷重数が上限（{0}）に達しています。", GlobalObjects.MAX_JSK), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The new row's numeric cells start empty, so CheckGrid rejects OK until they are
            // filled; the stage is preset to "1" so the combo holds a valid choice.
            int i = grid.Rows.Add();
            grid.Rows[i].Cells[grid.ColumnCount - 1].Value = "1";
            RowNo(grid);
            grid.CurrentCell = grid[0, i];
            grid.Select();
        }

        //「削除」選択時：選択中の行を削除
        private void btnDel_Click(object sender, EventArgs e)
        {
            Aec_Grid.AEC_GRID grid = SenderGrid(sender);
            // CurrentRow is null when there is no current cell, e.g. in an empty grid, and Delete
            // then does nothing.
            if (grid.CurrentRow == null) return;
            grid.Rows.RemoveAt(grid.CurrentRow.Index);
            RowNo(grid);
        }

        //「OK」選択時
        private void Dialog12_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OKのときだけ書き戻す。キャンセルでは荷重に触れない
            if (DialogResult != DialogResult.OK) return;

            // 全項目必須
            if (!CheckGrid(AeC_GRID1) || !CheckGrid(AeC_GRID2) || !CheckGrid(AeC_GRID3))
            {
                // The || stops at the first grid with an empty cell, so only one warning appears,
                // and no grid is stored unless all three pass.
                e.Cancel = true;
                return;
            }

            // Each count is set from its grid after storing; array entries beyond the new count,
            // e.g. after deleting rows, are left as they were but fall outside d_cnt.
            StoreGrid(AeC_GRID1, ((MainFrm)Owner).d_syu);
            ((MainFrm)Owner).d_cnt.syu = AeC_GRID1.Rows.Count;
            StoreGrid(AeC_GRID2, ((MainFrm)Owner).d_sen);
            ((MainFrm)Owner).d_cnt.sen = AeC_GRID2.Rows.Count;
            StoreGrid(AeC_GRID3, ((MainFrm)Owner).d_obi);
            ((MainFrm)Owner).d_cnt.obi = AeC_GRID3.Rows.Count;
        }

        private bool CheckGrid(Aec_Grid.AEC_GRID grid)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                for (int j = 0; j < grid.ColumnCount; j++)
                {
                    // Every column must be non-empty, including the stage combo, so a stage left
                    // blank by LoadGrid for an out-of-range value is caught here.
                    if (Convert.ToString(grid.Rows[i].Cells[j].Value).Length == 0)
                    {
                        MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        grid.CurrentCell = grid[j, i];
                        grid.Select();
                        return false;
                    }
                }
            }
            return true;
        }

        private void StoreGrid(Aec_Grid.AEC_GRID grid, CJSK[] jsk)
        {
            int n = grid.ColumnCount;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                jsk[i].sp = new CPointD(GlobalObjects.conv_stod(grid.Rows[i].Cells[0].Value), GlobalObjects.conv_stod(grid.Rows[i].Cells[1].Value));
                // Four-column grids skip this, so point and line loads keep whatever end point
                // their entry already held.
                if (n == 6)
                {
                    jsk[i].ep = new CPointD(GlobalObjects.conv_stod(grid.Rows[i].Cells[2].Value), GlobalObjects.conv_stod(grid.Rows[i].Cells[3].Value));
                }
                jsk[i].kj = GlobalObjects.conv_stod(grid.Rows[i].Cells[n - 2].Value);
                // The stage is read back from the combo text, e.g. "2" gives d_sw = 2.
                jsk[i].d_sw = GlobalObjects.conv_stoi(Convert.ToString(grid.Rows[i].Cells[n - 1].Value));
            }
        }
    }
}
