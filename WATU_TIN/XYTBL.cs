/*
 * Edits the owner's boundary points, boundary lines and terrain lines as three two-column grids.
 * The Owner must be a MainFrm, since every handler casts it. Each time the dialog becomes visible,
 * the grids are rebuilt from Sokuten, d_Line and O_Line. The count boxes resize their grid when
 * validated. Closing with OK validates the counts and checks every cell, then writes counts and
 * values back to the owner. Closing any other way writes nothing here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 一覧表編集ダイアログ（境界点の座標、境界線・地形線の始点と終点の点番号）
    /// </summary>
    public partial class XYTBL : Form
    {
        /// <summary>
        /// 開く前の境界点・境界線・地形線の控え。MainFrm が表示のたびに入れ、OK以外で閉じたとき
        /// MainFrm が Sokuten・d_Line・O_Line に書き戻す
        /// </summary>
        public int Cd_cnt_pnt;
        public double[] PXX;
        public double[] PYY;
        public int Cd_cnt_lin;
        public int[] Cd_lin_sp;
        public int[] Cd_lin_ep;
        public int Cd_cnt_kat;
        public int[] CO_lin_sp;
        public int[] CO_lin_ep;

        /// <summary>
        /// XYTBLのコンストラクタ（MainFrm が一度だけ作り、表示を繰り返す）
        /// </summary>
        public XYTBL()
        {
            InitializeComponent();

            // Point coordinates display with three decimals, and the line grids display whole
            // point numbers.
            SetGrid(grdPnt, "X座標(m)", "Y座標(m)", "#0.000");
            SetGrid(grdLin, "始点", "終点", "#0");
            SetGrid(grdKat, "始点", "終点", "#0");
        }

        // 2列の表（行見出しは点・線の番号）
        private void SetGrid(Aec_Grid.AEC_GRID grid, string name1, string name2, string format)
        {
            grid.TopLeftHeaderCell.Value = "No";
            grid.Set_GridofRowCount_TxtAll(2);
            grid.Columns[0].HeaderText = name1;
            grid.Columns[1].HeaderText = name2;
            grid.Columns[0].Width = 140;
            grid.Columns[1].Width = 140;
            grid.Set_KetaMoji(0, format, true);
            grid.Set_KetaMoji(1, format, true);
        }

        //コントロールの初期化（表示のたびに現在のデータから作り直す）
        private void XYTBL_VisibleChanged(object sender, EventArgs e)
        {
            int i;
            // VisibleChanged also fires when the dialog hides, and returning early then keeps the
            // grids as they were.
            if (!Visible) return;

            txtPnt.Text = ((MainFrm)Owner).Sokuten.GetCount().ToString();
            txtLin.Text = ((MainFrm)Owner).d_Line.GetCount().ToString();
            txtKat.Text = ((MainFrm)Owner).O_Line.GetCount().ToString();
            // RowCount and AEC_RowCount are set together here and in SetLines and SetRows, so the
            // two always match.
            grdPnt.RowCount = grdPnt.AEC_RowCount = ((MainFrm)Owner).Sokuten.GetCount();
            for (i = 0; i < grdPnt.Rows.Count; i++)
            {
                CPointD pt = ((MainFrm)Owner).Sokuten.GetZokusei(i).GetPoint();
                grdPnt.Rows[i].HeaderCell.Value = (i + 1).ToString();
                grdPnt.Rows[i].Cells[0].Value = string.Format("{0:0.000}", pt.x);
                grdPnt.Rows[i].Cells[1].Value = string.Format("{0:0.000}", pt.y);
            }
            SetLines(grdLin, ((MainFrm)Owner).d_Line);
            SetLines(grdKat, ((MainFrm)Owner).O_Line);

            // An empty grid is disabled so no cell can be edited.
            grdPnt.Enabled = grdPnt.Rows.Count > 0;
            grdLin.Enabled = grdLin.Rows.Count > 0;
            grdKat.Enabled = grdKat.Rows.Count > 0;
            tabControl1.SelectedIndex = 0;
        }

        // 線の始点・終点は 1 からの点番号で表示する
        private void SetLines(Aec_Grid.AEC_GRID grid, CLine line)
        {
            grid.RowCount = grid.AEC_RowCount = line.GetCount();
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                grid.Rows[i].HeaderCell.Value = (i + 1).ToString();
                // Stored point indexes start at 0 and are shown from 1, so a stored 0 appears as
                // 1. FormClosing subtracts 1 again when writing back.
                grid.Rows[i].Cells[0].Value = (line.GetZokusei(i).GetPnoSt() + 1).ToString();
                grid.Rows[i].Cells[1].Value = (line.GetZokusei(i).GetPnoEd() + 1).ToString();
            }
        }

        // 点数・線数だけの行にする。増えた行は空欄
        private void SetRows(Aec_Grid.AEC_GRID grid, int n)
        {
            // Shrinking drops trailing rows, while rows that remain keep their values. New rows
            // only get a header. For example, going from 3 to 5 rows labels rows 4 and 5 and
            // leaves their cells blank, which ChkGrid later rejects on OK.
            int old = grid.Rows.Count;
            grid.RowCount = grid.AEC_RowCount = n;
            for (int i = old; i < n; i++)
            {
                grid.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }
            grid.Enabled = n > 0;
        }

        //コントロール入力制御（点数・線数は 0～上限）
        private void txtCnt_Validating(object sender, CancelEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            Aec_Grid.AEC_GRID grid = txt == txtPnt ? grdPnt : txt == txtLin ? grdLin : grdKat;
            int max = txt == txtPnt ? ((MainFrm)Owner).Sokuten.GetMaxCount() : ((MainFrm)Owner).d_Line.GetMaxCount();
            // The typed count is clamped into 0..max. With max 100, an entry of 150 becomes 100
            // and -3 becomes 0.
            int n = Math.Max(0, Math.Min(max, GlobalObjects.conv_stoi(txt.Text)));
            txt.Text = n.ToString();
            // The grid is resized only when the count changed, so re-validating the same number
            // keeps the edited cells.
            if (n != grid.Rows.Count) SetRows(grid, n);
        }

        //「OK」選択時
        private void XYTBL_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i;
            // OKのときだけ点数・線数とともに書き戻す。キャンセルでは MainFrm が控えで元に戻す
            if (DialogResult != DialogResult.OK) return;

            // All three counts are validated first, so a count typed but not yet committed still
            // resizes its grid before the checks run.
            txtCnt_Validating(txtPnt, new CancelEventArgs());
            txtCnt_Validating(txtLin, new CancelEventArgs());
            txtCnt_Validating(txtKat, new CancelEventArgs());
            // The point grid passes -1, so only blank cells are checked there. Both line grids are
            // checked against the final point count, so lowering the point count makes higher
            // point numbers in the lines invalid. Checking stops at the first grid that fails.
            if (!ChkGrid(tabPnt, grdPnt, -1) || !ChkGrid(tabLin, grdLin, grdPnt.Rows.Count) || !ChkGrid(tabKat, grdKat, grdPnt.Rows.Count))
            {
                // Cancelling the close keeps the dialog open on the bad cell so it can be
                // corrected.
                e.Cancel = true;
                return;
            }

            ((MainFrm)Owner).Sokuten.SetCount(grdPnt.Rows.Count);
            ((MainFrm)Owner).d_Line.SetCount(grdLin.Rows.Count);
            ((MainFrm)Owner).O_Line.SetCount(grdKat.Rows.Count);

            // Counts are set on the owner's collections before any row is written.
            for (i = 0; i < grdPnt.Rows.Count; i++)
            {
                ((MainFrm)Owner).Sokuten.GetZokusei(i).SetPoint(new CPointD(GlobalObjects.conv_stod(grdPnt.Rows[i].Cells[0].Value), GlobalObjects.conv_stod(grdPnt.Rows[i].Cells[1].Value)));
            }
            for (i = 0; i < grdLin.Rows.Count; i++)
            {
                ((MainFrm)Owner).d_Line.GetZokusei(i).SetPnoSt(GlobalObjects.conv_stoi(Convert.ToString(grdLin.Rows[i].Cells[0].Value)) - 1);
                ((MainFrm)Owner).d_Line.GetZokusei(i).SetPnoEd(GlobalObjects.conv_stoi(Convert.ToString(grdLin.Rows[i].Cells[1].Value)) - 1);
            }
            for (i = 0; i < grdKat.Rows.Count; i++)
            {
                ((MainFrm)Owner).O_Line.GetZokusei(i).SetPnoSt(GlobalObjects.conv_stoi(Convert.ToString(grdKat.Rows[i].Cells[0].Value)) - 1);
                ((MainFrm)Owner).O_Line.GetZokusei(i).SetPnoEd(GlobalObjects.conv_stoi(Convert.ToString(grdKat.Rows[i].Cells[1].Value)) - 1);
            }
        }

        // 空欄と、pnt_cnt >= 0 のときは 1～pnt_cnt 以外の点番号を探し、あればそのセルへ移る
        private bool ChkGrid(TabPage page, Aec_Grid.AEC_GRID grid, int pnt_cnt)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Convert.ToString of a null cell value returns an empty string, so a
                    // never-filled cell counts as blank.
                    string s = Convert.ToString(grid.Rows[i].Cells[j].Value).Trim();
                    int pno = GlobalObjects.conv_stoi(s);
                    // With pnt_cnt 5, an entry of "7" or "0" is rejected. With pnt_cnt -1, only
                    // the blank test applies.
                    if (s.Length == 0 || (pnt_cnt >= 0 && (pno < 1 || pno > pnt_cnt)))
                    {
                        if (s.Length == 0)
                            MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show(string.Format("点番号は 1～{0} で入力してください。", pnt_cnt), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The check switches to the tab that holds the failing grid, makes the bad
                        // cell current, and focuses the grid.
                        tabControl1.SelectedTab = page;
                        grid.CurrentCell = grid[j, i];
                        grid.Select();
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
