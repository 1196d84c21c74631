/*
 * Dialog that shows the product name, a year-month-day expiry date and a count of remaining days.
 * It fills these from the public fields oDays, oDate and oEMsw when the form loads, so the caller
 * must set those fields before showing it. The OK button closes the form with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WATU_TIN
{
	public class FrmExpiry : Form
	{
		public int oDays;

		public string oEMsw;

		public string oDate;

		private IContainer components;

		internal Button btnOk;

		internal PictureBox PictureBox1;

		internal Label LblMsg5;

		internal Label LblMsg6;

		internal Label Lblwk3;

		internal Label Lblwk2;

		internal Label Lblwk1;

		internal Label LblProduct;

		internal Label LblMsg2;

		internal Label LblLMdate;

		internal CheckBox ChkView;

		internal Label LblDays;

		internal Label LblMsg3;

		internal Label LblMsg4;

		internal Label LblMsg1;

		public FrmExpiry()
		{
			InitializeComponent();
		}

		private void FrmExpiry_Load(object sender, EventArgs e)
		{
			PictureBox1.Image = SystemIcons.Information.ToBitmap();
			LblDays.Text = oDays + "日";
			// oDate must split on '/' into at least three integer parts, read as year, month and
			// day. Fewer parts or non-numeric text makes int.Parse or the indexing throw inside
			// Load.
			string[] array = oDate.Split('/');
			// {0, 4} and {1, 2} right-align each number, so a one-digit month or day is padded
			// with a leading space.
			LblLMdate.Text = string.Format("{0, 4}年{1, 2}月{2, 2}日", int.Parse(array[0]), int.Parse(array[1]), int.Parse(array[2]));
			LblProduct.Text = Application.ProductName;
			// ChkView starts checked only when oEMsw is exactly "1"; null or any other value
			// leaves it unchecked.
			if (oEMsw == "1")
			{
				ChkView.CheckState = CheckState.Checked;
			}
			else
			{
				ChkView.CheckState = CheckState.Unchecked;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.LblMsg5 = new System.Windows.Forms.Label();
			this.LblMsg6 = new System.Windows.Forms.Label();
			this.Lblwk3 = new System.Windows.Forms.Label();
			this.Lblwk2 = new System.Windows.Forms.Label();
			this.Lblwk1 = new System.Windows.Forms.Label();
			this.LblProduct = new System.Windows.Forms.Label();
			this.LblMsg2 = new System.Windows.Forms.Label();
			this.LblLMdate = new System.Windows.Forms.Label();
			this.ChkView = new System.Windows.Forms.CheckBox();
			this.LblDays = new System.Windows.Forms.Label();
			this.LblMsg3 = new System.Windows.Forms.Label();
			this.LblMsg4 = new System.Windows.Forms.Label();
			this.LblMsg1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.SuspendLayout();
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(271, 189);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(67, 21);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.PictureBox1.Location = new System.Drawing.Point(18, 16);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(46, 41);
			this.PictureBox1.TabIndex = 16;
			this.PictureBox1.TabStop = false;
			this.LblMsg5.Location = new System.Drawing.Point(42, 101);
			this.LblMsg5.Name = "LblMsg5";
			this.LblMsg5.Size = new System.Drawing.Size(296, 47);
			this.LblMsg5.TabIndex = 29;
			this.LblMsg5.Text = "　自動的な契約更新は行っておりませんので、引き続きご契約頂ける場合は、お手数ですが「ソフトウェアレンタル利用申込書」にて手続きをお願い致します。";
			this.LblMsg6.Location = new System.Drawing.Point(42, 148);
			this.LblMsg6.Name = "LblMsg6";
			this.LblMsg6.Size = new System.Drawing.Size(296, 28);
			this.LblMsg6.TabIndex = 28;
			this.LblMsg6.Text = "　ご使用期限を過ぎますとシステムが起動出来なくなりますのでご注意下さい。\r\n";
			this.Lblwk3.AutoSize = true;
			this.Lblwk3.Location = new System.Drawing.Point(143, 76);
			this.Lblwk3.Name = "Lblwk3";
			this.Lblwk3.Size = new System.Drawing.Size(17, 12);
			this.Lblwk3.TabIndex = 27;
			this.Lblwk3.Text = "：";
			this.Lblwk3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Lblwk2.AutoSize = true;
			this.Lblwk2.Location = new System.Drawing.Point(143, 60);
			this.Lblwk2.Name = "Lblwk2";
			this.Lblwk2.Size = new System.Drawing.Size(17, 12);
			this.Lblwk2.TabIndex = 26;
			this.Lblwk2.Text = "：";
			this.Lblwk2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Lblwk1.AutoSize = true;
			this.Lblwk1.Location = new System.Drawing.Point(143, 43);
			this.Lblwk1.Name = "Lblwk1";
			this.Lblwk1.Size = new System.Drawing.Size(17, 12);
			this.Lblwk1.TabIndex = 25;
			this.Lblwk1.Text = "：";
			this.Lblwk1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblProduct.AutoSize = true;
			this.LblProduct.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.LblProduct.ForeColor = System.Drawing.Color.Black;
			this.LblProduct.Location = new System.Drawing.Point(158, 43);
			this.LblProduct.Name = "LblProduct";
			this.LblProduct.Size = new System.Drawing.Size(77, 13);
			this.LblProduct.TabIndex = 24;
			this.LblProduct.Text = "LblProduct";
			this.LblMsg2.AutoSize = true;
			this.LblMsg2.Location = new System.Drawing.Point(75, 44);
			this.LblMsg2.Name = "LblMsg2";
			this.LblMsg2.Size = new System.Drawing.Size(41, 12);
			this.LblMsg2.TabIndex = 23;
			this.LblMsg2.Text = "製品名";
			this.LblMsg2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblLMdate.AutoSize = true;
			this.LblLMdate.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.LblLMdate.ForeColor = System.Drawing.Color.Black;
			this.LblLMdate.Location = new System.Drawing.Point(158, 59);
			this.LblLMdate.Name = "LblLMdate";
			this.LblLMdate.Size = new System.Drawing.Size(70, 13);
			this.LblLMdate.TabIndex = 21;
			this.LblLMdate.Text = "LblLMdate";
			this.LblLMdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ChkView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ChkView.AutoSize = true;
			this.ChkView.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.ChkView.Location = new System.Drawing.Point(18, 191);
			this.ChkView.Name = "ChkView";
			this.ChkView.Size = new System.Drawing.Size(228, 15);
			this.ChkView.TabIndex = 20;
			this.ChkView.Text = "次回からこのメッセージを表示しない";
			this.ChkView.UseVisualStyleBackColor = true;
			this.LblDays.AutoSize = true;
			this.LblDays.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.LblDays.ForeColor = System.Drawing.Color.Black;
			this.LblDays.Location = new System.Drawing.Point(158, 75);
			this.LblDays.Name = "LblDays";
			this.LblDays.Size = new System.Drawing.Size(56, 13);
			this.LblDays.TabIndex = 19;
			this.LblDays.Text = "LblDays";
			this.LblDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblMsg3.AutoSize = true;
			this.LblMsg3.Location = new System.Drawing.Point(75, 60);
			this.LblMsg3.Name = "LblMsg3";
			this.LblMsg3.Size = new System.Drawing.Size(65, 12);
			this.LblMsg3.TabIndex = 18;
			this.LblMsg3.Text = "ご使用期限";
			this.LblMsg3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblMsg4.AutoSize = true;
			this.LblMsg4.Location = new System.Drawing.Point(75, 76);
			this.LblMsg4.Name = "LblMsg4";
			this.LblMsg4.Size = new System.Drawing.Size(53, 12);
			this.LblMsg4.TabIndex = 17;
			this.LblMsg4.Text = "残り日数";
			this.LblMsg4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LblMsg1.Location = new System.Drawing.Point(62, 18);
			this.LblMsg1.Name = "LblMsg1";
			this.LblMsg1.Size = new System.Drawing.Size(237, 15);
			this.LblMsg1.TabIndex = 22;
			this.LblMsg1.Text = "　ご使用期限が近づいております。";
			base.AcceptButton = this.btnOk;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(350, 222);
			base.Controls.Add(this.PictureBox1);
			base.Controls.Add(this.LblMsg5);
			base.Controls.Add(this.LblMsg6);
			base.Controls.Add(this.Lblwk3);
			base.Controls.Add(this.Lblwk2);
			base.Controls.Add(this.Lblwk1);
			base.Controls.Add(this.LblProduct);
			base.Controls.Add(this.LblMsg2);
			base.Controls.Add(this.LblLMdate);
			base.Controls.Add(this.ChkView);
			base.Controls.Add(this.LblDays);
			base.Controls.Add(this.LblMsg3);
			base.Controls.Add(this.LblMsg4);
			base.Controls.Add(this.LblMsg1);
			base.Controls.Add(this.btnOk);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmExpiry";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "お知らせ";
			base.Load += new System.EventHandler(FrmExpiry_Load);
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
