using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 土質定数編集ダイアログ（土層ごとの e-LogP・LogMv-LogP・LogCv-LogP 曲線）
    /// </summary>
    public partial class Dialog5 : Form
    {
        /// <summary>
        /// 開く前の試験曲線の控え。MainFrm が入れ、OK以外で閉じたとき MainFrm が d_ep・d_mvp・d_cvp
        /// に書き戻す（このダイアログは土層を切り替えるたびに MainFrm の曲線へ直接書き込む）
        /// </summary>
        public CGRF[] cd_ep;
        public CGRF[] cd_mvp;
        public CGRF[] cd_cvp;

        // 表示中の土層のブロック番号（土層がないときは -1）
        private int sel_bno = -1;

        /// <summary>
        /// Dialog5のコンストラクタ
        /// </summary>
        public Dialog5()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog5_Load(object sender, EventArgs e)
        {
            int i;

            SetGrid(AeC_GRID1, "e", "#0.0000");
            SetGrid(AeC_GRID2, "mv", "#0.000000");
            SetGrid(AeC_GRID3, "cv", "#0.000");

            for (i = 0; i < ((MainFrm)Owner).souBlock.GetCount(); i++)
            {
                cmbBlock.Items.Add(string.Format("[S{0}]{1}", i + 1, ((MainFrm)Owner).souBlock.GetZokusei(i).GetName()));
            }

            // 土層がなければ編集するものがない
            if (cmbBlock.Items.Count > 0)
            {
                cmbBlock.SelectedIndex = 0;
            }
            else
            {
                cmbBlock.Enabled = AeC_GRID1.Enabled = AeC_GRID2.Enabled = AeC_GRID3.Enabled = false;
            }
        }

        // 試験曲線のグリッド（P と値の2列、MAX_GRFXY 行）
        private void SetGrid(Aec_Grid.AEC_GRID grid, string name, string format)
        {
            grid.TopLeftHeaderCell.Value = "No";
            grid.Set_GridofRowCount_TxtAll(2);
            grid.Columns[0].HeaderText = "P";
            grid.Columns[1].HeaderText = name;
            grid.Columns[0].Width = 100;
            grid.Columns[1].Width = 110;
            grid.RowCount = grid.AEC_RowCount = GlobalObjects.MAX_GRFXY;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                grid.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }
            grid.Set_KetaMoji(0, "#0.000", true);
            grid.Set_KetaMoji(1, format, true);
        }

        //土層の切り替え
        private void cmbBlock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBlock.SelectedIndex == sel_bno) return;
            // 表示中の土層を書き戻してから切り替える。書き戻せなければ元の土層に戻す
            if (sel_bno >= 0 && !StoreBlock())
            {
                cmbBlock.SelectedIndex = sel_bno;
                return;
            }
            sel_bno = cmbBlock.SelectedIndex;
            LoadGrid(AeC_GRID1, ((MainFrm)Owner).d_ep[sel_bno], "{0:0.0000}");
            LoadGrid(AeC_GRID2, ((MainFrm)Owner).d_mvp[sel_bno], "{0:0.000000}");
            LoadGrid(AeC_GRID3, ((MainFrm)Owner).d_cvp[sel_bno], "{0:0.000}");
        }

        private void LoadGrid(Aec_Grid.AEC_GRID grid, CGRF grf, string format)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (i < grf.Nd)
                {
                    grid.Rows[i].Cells[0].Value = string.Format("{0:0.000}", grf.xy[i].x);
                    grid.Rows[i].Cells[1].Value = string.Format(format, grf.xy[i].y);
                }
                else
                {
                    grid.Rows[i].Cells[0].Value = grid.Rows[i].Cells[1].Value = null;
                }
            }
        }

        // 表示中の土層の3曲線を MainFrm に書き込む。片方だけ入力された行があれば書き込まずに false
        private bool StoreBlock()
        {
            Aec_Grid.AEC_GRID[] grids = { AeC_GRID1, AeC_GRID2, AeC_GRID3 };
            foreach (Aec_Grid.AEC_GRID grid in grids)
            {
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    bool p = Convert.ToString(grid.Rows[i].Cells[0].Value).Length > 0;
                    bool v = Convert.ToString(grid.Rows[i].Cells[1].Value).Length > 0;
                    if (p != v)
                    {
                        MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        grid.CurrentCell = grid[p ? 1 : 0, i];
                        grid.Select();
                        return false;
                    }
                }
            }
            StoreGrid(AeC_GRID1, ((MainFrm)Owner).d_ep[sel_bno]);
            StoreGrid(AeC_GRID2, ((MainFrm)Owner).d_mvp[sel_bno]);
            StoreGrid(AeC_GRID3, ((MainFrm)Owner).d_cvp[sel_bno]);
            return true;
        }

        // 入力された行を上から詰めて点とする
        private void StoreGrid(Aec_Grid.AEC_GRID grid, CGRF grf)
        {
            grf.Nd = 0;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (Convert.ToString(grid.Rows[i].Cells[0].Value).Length == 0) continue;
                grf.xy[grf.Nd] = new CPointD(GlobalObjects.conv_stod(grid.Rows[i].Cells[0].Value), GlobalObjects.conv_stod(grid.Rows[i].Cells[1].Value));
                grf.Nd++;
            }
        }

        //「OK」選択時
        private void Dialog5_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OKのときは表示中の土層も書き込む。キャンセルでは MainFrm が控えを書き戻す
            if (DialogResult == DialogResult.OK && sel_bno >= 0 && !StoreBlock())
            {
                e.Cancel = true;
            }
        }
    }
}
