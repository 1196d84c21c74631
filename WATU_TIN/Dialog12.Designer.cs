namespace WATU_TIN
{
    partial class Dialog12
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
            this.label1 = new System.Windows.Forms.Label();
            this.AeC_GRID1 = new Aec_Grid.AEC_GRID();
            this.btnAdd1 = new System.Windows.Forms.Button();
            this.btnDel1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.AeC_GRID2 = new Aec_Grid.AEC_GRID();
            this.btnAdd2 = new System.Windows.Forms.Button();
            this.btnDel2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.AeC_GRID3 = new Aec_Grid.AEC_GRID();
            this.btnAdd3 = new System.Windows.Forms.Button();
            this.btnDel3 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID3)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "集中荷重";
            // 
            // AeC_GRID1
            // 
            this.AeC_GRID1.AEC_EnterFlg = false;
            this.AeC_GRID1.AEC_GridName = "";
            this.AeC_GRID1.AEC_RowCount = 0;
            this.AeC_GRID1.AllowUserToAddRows = false;
            this.AeC_GRID1.AllowUserToDeleteRows = false;
            this.AeC_GRID1.AllowUserToResizeColumns = false;
            this.AeC_GRID1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AeC_GRID1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.AeC_GRID1.ColumnHeadersHeight = 38;
            this.AeC_GRID1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.AeC_GRID1.DefaultCellStyle = dataGridViewCellStyle2;
            this.AeC_GRID1.Location = new System.Drawing.Point(13, 33);
            this.AeC_GRID1.Name = "AeC_GRID1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AeC_GRID1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.AeC_GRID1.RowHeadersWidth = 50;
            this.AeC_GRID1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.AeC_GRID1.RowTemplate.Height = 24;
            this.AeC_GRID1.Size = new System.Drawing.Size(700, 150);
            this.AeC_GRID1.TabIndex = 1;
            // 
            // btnAdd1
            // 
            this.btnAdd1.Location = new System.Drawing.Point(725, 33);
            this.btnAdd1.Name = "btnAdd1";
            this.btnAdd1.Size = new System.Drawing.Size(95, 25);
            this.btnAdd1.TabIndex = 2;
            this.btnAdd1.Text = "追加";
            this.btnAdd1.UseVisualStyleBackColor = true;
            this.btnAdd1.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel1
            // 
            this.btnDel1.Location = new System.Drawing.Point(725, 66);
            this.btnDel1.Name = "btnDel1";
            this.btnDel1.Size = new System.Drawing.Size(95, 25);
            this.btnDel1.TabIndex = 3;
            this.btnDel1.Text = "削除";
            this.btnDel1.UseVisualStyleBackColor = true;
            this.btnDel1.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "線荷重";
            // 
            // AeC_GRID2
            // 
            this.AeC_GRID2.AEC_EnterFlg = false;
            this.AeC_GRID2.AEC_GridName = "";
            this.AeC_GRID2.AEC_RowCount = 0;
            this.AeC_GRID2.AllowUserToAddRows = false;
            this.AeC_GRID2.AllowUserToDeleteRows = false;
            this.AeC_GRID2.AllowUserToResizeColumns = false;
            this.AeC_GRID2.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AeC_GRID2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.AeC_GRID2.ColumnHeadersHeight = 38;
            this.AeC_GRID2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.AeC_GRID2.DefaultCellStyle = dataGridViewCellStyle5;
            this.AeC_GRID2.Location = new System.Drawing.Point(13, 215);
            this.AeC_GRID2.Name = "AeC_GRID2";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AeC_GRID2.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.AeC_GRID2.RowHeadersWidth = 50;
            this.AeC_GRID2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.AeC_GRID2.RowTemplate.Height = 24;
            this.AeC_GRID2.Size = new System.Drawing.Size(700, 150);
            this.AeC_GRID2.TabIndex = 5;
            // 
            // btnAdd2
            // 
            this.btnAdd2.Location = new System.Drawing.Point(725, 215);
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.Size = new System.Drawing.Size(95, 25);
            this.btnAdd2.TabIndex = 6;
            this.btnAdd2.Text = "追加";
            this.btnAdd2.UseVisualStyleBackColor = true;
            this.btnAdd2.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel2
            // 
            this.btnDel2.Location = new System.Drawing.Point(725, 248);
            this.btnDel2.Name = "btnDel2";
            this.btnDel2.Size = new System.Drawing.Size(95, 25);
            this.btnDel2.TabIndex = 7;
            this.btnDel2.Text = "削除";
            this.btnDel2.UseVisualStyleBackColor = true;
            this.btnDel2.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 377);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 15);
            this.label3.TabIndex = 8;
            this.label3.Text = "帯状荷重";
            // 
            // AeC_GRID3
            // 
            this.AeC_GRID3.AEC_EnterFlg = false;
            this.AeC_GRID3.AEC_GridName = "";
            this.AeC_GRID3.AEC_RowCount = 0;
            this.AeC_GRID3.AllowUserToAddRows = false;
            this.AeC_GRID3.AllowUserToDeleteRows = false;
            this.AeC_GRID3.AllowUserToResizeColumns = false;
            this.AeC_GRID3.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AeC_GRID3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.AeC_GRID3.ColumnHeadersHeight = 38;
            this.AeC_GRID3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            this.AeC_GRID3.DefaultCellStyle = dataGridViewCellStyle8;
            this.AeC_GRID3.Location = new System.Drawing.Point(13, 397);
            this.AeC_GRID3.Name = "AeC_GRID3";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AeC_GRID3.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.AeC_GRID3.RowHeadersWidth = 50;
            this.AeC_GRID3.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.AeC_GRID3.RowTemplate.Height = 24;
            this.AeC_GRID3.Size = new System.Drawing.Size(700, 150);
            this.AeC_GRID3.TabIndex = 9;
            // 
            // btnAdd3
            // 
            this.btnAdd3.Location = new System.Drawing.Point(725, 397);
            this.btnAdd3.Name = "btnAdd3";
            this.btnAdd3.Size = new System.Drawing.Size(95, 25);
            this.btnAdd3.TabIndex = 10;
            this.btnAdd3.Text = "追加";
            this.btnAdd3.UseVisualStyleBackColor = true;
            this.btnAdd3.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel3
            // 
            this.btnDel3.Location = new System.Drawing.Point(725, 430);
            this.btnDel3.Name = "btnDel3";
            this.btnDel3.Size = new System.Drawing.Size(95, 25);
            this.btnDel3.TabIndex = 11;
            this.btnDel3.Text = "削除";
            this.btnDel3.UseVisualStyleBackColor = true;
            this.btnDel3.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(725, 532);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 25);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(725, 565);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Dialog12
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(833, 603);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnDel3);
            this.Controls.Add(this.btnAdd3);
            this.Controls.Add(this.AeC_GRID3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDel2);
            this.Controls.Add(this.btnAdd2);
            this.Controls.Add(this.AeC_GRID2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDel1);
            this.Controls.Add(this.btnAdd1);
            this.Controls.Add(this.AeC_GRID1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog12";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上載荷重";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dialog12_FormClosing);
            this.Load += new System.EventHandler(this.Dialog12_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AeC_GRID3)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        public Aec_Grid.AEC_GRID AeC_GRID1;
        private System.Windows.Forms.Button btnAdd1;
        private System.Windows.Forms.Button btnDel1;
        private System.Windows.Forms.Label label2;
        public Aec_Grid.AEC_GRID AeC_GRID2;
        private System.Windows.Forms.Button btnAdd2;
        private System.Windows.Forms.Button btnDel2;
        private System.Windows.Forms.Label label3;
        public Aec_Grid.AEC_GRID AeC_GRID3;
        private System.Windows.Forms.Button btnAdd3;
        private System.Windows.Forms.Button btnDel3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
    }
}
