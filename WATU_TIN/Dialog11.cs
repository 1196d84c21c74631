/*
 * Edits the per-layer settings held in the owning MainFrm and writes them back. On load it sizes
 * the grid to souBlock.GetCount() rows and fills row i from d_skh[i], using the block name as the
 * row header. On close with OK it refuses to close while any cell is blank, then stores each row
 * into d_skh[i] and derives b from ks, n and As. A Cancel close leaves d_skh unchanged. The
 * dialog's Owner must be the MainFrm, and d_skh must have at least as many entries as souBlock.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace WATU_TIN
{
    public partial class Dialog11 : Form
    {
        public Dialog11()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent, so these settings override the designer values, such as
        /// the header widths and sizing mode. Every access to Owner here assumes the form was shown
        /// with MainFrm as its owner.
        /// </summary>
        private void Dialog11_Load(object sender, EventArgs e)
        {
            AeC_GRID1.AllowUserToAddRows		= false;
            AeC_GRID1.AllowUserToDeleteRows		= false;
            AeC_GRID1.AllowUserToResizeRows		= false;
            AeC_GRID1.AllowUserToResizeColumns	= false;

            AeC_GRID1.BorderStyle = BorderStyle.None;
            AeC_GRID1.AEC_LineMenuFlag = true;

            AeC_GRID1.TopLeftHeaderCell.Value = "[No]土層名称";
            AeC_GRID1.Set_GridofRowCount_TxtAll(7);
            AeC_GRID1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            AeC_GRID1.RowHeadersDefaultCellStyle.Alignment   = DataGridViewContentAlignment.MiddleLeft;
            AeC_GRID1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // These three item strings must stay identical to the literals used when filling
            // column 0 and when mapping it back to ks on close. Any other text falls through to ks
            // = 2.
            AeC_GRID1.Set_GridofCol_ComboBox(0, "無処理|ドレーン工法(三角形)|ドレーン工法(四角形)", 1);


            AeC_GRID1.Columns[0].HeaderText = "促進工法";
            AeC_GRID1.Columns[1].HeaderText = "打設間隔 d(m)";
            AeC_GRID1.Columns[2].HeaderText = "直径 dw(m)";
            AeC_GRID1.Columns[3].HeaderText = "係数 α";
            AeC_GRID1.Columns[4].HeaderText = "係数 Kc/kw";
            AeC_GRID1.Columns[5].HeaderText = "応力分担比 n";
            AeC_GRID1.Columns[6].HeaderText = "砂杭置換率 as";

            AeC_GRID1.ColumnHeadersHeight = 38;
            AeC_GRID1.Columns[0].Width = 190;
            AeC_GRID1.Columns[1].Width = 108;
            AeC_GRID1.Columns[2].Width = 108;
            AeC_GRID1.Columns[3].Width = 108;
            AeC_GRID1.Columns[4].Width = 108;
            AeC_GRID1.Columns[5].Width = 108;
            AeC_GRID1.Columns[6].Width = 108;

            int i;
            CBlockZokusei block_z;

            // The chained assignment gives the grid's own RowCount and AEC_RowCount the same layer
            // count. The loops below rely on Rows.Count, so row i and d_skh[i] always refer to the
            // same layer.
            AeC_GRID1.RowCount =  AeC_GRID1.AEC_RowCount = ((MainFrm)this.Owner).souBlock.GetCount();

            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                block_z = ((MainFrm)this.Owner).souBlock.GetZokusei(i);

                // The {0, 2} pads the 1-based number to two characters, so the first layer reads
                // "[ 1]" followed by its name.
                AeC_GRID1.Rows[i].HeaderCell.Value			= string.Format("[{0, 2}]{1}", (i + 1).ToString(), block_z.GetName());

                // A ks of 0 shows as untreated and 1 as triangular drain. Any other value, not
                // only 2, shows as square drain.
                if (((MainFrm)this.Owner).d_skh[i].ks == 0)
                {
                    AeC_GRID1.Rows[i].Cells[0].Value = "無処理";
                }
                else if (((MainFrm)this.Owner).d_skh[i].ks == 1)
                {
                    AeC_GRID1.Rows[i].Cells[0].Value = "ドレーン工法(三角形)";
                }
                else
                {
                    AeC_GRID1.Rows[i].Cells[0].Value = "ドレーン工法(四角形)";
                }
                
                // Values are shown with three decimals, except column 4 with six. These match the
                // format strings passed to Set_KetaMoji below.
                AeC_GRID1.Rows[i].Cells[1].Value = string.Format("{0:0.000}", ((MainFrm)this.Owner).d_skh[i].d);
                AeC_GRID1.Rows[i].Cells[2].Value = string.Format("{0:0.000}", ((MainFrm)this.Owner).d_skh[i].dw);
                AeC_GRID1.Rows[i].Cells[3].Value = string.Format("{0:0.000}", ((MainFrm)this.Owner).d_skh[i].alf);
                AeC_GRID1.Rows[i].Cells[4].Value = string.Format("{0:0.000000}", ((MainFrm)this.Owner).d_skh[i].wr);
                AeC_GRID1.Rows[i].Cells[5].Value = string.Format("{0:0.000}", ((MainFrm)this.Owner).d_skh[i].n);
                AeC_GRID1.Rows[i].Cells[6].Value = string.Format("{0:0.000}", ((MainFrm)this.Owner).d_skh[i].As);
            }

            for (i = 0; i < AeC_GRID1.Rows.Count; i++)
            {
                AeC_GRID1.Rows[i].Height = 21;
            }

            AeC_GRID1.RowHeadersWidth = 272;
            // 838 is the sum of the column widths, 190 + 6 × 108. With the 272 row header and the
            // extra 18 this gives 1128, the designer width of the grid.
            AeC_GRID1.Width = AeC_GRID1.RowHeadersWidth + 838 + 18;

            AeC_GRID1.Set_KetaMoji(1, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(2, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(3, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(4, "#0.000000", true);

            AeC_GRID1.Set_KetaMoji(5, "#0.000", true);
            AeC_GRID1.Set_KetaMoji(6, "#0.000", true);

            AeC_GRID1.AEC_EnterFlg = false;

            // Starting at the top-left cell and then clearing both the cell and row selection
            // gives the grid a current cell without any visible highlight. This is skipped on an
            // empty grid, where [0, 0] does not exist.
            if (AeC_GRID1.Rows.Count > 0)
            {
                AeC_GRID1.CurrentCell = AeC_GRID1[0, 0];
                AeC_GRID1.CurrentCell.Selected = false;
                AeC_GRID1.CurrentRow.Selected = false;
            }

            AeC_GRID1.Select();

            // With no layers there is nothing to edit, so the grid is disabled. An OK close then
            // writes nothing.
            if (AeC_GRID1.Rows.Count <= 0)
            {
                AeC_GRID1.Enabled = false;
            }
        }
        /// <summary>
        /// Only an OK result is handled. Cancel, including the Cancel button and Esc through
        /// CancelButton, closes without touching d_skh.
        /// </summary>
        private void Dialog11_FormClosing(object sender, FormClosingEventArgs e)
        {
            int i;
            if( DialogResult == DialogResult.OK )
            {
                if (AeC_GRID1.Rows.Count > 0) {
                    for (i = 0; i < AeC_GRID1.Rows.Count; i++)
                    {
                        // A cell counts as missing when its value is null or its text is empty.
                        // The first incomplete row found stops the check.
                        if (AeC_GRID1.Rows[i].Cells[0].Value == null || AeC_GRID1.Rows[i].Cells[0].Value.ToString().Length == 0 ||
                            AeC_GRID1.Rows[i].Cells[1].Value == null || AeC_GRID1.Rows[i].Cells[1].Value.ToString().Length == 0 ||
                            AeC_GRID1.Rows[i].Cells[2].Value == null || AeC_GRID1.Rows[i].Cells[2].Value.ToString().Length == 0 ||
                            AeC_GRID1.Rows[i].Cells[3].Value == null || AeC_GRID1.Rows[i].Cells[3].Value.ToString().Length == 0 ||
                            AeC_GRID1.Rows[i].Cells[4].Value == null || AeC_GRID1.Rows[i].Cells[4].Value.ToString().Length == 0 ||
                            AeC_GRID1.Rows[i].Cells[5].Value == null || AeC_GRID1.Rows[i].Cells[5].Value.ToString().Length == 0 ||
                            AeC_GRID1.Rows[i].Cells[6].Value == null || AeC_GRID1.Rows[i].Cells[6].Value.ToString().Length == 0)
                        {
                            MessageBox.Show("入力されていない項目があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // Moves the caret to the leftmost empty cell of that row, so the user
                            // lands exactly where input is needed.
                            if (AeC_GRID1.Rows[i].Cells[0].Value == null || AeC_GRID1.Rows[i].Cells[0].Value.ToString().Length == 0)
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[0, i];
                            }
                            else if (AeC_GRID1.Rows[i].Cells[1].Value == null || AeC_GRID1.Rows[i].Cells[1].Value.ToString().Length == 0)
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[1, i];
                            }
                            else if (AeC_GRID1.Rows[i].Cells[2].Value == null || AeC_GRID1.Rows[i].Cells[2].Value.ToString().Length == 0)
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[2, i];
                            }
                            else if (AeC_GRID1.Rows[i].Cells[3].Value == null || AeC_GRID1.Rows[i].Cells[3].Value.ToString().Length == 0)
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[3, i];
                            }
                            else if (AeC_GRID1.Rows[i].Cells[4].Value == null || AeC_GRID1.Rows[i].Cells[4].Value.ToString().Length == 0)
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[4, i];
                            }
                            else if (AeC_GRID1.Rows[i].Cells[5].Value == null || AeC_GRID1.Rows[i].Cells[5].Value.ToString().Length == 0)
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[5, i];
                            }
                            else
                            {
                                AeC_GRID1.CurrentCell = AeC_GRID1[6, i];
                            }

                            AeC_GRID1.Select();
                            // Cancelling the close keeps the dialog open, and nothing in d_skh has
                            // been written yet. Because validation finishes before the write loop,
                            // no layer is ever saved partly.
                            e.Cancel = true;
                            return;
                        }
                    }

                    // At this point every cell in every row is non-empty, so Value.ToString()
                    // cannot hit null.
                    for (i = 0; i < AeC_GRID1.Rows.Count; i++)
                    {
                        if (AeC_GRID1.Rows[i].Cells[0].Value.ToString() == "無処理")
                        {
                            ((MainFrm)this.Owner).d_skh[i].ks = 0;
                        }
                        else if (AeC_GRID1.Rows[i].Cells[0].Value.ToString() == "ドレーン工法(三角形)")
                        {
                            ((MainFrm)this.Owner).d_skh[i].ks = 1;
                        }
                        else
                        {
                            ((MainFrm)this.Owner).d_skh[i].ks = 2;
                        }

                        ((MainFrm)this.Owner).d_skh[i].d		= GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[1].Value);
                        ((MainFrm)this.Owner).d_skh[i].dw		= GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[2].Value);
                        ((MainFrm)this.Owner).d_skh[i].alf		= GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[3].Value);
                        ((MainFrm)this.Owner).d_skh[i].wr		= GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[4].Value);
                        ((MainFrm)this.Owner).d_skh[i].n		= GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[5].Value);
                        ((MainFrm)this.Owner).d_skh[i].As = GlobalObjects.conv_stod(AeC_GRID1.Rows[i].Cells[6].Value);

                        // b is 1 for untreated layers. For drain layers it depends on As: below
                        // 0.5 it is 1 / (1 + (n − 1) · As), otherwise 1 − As. For example, n = 3
                        // and As = 0.2 give 1 / 1.4 ≈ 0.714, and As = 0.6 gives 0.4.
                        if (((MainFrm)this.Owner).d_skh[i].ks == 0)
                        {
                            ((MainFrm)this.Owner).d_skh[i].b = 1;
                        }
                        else
                        {
                            if (((MainFrm)this.Owner).d_skh[i].As < 0.5)
                                ((MainFrm)this.Owner).d_skh[i].b = 1 / (1 + ( ((MainFrm)this.Owner).d_skh[i].n - 1) * ((MainFrm)this.Owner).d_skh[i].As);
                            else
                                ((MainFrm)this.Owner).d_skh[i].b = 1 - ((MainFrm)this.Owner).d_skh[i].As;

                            // A b below 0.001 is reset to 1. For example, As = 1.0 gives 1 − 1 =
                            // 0, which becomes 1. The result is then rounded to three decimals,
                            // with midpoints moving away from zero.
                            if (((MainFrm)this.Owner).d_skh[i].b < 0.001)
                                ((MainFrm)this.Owner).d_skh[i].b = 1;

                            ((MainFrm)this.Owner).d_skh[i].b = Math.Round(((MainFrm)this.Owner).d_skh[i].b, 3, MidpointRounding.AwayFromZero);
                        }
                    }
                }
            }
        }
    }
}
