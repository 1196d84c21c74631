namespace WATU_TIN
{
    partial class Dialog13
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbCal_mv = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCal_sa = new System.Windows.Forms.CheckBox();
            this.rdoCal_ko1 = new System.Windows.Forms.RadioButton();
            this.rdoCal_ko0 = new System.Windows.Forms.RadioButton();
            this.chkCal_ka = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbCal_cv = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCal_zt = new System.Windows.Forms.TextBox();
            this.txtCals = new System.Windows.Forms.TextBox();
            this.rdoCal_zh1 = new System.Windows.Forms.RadioButton();
            this.rdoCal_zh0 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkKnm_sw = new System.Windows.Forms.CheckBox();
            this.chkDnm_sw = new System.Windows.Forms.CheckBox();
            this.chkPrn_scl = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbCal_mv);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkCal_sa);
            this.groupBox1.Controls.Add(this.rdoCal_ko1);
            this.groupBox1.Controls.Add(this.rdoCal_ko0);
            this.groupBox1.Controls.Add(this.chkCal_ka);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(365, 172);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "沈下量";
            // 
            // cmbCal_mv
            // 
            this.cmbCal_mv.AutoCompleteCustomSource.AddRange(new string[] {
            "P=P0+ΔP/2",
            "P=√(P0*(P0+ΔP))"});
            this.cmbCal_mv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCal_mv.FormattingEnabled = true;
            this.cmbCal_mv.Items.AddRange(new object[] {
            "P=P0+ΔP/2",
            "P=√(P0*(P0+ΔP))"});
            this.cmbCal_mv.Location = new System.Drawing.Point(180, 137);
            this.cmbCal_mv.Name = "cmbCal_mv";
            this.cmbCal_mv.Size = new System.Drawing.Size(160, 23);
            this.cmbCal_mv.TabIndex = 61;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 15);
            this.label1.TabIndex = 60;
            this.label1.Text = "Mv値を導くPの求め方";
            // 
            // chkCal_sa
            // 
            this.chkCal_sa.AutoSize = true;
            this.chkCal_sa.Location = new System.Drawing.Point(6, 103);
            this.chkCal_sa.Name = "chkCal_sa";
            this.chkCal_sa.Size = new System.Drawing.Size(234, 19);
            this.chkCal_sa.TabIndex = 59;
            this.chkCal_sa.Text = "砂質土地盤の即時沈下を考慮";
            this.chkCal_sa.UseVisualStyleBackColor = true;
            // 
            // rdoCal_ko1
            // 
            this.rdoCal_ko1.AutoSize = true;
            this.rdoCal_ko1.Location = new System.Drawing.Point(25, 67);
            this.rdoCal_ko1.Name = "rdoCal_ko1";
            this.rdoCal_ko1.Size = new System.Drawing.Size(265, 19);
            this.rdoCal_ko1.TabIndex = 58;
            this.rdoCal_ko1.TabStop = true;
            this.rdoCal_ko1.Text = "増加応力から切り土の応力を引く";
            this.rdoCal_ko1.UseVisualStyleBackColor = true;
            // 
            // rdoCal_ko0
            // 
            this.rdoCal_ko0.AutoSize = true;
            this.rdoCal_ko0.Location = new System.Drawing.Point(25, 45);
            this.rdoCal_ko0.Name = "rdoCal_ko0";
            this.rdoCal_ko0.Size = new System.Drawing.Size(297, 19);
            this.rdoCal_ko0.TabIndex = 57;
            this.rdoCal_ko0.TabStop = true;
            this.rdoCal_ko0.Text = "増加応力から切り土の土被り圧を引く";
            this.rdoCal_ko0.UseVisualStyleBackColor = true;
            // 
            // chkCal_ka
            // 
            this.chkCal_ka.AutoSize = true;
            this.chkCal_ka.Location = new System.Drawing.Point(6, 21);
            this.chkCal_ka.Name = "chkCal_ka";
            this.chkCal_ka.Size = new System.Drawing.Size(266, 19);
            this.chkCal_ka.TabIndex = 56;
            this.chkCal_ka.Text = "切り土による先行圧密荷重を考慮";
            this.chkCal_ka.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbCal_cv);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtCal_zt);
            this.groupBox2.Controls.Add(this.txtCals);
            this.groupBox2.Controls.Add(this.rdoCal_zh1);
            this.groupBox2.Controls.Add(this.rdoCal_zh0);
            this.groupBox2.Location = new System.Drawing.Point(12, 190);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(365, 126);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "沈下時間";
            // 
            // cmbCal_cv
            // 
            this.cmbCal_cv.AutoCompleteCustomSource.AddRange(new string[] {
            "P=P0+ΔP/2",
            "P=√(P0*(P0+ΔP))"});
            this.cmbCal_cv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCal_cv.FormattingEnabled = true;
            this.cmbCal_cv.Items.AddRange(new object[] {
            "P=P0+ΔP/2",
            "P=√(P0*(P0+ΔP))"});
            this.cmbCal_cv.Location = new System.Drawing.Point(180, 91);
            this.cmbCal_cv.Name = "cmbCal_cv";
            this.cmbCal_cv.Size = new System.Drawing.Size(160, 23);
            this.cmbCal_cv.TabIndex = 64;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 15);
            this.label2.TabIndex = 63;
            this.label2.Text = "Cv値を導くPの求め方";
            // 
            // txtCal_zt
            // 
            this.txtCal_zt.Location = new System.Drawing.Point(180, 54);
            this.txtCal_zt.Margin = new System.Windows.Forms.Padding(4);
            this.txtCal_zt.Name = "txtCal_zt";
            this.txtCal_zt.Size = new System.Drawing.Size(116, 22);
            this.txtCal_zt.TabIndex = 62;
            this.txtCal_zt.Text = "1.000";
            this.txtCal_zt.Validating += new System.ComponentModel.CancelEventHandler(this.txtCal_zt_Validating);
            // 
            // txtCals
            // 
            this.txtCals.Location = new System.Drawing.Point(180, 20);
            this.txtCals.Margin = new System.Windows.Forms.Padding(4);
            this.txtCals.Name = "txtCals";
            this.txtCals.Size = new System.Drawing.Size(116, 22);
            this.txtCals.TabIndex = 61;
            this.txtCals.Text = "1000";
            this.txtCals.Validating += new System.ComponentModel.CancelEventHandler(this.txtCals_Validating);
            // 
            // rdoCal_zh1
            // 
            this.rdoCal_zh1.AutoSize = true;
            this.rdoCal_zh1.Location = new System.Drawing.Point(6, 55);
            this.rdoCal_zh1.Name = "rdoCal_zh1";
            this.rdoCal_zh1.Size = new System.Drawing.Size(177, 19);
            this.rdoCal_zh1.TabIndex = 60;
            this.rdoCal_zh1.TabStop = true;
            this.rdoCal_zh1.Text = "残留沈下量指定（m）";
            this.rdoCal_zh1.UseVisualStyleBackColor = true;
            // 
            // rdoCal_zh0
            // 
            this.rdoCal_zh0.AutoSize = true;
            this.rdoCal_zh0.Location = new System.Drawing.Point(6, 21);
            this.rdoCal_zh0.Name = "rdoCal_zh0";
            this.rdoCal_zh0.Size = new System.Drawing.Size(169, 19);
            this.rdoCal_zh0.TabIndex = 59;
            this.rdoCal_zh0.TabStop = true;
            this.rdoCal_zh0.Text = "放置期間指定（日）";
            this.rdoCal_zh0.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkKnm_sw);
            this.groupBox3.Controls.Add(this.chkDnm_sw);
            this.groupBox3.Controls.Add(this.chkPrn_scl);
            this.groupBox3.Location = new System.Drawing.Point(12, 322);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(365, 120);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "帳票";
            // 
            // chkKnm_sw
            // 
            this.chkKnm_sw.AutoSize = true;
            this.chkKnm_sw.Location = new System.Drawing.Point(6, 91);
            this.chkKnm_sw.Name = "chkKnm_sw";
            this.chkKnm_sw.Size = new System.Drawing.Size(250, 19);
            this.chkKnm_sw.TabIndex = 59;
            this.chkKnm_sw.Text = "地形図の盛土に盛土名称を表記";
            this.chkKnm_sw.UseVisualStyleBackColor = true;
            // 
            // chkDnm_sw
            // 
            this.chkDnm_sw.AutoSize = true;
            this.chkDnm_sw.Location = new System.Drawing.Point(6, 55);
            this.chkDnm_sw.Name = "chkDnm_sw";
            this.chkDnm_sw.Size = new System.Drawing.Size(250, 19);
            this.chkDnm_sw.TabIndex = 58;
            this.chkDnm_sw.Text = "地形図の土層に土層名称を表記";
            this.chkDnm_sw.UseVisualStyleBackColor = true;
            // 
            // chkPrn_scl
            // 
            this.chkPrn_scl.AutoSize = true;
            this.chkPrn_scl.Location = new System.Drawing.Point(6, 21);
            this.chkPrn_scl.Name = "chkPrn_scl";
            this.chkPrn_scl.Size = new System.Drawing.Size(354, 19);
            this.chkPrn_scl.TabIndex = 57;
            this.chkPrn_scl.Text = "地形図のX軸/Y軸のスケールを個別に自動調整";
            this.chkPrn_scl.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(385, 55);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(385, 20);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 25);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "計算";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // Dialog13
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(489, 455);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog13";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "沈下量・沈下時間の予測";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dialog13_FormClosing);
            this.Load += new System.EventHandler(this.Dialog13_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rdoCal_ko1;
        public System.Windows.Forms.RadioButton rdoCal_ko0;
        public System.Windows.Forms.CheckBox chkCal_ka;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        public System.Windows.Forms.CheckBox chkCal_sa;
        public System.Windows.Forms.ComboBox cmbCal_mv;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtCals;
        public System.Windows.Forms.RadioButton rdoCal_zh1;
        public System.Windows.Forms.RadioButton rdoCal_zh0;
        public System.Windows.Forms.TextBox txtCal_zt;
        public System.Windows.Forms.ComboBox cmbCal_cv;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.CheckBox chkPrn_scl;
        public System.Windows.Forms.CheckBox chkKnm_sw;
        public System.Windows.Forms.CheckBox chkDnm_sw;
    }
}
