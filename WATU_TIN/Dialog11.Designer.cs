namespace WATU_TIN{
    public partial class Dialog11
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        public Aec_Grid.AEC_GRID AeC_GRID1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn KS;
        private System.Windows.Forms.DataGridViewTextBoxColumn D;
        private System.Windows.Forms.DataGridViewTextBoxColumn DW;
        private System.Windows.Forms.DataGridViewTextBoxColumn ALF;
        private System.Windows.Forms.DataGridViewTextBoxColumn WR;
        private System.Windows.Forms.DataGridViewTextBoxColumn N;
        private System.Windows.Forms.DataGridViewTextBoxColumn AS;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog11));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.AeC_GRID1 = new Aec_Grid.AEC_GRID();
            this.KS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ALF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(1046, 307);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(1046, 272);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // AeC_GRID1
            // 
            this.AeC_GRID1.AEC_Cell_Col_Flg = true;
            this.AeC_GRID1.AEC_Cell_EditFlg = true;
            this.AeC_GRID1.AEC_Cell_MAX_Value = 0D;
            this.AeC_GRID1.AEC_Cell_MIN_Value = 0D;
            this.AeC_GRID1.AEC_CellBackColorNotEdit = System.Drawing.Color.LightGray;
            this.AeC_GRID1.AEC_CellColorCheckOn = System.Drawing.Color.LightGreen;
            this.AeC_GRID1.AEC_CellForeColorNotEdit = System.Drawing.Color.Black;
            this.AeC_GRID1.AEC_CellPst_ReadOnlyFlg = false;
            this.AeC_GRID1.AEC_EnterFlg = false;
            this.AeC_GRID1.AEC_GridName = "";
            this.AeC_GRID1.AEC_Gyo_CFlg = false;
            this.AeC_GRID1.AEC_Gyo_Nmax = 0;
            this.AeC_GRID1.AEC_HelpMsgCtl = null;
            this.AeC_GRID1.AEC_HelpMsgFlag = false;
            this.AeC_GRID1.Aec_Img_Click_Flg = true;
            this.AeC_GRID1.AEC_Img_Enb_Change = 0;
            this.AeC_GRID1.AEC_KeyCmdDelFlg = false;
            this.AeC_GRID1.AEC_LeaveEv_Flg = 0;
            this.AeC_GRID1.AEC_LineMenuFlag = false;
            this.AeC_GRID1.AEC_LineNoFlag = false;
            this.AeC_GRID1.AEC_ReadOnly_Flg = false;
            this.AeC_GRID1.AEC_RowCount = 0;
            this.AeC_GRID1.AEC_SelectCellColor_Flg = false;
            this.AeC_GRID1.AEC_Txt_Enb_Change = 0;
            this.AeC_GRID1.AllowUserToAddRows = false;
            this.AeC_GRID1.AllowUserToDeleteRows = false;
            this.AeC_GRID1.AllowUserToResizeColumns = false;
            this.AeC_GRID1.AllowUserToResizeRows = false;
            this.AeC_GRID1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AeC_GRID1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.AeC_GRID1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AeC_GRID1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KS,
            this.D,
            this.DW,
            this.ALF,
            this.WR,
            this.N,
            this.AS});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.AeC_GRID1.DefaultCellStyle = dataGridViewCellStyle2;
            this.AeC_GRID1.Location = new System.Drawing.Point(13, 13);
            this.AeC_GRID1.Margin = new System.Windows.Forms.Padding(4);
            this.AeC_GRID1.Name = "AeC_GRID1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.AeC_GRID1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.AeC_GRID1.RowHeadersWidth = 272;
            this.AeC_GRID1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.AeC_GRID1.RowTemplate.Height = 18;
            this.AeC_GRID1.ShowCellToolTips = false;
            this.AeC_GRID1.Size = new System.Drawing.Size(1128, 250);
            this.AeC_GRID1.TabIndex = 0;
            // 
            // KS
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.KS.DefaultCellStyle = dataGridViewCellStyle4;
            this.KS.HeaderText = "促進工法";
            this.KS.Name = "KS";
            this.KS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.KS.Width = 180;
            // 
            // D
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.D.DefaultCellStyle = dataGridViewCellStyle5;
            this.D.HeaderText = "打設間隔 d(m)";
            this.D.Name = "D";
            this.D.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.D.Width = 108;
            // 
            // DW
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DW.DefaultCellStyle = dataGridViewCellStyle6;
            this.DW.HeaderText = "直径 dw(m)";
            this.DW.Name = "DW";
            this.DW.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DW.Width = 108;
            // 
            // ALF
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ALF.DefaultCellStyle = dataGridViewCellStyle7;
            this.ALF.HeaderText = "係数 α";
            this.ALF.Name = "ALF";
            this.ALF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ALF.Width = 108;
            // 
            // WR
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.WR.DefaultCellStyle = dataGridViewCellStyle8;
            this.WR.HeaderText = "係数 Kc/kw";
            this.WR.Name = "WR";
            this.WR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.WR.Width = 108;
            // 
            // N
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.N.DefaultCellStyle = dataGridViewCellStyle9;
            this.N.HeaderText = "応力分担比 n";
            this.N.Name = "N";
            this.N.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.N.Width = 108;
            // 
            // AS
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.AS.DefaultCellStyle = dataGridViewCellStyle10;
            this.AS.HeaderText = "砂杭置換率 as";
            this.AS.Name = "AS";
            this.AS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AS.Width = 108;
            // 
            // label1
            // 
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(12, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(746, 144);
            this.label1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(920, 276);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 25);
            this.label2.TabIndex = 88;
            this.label2.Text = "[Delete]行削除";
            // 
            // Dialog11
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1155, 427);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.AeC_GRID1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog11";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "促進工法の入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dialog11_FormClosing);
            this.Load += new System.EventHandler(this.Dialog11_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
