namespace WATU_TIN
{
    partial class XYTBL
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPnt = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPnt = new System.Windows.Forms.TextBox();
            this.grdPnt = new Aec_Grid.AEC_GRID();
            this.tabLin = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLin = new System.Windows.Forms.TextBox();
            this.grdLin = new Aec_Grid.AEC_GRID();
            this.tabKat = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKat = new System.Windows.Forms.TextBox();
            this.grdKat = new Aec_Grid.AEC_GRID();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPnt.SuspendLayout();
            this.tabLin.SuspendLayout();
            this.tabKat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdKat)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPnt);
            this.tabControl1.Controls.Add(this.tabLin);
            this.tabControl1.Controls.Add(this.tabKat);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(400, 340);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPnt
            // 
            this.tabPnt.Controls.Add(this.label1);
            this.tabPnt.Controls.Add(this.txtPnt);
            this.tabPnt.Controls.Add(this.grdPnt);
            this.tabPnt.Location = new System.Drawing.Point(4, 25);
            this.tabPnt.Name = "tabPnt";
            this.tabPnt.Padding = new System.Windows.Forms.Padding(3);
            this.tabPnt.Size = new System.Drawing.Size(392, 311);
            this.tabPnt.TabIndex = 0;
            this.tabPnt.Text = "境界点";
            this.tabPnt.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "境界点数";
            // 
            // txtPnt
            // 
            this.txtPnt.Location = new System.Drawing.Point(100, 7);
            this.txtPnt.Name = "txtPnt";
            this.txtPnt.Size = new System.Drawing.Size(60, 22);
            this.txtPnt.TabIndex = 0;
            this.txtPnt.Text = "0";
            this.txtPnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPnt.Validating += new System.ComponentModel.CancelEventHandler(this.txtCnt_Validating);
            // 
            // grdPnt
            // 
            this.grdPnt.AEC_EnterFlg = false;
            this.grdPnt.AEC_GridName = "";
            this.grdPnt.AEC_RowCount = 0;
            this.grdPnt.AllowUserToAddRows = false;
            this.grdPnt.AllowUserToDeleteRows = false;
            this.grdPnt.AllowUserToResizeColumns = false;
            this.grdPnt.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdPnt.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdPnt.ColumnHeadersHeight = 38;
            this.grdPnt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.grdPnt.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdPnt.Location = new System.Drawing.Point(3, 36);
            this.grdPnt.Name = "grdPnt";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdPnt.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdPnt.RowHeadersWidth = 70;
            this.grdPnt.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdPnt.RowTemplate.Height = 24;
            this.grdPnt.Size = new System.Drawing.Size(386, 272);
            this.grdPnt.TabIndex = 1;
            // 
            // tabLin
            // 
            this.tabLin.Controls.Add(this.label2);
            this.tabLin.Controls.Add(this.txtLin);
            this.tabLin.Controls.Add(this.grdLin);
            this.tabLin.Location = new System.Drawing.Point(4, 25);
            this.tabLin.Name = "tabLin";
            this.tabLin.Padding = new System.Windows.Forms.Padding(3);
            this.tabLin.Size = new System.Drawing.Size(392, 311);
            this.tabLin.TabIndex = 1;
            this.tabLin.Text = "境界線";
            this.tabLin.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "境界線数";
            // 
            // txtLin
            // 
            this.txtLin.Location = new System.Drawing.Point(100, 7);
            this.txtLin.Name = "txtLin";
            this.txtLin.Size = new System.Drawing.Size(60, 22);
            this.txtLin.TabIndex = 0;
            this.txtLin.Text = "0";
            this.txtLin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLin.Validating += new System.ComponentModel.CancelEventHandler(this.txtCnt_Validating);
            // 
            // grdLin
            // 
            this.grdLin.AEC_EnterFlg = false;
            this.grdLin.AEC_GridName = "";
            this.grdLin.AEC_RowCount = 0;
            this.grdLin.AllowUserToAddRows = false;
            this.grdLin.AllowUserToDeleteRows = false;
            this.grdLin.AllowUserToResizeColumns = false;
            this.grdLin.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdLin.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grdLin.ColumnHeadersHeight = 38;
            this.grdLin.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.grdLin.DefaultCellStyle = dataGridViewCellStyle5;
            this.grdLin.Location = new System.Drawing.Point(3, 36);
            this.grdLin.Name = "grdLin";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdLin.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.grdLin.RowHeadersWidth = 70;
            this.grdLin.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdLin.RowTemplate.Height = 24;
            this.grdLin.Size = new System.Drawing.Size(386, 272);
            this.grdLin.TabIndex = 1;
            // 
            // tabKat
            // 
            this.tabKat.Controls.Add(this.label3);
            this.tabKat.Controls.Add(this.txtKat);
            this.tabKat.Controls.Add(this.grdKat);
            this.tabKat.Location = new System.Drawing.Point(4, 25);
            this.tabKat.Name = "tabKat";
            this.tabKat.Padding = new System.Windows.Forms.Padding(3);
            this.tabKat.Size = new System.Drawing.Size(392, 311);
            this.tabKat.TabIndex = 2;
            this.tabKat.Text = "地形線";
            this.tabKat.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "地形線数";
            // 
            // txtKat
            // 
            this.txtKat.Location = new System.Drawing.Point(100, 7);
            this.txtKat.Name = "txtKat";
            this.txtKat.Size = new System.Drawing.Size(60, 22);
            this.txtKat.TabIndex = 0;
            this.txtKat.Text = "0";
            this.txtKat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtKat.Validating += new System.ComponentModel.CancelEventHandler(this.txtCnt_Validating);
            // 
            // grdKat
            // 
            this.grdKat.AEC_EnterFlg = false;
            this.grdKat.AEC_GridName = "";
            this.grdKat.AEC_RowCount = 0;
            this.grdKat.AllowUserToAddRows = false;
            this.grdKat.AllowUserToDeleteRows = false;
            this.grdKat.AllowUserToResizeColumns = false;
            this.grdKat.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdKat.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.grdKat.ColumnHeadersHeight = 38;
            this.grdKat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            this.grdKat.DefaultCellStyle = dataGridViewCellStyle8;
            this.grdKat.Location = new System.Drawing.Point(3, 36);
            this.grdKat.Name = "grdKat";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdKat.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.grdKat.RowHeadersWidth = 70;
            this.grdKat.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdKat.RowTemplate.Height = 24;
            this.grdKat.Size = new System.Drawing.Size(386, 272);
            this.grdKat.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(318, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(318, 362);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // XYTBL
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(426, 432);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XYTBL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "一覧表編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XYTBL_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.XYTBL_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.grdPnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdKat)).EndInit();
            this.tabPnt.ResumeLayout(false);
            this.tabPnt.PerformLayout();
            this.tabLin.ResumeLayout(false);
            this.tabLin.PerformLayout();
            this.tabKat.ResumeLayout(false);
            this.tabKat.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPnt;
        private System.Windows.Forms.TabPage tabLin;
        private System.Windows.Forms.TabPage tabKat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtPnt;
        public System.Windows.Forms.TextBox txtLin;
        public System.Windows.Forms.TextBox txtKat;
        public Aec_Grid.AEC_GRID grdPnt;
        public Aec_Grid.AEC_GRID grdLin;
        public Aec_Grid.AEC_GRID grdKat;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
    }
}
