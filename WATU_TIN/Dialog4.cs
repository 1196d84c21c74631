using System;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 土層編集ダイアログ
    /// </summary>
    public partial class Dialog4 : Form
    {
        /// <summary>
        /// Dialog4のコンストラクタ
        /// </summary>
        public Dialog4()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog4_Load(object sender, EventArgs e)
        {
            int i;
            CBlockZokusei block_z;
            CTNK tnk;

            AeC_GRID1.TopLeftHeaderCell.Value = "No";
            AeC_GRID1.Set_GridofRowCount_TxtAll(9);
            AeC_GRID1.Columns[0].HeaderText = "土層名称";
            AeC_GRID1.Columns[1].HeaderText = "有効重量\n(kN/m3)";
            AeC_GRID1.Columns[2].HeaderText = "土質";
            AeC_GRID1.Columns[3].HeaderText = "Ｎ値";
            AeC_GRID1.Columns[4].HeaderText = "圧縮指数\nCc1";
            AeC_GRID1.Columns[5].HeaderText = "圧縮指数\nCc2";
            AeC_GRID1.Columns[6].HeaderText = "圧縮指数\nPc";
            AeC_GRID1.Columns[7].HeaderText = "沈下計算\n方法";
            AeC_GRID1.Columns[8].HeaderText = "排水\n条件";
            AeC_GRID1.ColumnHeadersHeight = 48;
            AeC_GRID1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AeC_GRID1.Columns[0].Width = 200;
            AeC_GRID1.Columns[1].Width = 100;
            AeC_GRID1.Columns[2].Width = 60;
            AeC_GRID1.Columns[3].Width = 80;
            AeC_GRID1.Columns[4].Width = 90;
            AeC_GRID1.Columns[5].Width = 90;
            AeC_GRID1.Columns[6].Width = 90;
            AeC_GRID1.Columns[7].Width = 90;
            AeC_GRID1.Columns[8].Width = 60;

            // 行は souBlock の数だけ。d_tnk は同じ行番号で対応する
            AeC_GRID1.RowCount = AeC_GRID1.AEC_RowCount = ((MainFrm)Owner).souBlock.GetCount();
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                block_z = ((MainFrm)Owner).souBlock.GetZokusei(i);
                tnk = ((MainFrm)Owner).d_tnk[i];
                AeC_GRID1.Rows[i].HeaderCell.Value = string.Format("[S{0}]", i + 1);
                AeC_GRID1.Rows[i].Cells[0].Value = block_z.GetName();
                AeC_GRID1.Rows[i].Cells[1].Value = string.Format("{0:0.000}", block_z.GetYJ());
                // 区分は条件ファイルの数値のまま表示する
                AeC_GRID1.Rows[i].Cells[2].Value = tnk.d_sw.ToString();
                AeC_GRID1.Rows[i].Cells[3].Value = string.Format("{0:0.0}", tnk.nn);
                AeC_GRID1.Rows[i].Cells[4].Value = string.Format("{0:0.000}", tnk.cc1);
                AeC_GRID1.Rows[i].Cells[5].Value = string.Format("{0:0.000}", tnk.cc2);
                AeC_GRID1.Rows[i].Cells[6].Value = string.Format("{0:0.000}", tnk.pc);
                AeC_GRID1.Rows[i].Cells[7].Value = tnk.tcal.ToString();
                AeC_GRID1.Rows[i].Cells[8].Value = tnk.h_sw.ToString();
            }
            AeC_GRID1.Set_KetaMoji(1, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(2, "#0", true);
            AeC_GRID1.Set_KetaMoji(3, "#0.0", true);
            AeC_GRID1.Set_KetaMoji(4, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(5, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(6, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(7, "#0", true);
            AeC_GRID1.Set_KetaMoji(8, "#0", true);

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
        private void Dialog4_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i, j;
            CBlockZokusei block_z;
            CTNK tnk;
            // OKのときだけ書き戻す。キャンセルでは souBlock・d_tnk に触れない
            if (DialogResult != DialogResult.OK) return;

            // 名称以外は必須
            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                for (j = 1; j < 9; j++)
                {
                    if (Convert.ToString(AeC_GRID1.Rows[i].Cells[j].Value).Length == 0)
                    {
                        MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        AeC_GRID1.CurrentCell = AeC_GRID1[j, i];
                        AeC_GRID1.Select();
                        e.Cancel = true;
                        return;
                    }
                }
            }

            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                block_z = ((MainFrm)Owner).souBlock.GetZokusei(i);
                tnk = ((MainFrm)Owner).d_tnk[i];
                block_z.SetName(Convert.ToString(AeC_GRID1.Rows[i].Cells[0].Value).Trim());
                block_z.SetYJ(GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[1].Value));
                tnk.d_sw = GlobalObjects.conv_stoi(Convert.ToString(AeC_GRID1.Rows[i].Cells[2].Value));
                tnk.nn = GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[3].Value);
                tnk.cc1 = GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[4].Value);
                tnk.cc2 = GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[5].Value);
                tnk.pc = GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[6].Value);
                tnk.tcal = GlobalObjects.conv_stoi(Convert.ToString(AeC_GRID1.Rows[i].Cells[7].Value));
                tnk.h_sw = GlobalObjects.conv_stoi(Convert.ToString(AeC_GRID1.Rows[i].Cells[8].Value));
            }
        }
    }
}
