using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WATU_TIN
{
    public partial class MainFrm : Form
	{
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.新規作成NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dXFファイルを開くDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.上書き保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.帳票印刷PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorRecent = new System.Windows.Forms.ToolStripSeparator();
			this.最近使ったファイル1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.最近使ったファイル2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.最近使ったファイル3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.最近使ったファイル4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.アプリケーションの終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.拡大ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.縮小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.移動ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.全体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.再表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.結線チェックToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.沈下後の地表面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.データ入力EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.計算位置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.境界点ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.境界線ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ブロックToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.上載荷重ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.載荷工程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.切り土ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.計算CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.沈下計算ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.操作説明HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.よくあるご質問QToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.ライセンス認証ユーザーページWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.更新履歴の確認RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.最新バージョンの確認UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.起動時に最新バージョンをチェックCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.新規作成NToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.開くOToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.上書き保存SToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.沈下計算ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.帳票印刷PToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.拡大ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.縮小ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.移動ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.全体ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.再表示ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.操作説明HToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.単線ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.連続線ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip3 = new System.Windows.Forms.ToolStrip();
			this.Tsb_01 = new System.Windows.Forms.ToolStripButton();
			this.Tsb_02 = new System.Windows.Forms.ToolStripButton();
			this.Tsb_03 = new System.Windows.Forms.ToolStripButton();
			this.Tsb_04 = new System.Windows.Forms.ToolStripButton();
			this.Tsb_05 = new System.Windows.Forms.ToolStripButton();
			this.Tsb_06 = new System.Windows.Forms.ToolStripButton();
			this.Tsb_07 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.Tsb_08 = new System.Windows.Forms.ToolStripButton();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.hpanel = new System.Windows.Forms.Panel();
			this.vpanel = new System.Windows.Forms.Panel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.picpanel = new System.Windows.Forms.Panel();
			this.Btn_08 = new System.Windows.Forms.Button();
			this.Btn_04 = new System.Windows.Forms.Button();
			this.Btn_03 = new System.Windows.Forms.Button();
			this.Btn_07 = new System.Windows.Forms.Button();
			this.Btn_06 = new System.Windows.Forms.Button();
			this.Btn_05 = new System.Windows.Forms.Button();
			this.Btn_02 = new System.Windows.Forms.Button();
			this.Btn_01 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.ToolStrip3.SuspendLayout();
			this.hpanel.SuspendLayout();
			this.vpanel.SuspendLayout();
			this.picpanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.表示VToolStripMenuItem,
            this.データ入力EToolStripMenuItem,
            this.計算CToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1090, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルFToolStripMenuItem
			// 
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規作成NToolStripMenuItem,
            this.開くOToolStripMenuItem,
            this.dXFファイルを開くDToolStripMenuItem,
            this.toolStripSeparator1,
            this.上書き保存SToolStripMenuItem,
            this.名前を付けて保存AToolStripMenuItem,
            this.toolStripSeparator3,
            this.帳票印刷PToolStripMenuItem,
            this.toolStripSeparatorRecent,
            this.最近使ったファイル1ToolStripMenuItem,
            this.最近使ったファイル2ToolStripMenuItem,
            this.最近使ったファイル3ToolStripMenuItem,
            this.最近使ったファイル4ToolStripMenuItem,
            this.toolStripSeparator2,
            this.アプリケーションの終了XToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// 新規作成NToolStripMenuItem
			// 
			this.新規作成NToolStripMenuItem.Name = "新規作成NToolStripMenuItem";
			this.新規作成NToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.新規作成NToolStripMenuItem.Text = "新規作成(&N)";
			this.新規作成NToolStripMenuItem.Click += new System.EventHandler(this.新規作成NToolStripMenuItem_Click);
			// 
			// 開くOToolStripMenuItem
			// 
			this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
			this.開くOToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.開くOToolStripMenuItem.Text = "開く(&O)...";
			this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
			// 
			// dXFファイルを開くDToolStripMenuItem
			// 
			this.dXFファイルを開くDToolStripMenuItem.Name = "dXFファイルを開くDToolStripMenuItem";
			this.dXFファイルを開くDToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.dXFファイルを開くDToolStripMenuItem.Text = "DXFファイルを開く(&D)...";
			this.dXFファイルを開くDToolStripMenuItem.Click += new System.EventHandler(this.dXFファイルを開くDToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
			// 
			// 上書き保存SToolStripMenuItem
			// 
			this.上書き保存SToolStripMenuItem.Name = "上書き保存SToolStripMenuItem";
			this.上書き保存SToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.上書き保存SToolStripMenuItem.Text = "上書き保存(&S)";
			this.上書き保存SToolStripMenuItem.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
			// 
			// 名前を付けて保存AToolStripMenuItem
			// 
			this.名前を付けて保存AToolStripMenuItem.Name = "名前を付けて保存AToolStripMenuItem";
			this.名前を付けて保存AToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.名前を付けて保存AToolStripMenuItem.Text = "名前を付けて保存(&A)...";
			this.名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存AToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
			// 
			// 帳票印刷PToolStripMenuItem
			// 
			this.帳票印刷PToolStripMenuItem.Name = "帳票印刷PToolStripMenuItem";
			this.帳票印刷PToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.帳票印刷PToolStripMenuItem.Text = "帳票印刷(&P)...";
			this.帳票印刷PToolStripMenuItem.Click += new System.EventHandler(this.帳票印刷PToolStripMenuItem_Click);
			// 
			// toolStripSeparatorRecent
			// 
			this.toolStripSeparatorRecent.Name = "toolStripSeparatorRecent";
			this.toolStripSeparatorRecent.Size = new System.Drawing.Size(217, 6);
			// 
			// 最近使ったファイル1ToolStripMenuItem
			// 
			this.最近使ったファイル1ToolStripMenuItem.Name = "最近使ったファイル1ToolStripMenuItem";
			this.最近使ったファイル1ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.最近使ったファイル1ToolStripMenuItem.Text = "最近使ったファイル1";
			this.最近使ったファイル1ToolStripMenuItem.Click += new System.EventHandler(this.最近使ったファイルToolStripMenuItem_Click);
			// 
			// 最近使ったファイル2ToolStripMenuItem
			// 
			this.最近使ったファイル2ToolStripMenuItem.Name = "最近使ったファイル2ToolStripMenuItem";
			this.最近使ったファイル2ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.最近使ったファイル2ToolStripMenuItem.Text = "最近使ったファイル2";
			this.最近使ったファイル2ToolStripMenuItem.Click += new System.EventHandler(this.最近使ったファイルToolStripMenuItem_Click);
			// 
			// 最近使ったファイル3ToolStripMenuItem
			// 
			this.最近使ったファイル3ToolStripMenuItem.Name = "最近使ったファイル3ToolStripMenuItem";
			this.最近使ったファイル3ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.最近使ったファイル3ToolStripMenuItem.Text = "最近使ったファイル3";
			this.最近使ったファイル3ToolStripMenuItem.Click += new System.EventHandler(this.最近使ったファイルToolStripMenuItem_Click);
			// 
			// 最近使ったファイル4ToolStripMenuItem
			// 
			this.最近使ったファイル4ToolStripMenuItem.Name = "最近使ったファイル4ToolStripMenuItem";
			this.最近使ったファイル4ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.最近使ったファイル4ToolStripMenuItem.Text = "最近使ったファイル4";
			this.最近使ったファイル4ToolStripMenuItem.Click += new System.EventHandler(this.最近使ったファイルToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
			// 
			// アプリケーションの終了XToolStripMenuItem
			// 
			this.アプリケーションの終了XToolStripMenuItem.Name = "アプリケーションの終了XToolStripMenuItem";
			this.アプリケーションの終了XToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.アプリケーションの終了XToolStripMenuItem.Text = "アプリケーションの終了(&X)";
			this.アプリケーションの終了XToolStripMenuItem.Click += new System.EventHandler(this.アプリケーションの終了XToolStripMenuItem_Click);
			// 
			// 表示VToolStripMenuItem
			// 
			this.表示VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.拡大ToolStripMenuItem,
            this.縮小ToolStripMenuItem,
            this.移動ToolStripMenuItem,
            this.全体ToolStripMenuItem,
            this.再表示ToolStripMenuItem,
            this.toolStripSeparator14,
            this.結線チェックToolStripMenuItem,
            this.toolStripSeparator20,
            this.沈下後の地表面ToolStripMenuItem});
			this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
			this.表示VToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
			this.表示VToolStripMenuItem.Text = "表示(&V)";
			// 
			// 拡大ToolStripMenuItem
			// 
			this.拡大ToolStripMenuItem.Name = "拡大ToolStripMenuItem";
			this.拡大ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.拡大ToolStripMenuItem.Text = "拡大";
			this.拡大ToolStripMenuItem.Click += new System.EventHandler(this.拡大ToolStripMenuItem_Click);
			// 
			// 縮小ToolStripMenuItem
			// 
			this.縮小ToolStripMenuItem.Name = "縮小ToolStripMenuItem";
			this.縮小ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.縮小ToolStripMenuItem.Text = "縮小";
			this.縮小ToolStripMenuItem.Click += new System.EventHandler(this.縮小ToolStripMenuItem_Click);
			// 
			// 移動ToolStripMenuItem
			// 
			this.移動ToolStripMenuItem.Name = "移動ToolStripMenuItem";
			this.移動ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.移動ToolStripMenuItem.Text = "移動";
			this.移動ToolStripMenuItem.Click += new System.EventHandler(this.移動ToolStripMenuItem_Click);
			// 
			// 全体ToolStripMenuItem
			// 
			this.全体ToolStripMenuItem.Name = "全体ToolStripMenuItem";
			this.全体ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.全体ToolStripMenuItem.Text = "全体";
			this.全体ToolStripMenuItem.Click += new System.EventHandler(this.全体ToolStripMenuItem_Click);
			// 
			// 再表示ToolStripMenuItem
			// 
			this.再表示ToolStripMenuItem.Name = "再表示ToolStripMenuItem";
			this.再表示ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.再表示ToolStripMenuItem.Text = "再表示";
			this.再表示ToolStripMenuItem.Click += new System.EventHandler(this.再表示ToolStripMenuItem_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(151, 6);
			// 
			// 結線チェックToolStripMenuItem
			// 
			this.結線チェックToolStripMenuItem.Name = "結線チェックToolStripMenuItem";
			this.結線チェックToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.結線チェックToolStripMenuItem.Text = "結線チェック";
			this.結線チェックToolStripMenuItem.Click += new System.EventHandler(this.結線チェックToolStripMenuItem_Click);
			// 
			// toolStripSeparator20
			// 
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripSeparator20.Size = new System.Drawing.Size(151, 6);
			// 
			// 沈下後の地表面ToolStripMenuItem
			// 
			this.沈下後の地表面ToolStripMenuItem.Checked = true;
			this.沈下後の地表面ToolStripMenuItem.CheckOnClick = true;
			this.沈下後の地表面ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.沈下後の地表面ToolStripMenuItem.Name = "沈下後の地表面ToolStripMenuItem";
			this.沈下後の地表面ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.沈下後の地表面ToolStripMenuItem.Text = "沈下後の地表面";
			this.沈下後の地表面ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.沈下後の地表面ToolStripMenuItem_CheckedChanged);
			// 
			// データ入力EToolStripMenuItem
			// 
			this.データ入力EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.計算位置ToolStripMenuItem,
            this.境界点ToolStripMenuItem,
            this.境界線ToolStripMenuItem,
            this.ブロックToolStripMenuItem,
            this.上載荷重ToolStripMenuItem,
            this.載荷工程ToolStripMenuItem,
            this.切り土ToolStripMenuItem});
			this.データ入力EToolStripMenuItem.Name = "データ入力EToolStripMenuItem";
			this.データ入力EToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
			this.データ入力EToolStripMenuItem.Text = "データ入力(&E)";
			// 
			// 計算位置ToolStripMenuItem
			// 
			this.計算位置ToolStripMenuItem.Name = "計算位置ToolStripMenuItem";
			this.計算位置ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.計算位置ToolStripMenuItem.Text = "計算位置";
			this.計算位置ToolStripMenuItem.Click += new System.EventHandler(this.計算位置ToolStripMenuItem_Click);
			// 
			// 境界点ToolStripMenuItem
			// 
			this.境界点ToolStripMenuItem.Name = "境界点ToolStripMenuItem";
			this.境界点ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.境界点ToolStripMenuItem.Text = "境界点";
			this.境界点ToolStripMenuItem.Click += new System.EventHandler(this.境界点ToolStripMenuItem_Click);
			// 
			// 境界線ToolStripMenuItem
			// 
			this.境界線ToolStripMenuItem.Name = "境界線ToolStripMenuItem";
			this.境界線ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.境界線ToolStripMenuItem.Text = "境界線";
			this.境界線ToolStripMenuItem.Click += new System.EventHandler(this.境界線ToolStripMenuItem_Click);
			// 
			// ブロックToolStripMenuItem
			// 
			this.ブロックToolStripMenuItem.Name = "ブロックToolStripMenuItem";
			this.ブロックToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.ブロックToolStripMenuItem.Text = "ブロック";
			this.ブロックToolStripMenuItem.Click += new System.EventHandler(this.ブロックToolStripMenuItem_Click);
			// 
			// 上載荷重ToolStripMenuItem
			// 
			this.上載荷重ToolStripMenuItem.Name = "上載荷重ToolStripMenuItem";
			this.上載荷重ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.上載荷重ToolStripMenuItem.Text = "上載荷重";
			this.上載荷重ToolStripMenuItem.Click += new System.EventHandler(this.上載荷重ToolStripMenuItem_Click);
			// 
			// 載荷工程ToolStripMenuItem
			// 
			this.載荷工程ToolStripMenuItem.Name = "載荷工程ToolStripMenuItem";
			this.載荷工程ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.載荷工程ToolStripMenuItem.Text = "載荷工程";
			this.載荷工程ToolStripMenuItem.Click += new System.EventHandler(this.載荷工程ToolStripMenuItem_Click);
			// 
			// 切り土ToolStripMenuItem
			// 
			this.切り土ToolStripMenuItem.Name = "切り土ToolStripMenuItem";
			this.切り土ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.切り土ToolStripMenuItem.Text = "切り土";
			this.切り土ToolStripMenuItem.Click += new System.EventHandler(this.切り土ToolStripMenuItem_Click);
			// 
			// 計算CToolStripMenuItem
			// 
			this.計算CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.沈下計算ToolStripMenuItem});
			this.計算CToolStripMenuItem.Name = "計算CToolStripMenuItem";
			this.計算CToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
			this.計算CToolStripMenuItem.Text = "計算(&C)";
			// 
			// 沈下計算ToolStripMenuItem
			// 
			this.沈下計算ToolStripMenuItem.Name = "沈下計算ToolStripMenuItem";
			this.沈下計算ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.沈下計算ToolStripMenuItem.Text = "沈下計算";
			this.沈下計算ToolStripMenuItem.Click += new System.EventHandler(this.沈下計算ToolStripMenuItem_Click);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.操作説明HToolStripMenuItem,
            this.よくあるご質問QToolStripMenuItem,
            this.toolStripSeparator8,
            this.バージョン情報AToolStripMenuItem,
            this.toolStripSeparator9,
            this.ライセンス認証ユーザーページWToolStripMenuItem,
            this.更新履歴の確認RToolStripMenuItem,
            this.最新バージョンの確認UToolStripMenuItem,
            this.起動時に最新バージョンをチェックCToolStripMenuItem});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// 操作説明HToolStripMenuItem
			// 
			this.操作説明HToolStripMenuItem.Name = "操作説明HToolStripMenuItem";
			this.操作説明HToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.操作説明HToolStripMenuItem.Text = "操作説明(&H)";
			this.操作説明HToolStripMenuItem.Click += new System.EventHandler(this.操作説明HToolStripMenuItem_Click);
			// 
			// よくあるご質問QToolStripMenuItem
			// 
			this.よくあるご質問QToolStripMenuItem.Name = "よくあるご質問QToolStripMenuItem";
			this.よくあるご質問QToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.よくあるご質問QToolStripMenuItem.Text = "よくあるご質問(&Q)";
			this.よくあるご質問QToolStripMenuItem.Click += new System.EventHandler(this.よくあるご質問QToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(277, 6);
			// 
			// バージョン情報AToolStripMenuItem
			// 
			this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
			this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)...";
			this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(277, 6);
			// 
			// ライセンス認証ユーザーページWToolStripMenuItem
			// 
			this.ライセンス認証ユーザーページWToolStripMenuItem.Name = "ライセンス認証ユーザーページWToolStripMenuItem";
			this.ライセンス認証ユーザーページWToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.ライセンス認証ユーザーページWToolStripMenuItem.Text = "ライセンス認証ユーザーページ(&W)";
			this.ライセンス認証ユーザーページWToolStripMenuItem.Click += new System.EventHandler(this.ライセンス認証ユーザーページWToolStripMenuItem_Click);
			// 
			// 更新履歴の確認RToolStripMenuItem
			// 
			this.更新履歴の確認RToolStripMenuItem.Name = "更新履歴の確認RToolStripMenuItem";
			this.更新履歴の確認RToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.更新履歴の確認RToolStripMenuItem.Text = "更新履歴の確認(&R)";
			this.更新履歴の確認RToolStripMenuItem.Click += new System.EventHandler(this.更新履歴の確認RToolStripMenuItem_Click);
			// 
			// 最新バージョンの確認UToolStripMenuItem
			// 
			this.最新バージョンの確認UToolStripMenuItem.Name = "最新バージョンの確認UToolStripMenuItem";
			this.最新バージョンの確認UToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.最新バージョンの確認UToolStripMenuItem.Text = "最新バージョンの確認(&U)";
			this.最新バージョンの確認UToolStripMenuItem.Click += new System.EventHandler(this.最新バージョンの確認UToolStripMenuItem_Click);
			// 
			// 起動時に最新バージョンをチェックCToolStripMenuItem
			// 
			this.起動時に最新バージョンをチェックCToolStripMenuItem.Checked = true;
			this.起動時に最新バージョンをチェックCToolStripMenuItem.CheckOnClick = true;
			this.起動時に最新バージョンをチェックCToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.起動時に最新バージョンをチェックCToolStripMenuItem.Name = "起動時に最新バージョンをチェックCToolStripMenuItem";
			this.起動時に最新バージョンをチェックCToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
			this.起動時に最新バージョンをチェックCToolStripMenuItem.Text = "起動時に最新バージョンをチェック(&C)";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規作成NToolStripButton,
            this.開くOToolStripButton,
            this.上書き保存SToolStripButton,
            this.toolStripSeparator,
            this.沈下計算ToolStripButton,
            this.帳票印刷PToolStripButton,
            this.toolStripSeparator17,
            this.拡大ToolStripButton,
            this.縮小ToolStripButton,
            this.移動ToolStripButton,
            this.全体ToolStripButton,
            this.再表示ToolStripButton,
            this.toolStripSeparator7,
            this.操作説明HToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1090, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// 新規作成NToolStripButton
			// 
			this.新規作成NToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.新規作成NToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("新規作成NToolStripButton.Image")));
			this.新規作成NToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.新規作成NToolStripButton.Name = "新規作成NToolStripButton";
			this.新規作成NToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.新規作成NToolStripButton.Text = "新規作成(&N)";
			this.新規作成NToolStripButton.Click += new System.EventHandler(this.新規作成NToolStripMenuItem_Click);
			// 
			// 開くOToolStripButton
			// 
			this.開くOToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.開くOToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("開くOToolStripButton.Image")));
			this.開くOToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.開くOToolStripButton.Name = "開くOToolStripButton";
			this.開くOToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.開くOToolStripButton.Text = "開く(&O)";
			this.開くOToolStripButton.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
			// 
			// 上書き保存SToolStripButton
			// 
			this.上書き保存SToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.上書き保存SToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("上書き保存SToolStripButton.Image")));
			this.上書き保存SToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.上書き保存SToolStripButton.Name = "上書き保存SToolStripButton";
			this.上書き保存SToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.上書き保存SToolStripButton.Text = "上書き保存(&S)";
			this.上書き保存SToolStripButton.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// 沈下計算ToolStripButton
			// 
			this.沈下計算ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.沈下計算ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("沈下計算ToolStripButton.Image")));
			this.沈下計算ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.沈下計算ToolStripButton.Name = "沈下計算ToolStripButton";
			this.沈下計算ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.沈下計算ToolStripButton.Text = "沈下計算";
			this.沈下計算ToolStripButton.Click += new System.EventHandler(this.沈下計算ToolStripMenuItem_Click);
			// 
			// 帳票印刷PToolStripButton
			// 
			this.帳票印刷PToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.帳票印刷PToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("帳票印刷PToolStripButton.Image")));
			this.帳票印刷PToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.帳票印刷PToolStripButton.Name = "帳票印刷PToolStripButton";
			this.帳票印刷PToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.帳票印刷PToolStripButton.Text = "帳票印刷(&P)";
			this.帳票印刷PToolStripButton.Click += new System.EventHandler(this.帳票印刷PToolStripMenuItem_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
			// 
			// 拡大ToolStripButton
			// 
			this.拡大ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.拡大ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("拡大ToolStripButton.Image")));
			this.拡大ToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
			this.拡大ToolStripButton.Name = "拡大ToolStripButton";
			this.拡大ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.拡大ToolStripButton.Text = "拡大";
			this.拡大ToolStripButton.Click += new System.EventHandler(this.拡大ToolStripMenuItem_Click);
			// 
			// 縮小ToolStripButton
			// 
			this.縮小ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.縮小ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("縮小ToolStripButton.Image")));
			this.縮小ToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
			this.縮小ToolStripButton.Name = "縮小ToolStripButton";
			this.縮小ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.縮小ToolStripButton.Text = "縮小";
			this.縮小ToolStripButton.Click += new System.EventHandler(this.縮小ToolStripMenuItem_Click);
			// 
			// 移動ToolStripButton
			// 
			this.移動ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.移動ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("移動ToolStripButton.Image")));
			this.移動ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.移動ToolStripButton.Name = "移動ToolStripButton";
			this.移動ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.移動ToolStripButton.Text = "移動";
			this.移動ToolStripButton.Click += new System.EventHandler(this.移動ToolStripMenuItem_Click);
			// 
			// 全体ToolStripButton
			// 
			this.全体ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.全体ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("全体ToolStripButton.Image")));
			this.全体ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.全体ToolStripButton.Name = "全体ToolStripButton";
			this.全体ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.全体ToolStripButton.Text = "全表示";
			this.全体ToolStripButton.Click += new System.EventHandler(this.全体ToolStripMenuItem_Click);
			// 
			// 再表示ToolStripButton
			// 
			this.再表示ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.再表示ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("再表示ToolStripButton.Image")));
			this.再表示ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.再表示ToolStripButton.Name = "再表示ToolStripButton";
			this.再表示ToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.再表示ToolStripButton.Text = "再表示";
			this.再表示ToolStripButton.Click += new System.EventHandler(this.再表示ToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// 操作説明HToolStripButton
			// 
			this.操作説明HToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.操作説明HToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("操作説明HToolStripButton.Image")));
			this.操作説明HToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.操作説明HToolStripButton.Name = "操作説明HToolStripButton";
			this.操作説明HToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.操作説明HToolStripButton.Text = "操作説明(&H)";
			this.操作説明HToolStripButton.Click += new System.EventHandler(this.操作説明HToolStripMenuItem_Click);
			// 
			// 単線ToolStripMenuItem
			// 
			this.単線ToolStripMenuItem.Name = "単線ToolStripMenuItem";
			this.単線ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.単線ToolStripMenuItem.Text = "単線";
			// 
			// 連続線ToolStripMenuItem
			// 
			this.連続線ToolStripMenuItem.Name = "連続線ToolStripMenuItem";
			this.連続線ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.連続線ToolStripMenuItem.Text = "連続線";
			// 
			// ToolStrip3
			// 
			this.ToolStrip3.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.ToolStrip3.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ToolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsb_01,
            this.Tsb_02,
            this.Tsb_03,
            this.Tsb_04,
            this.Tsb_05,
            this.Tsb_06,
            this.Tsb_07,
            this.toolStripSeparator4,
            this.Tsb_08});
			this.ToolStrip3.Location = new System.Drawing.Point(0, 49);
			this.ToolStrip3.Name = "ToolStrip3";
			this.ToolStrip3.Size = new System.Drawing.Size(1090, 41);
			this.ToolStrip3.TabIndex = 14;
			this.ToolStrip3.Text = "ToolStrip3";
			// 
			// Tsb_01
			// 
			this.Tsb_01.AutoSize = false;
			this.Tsb_01.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_01.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_01.Image")));
			this.Tsb_01.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_01.Name = "Tsb_01";
			this.Tsb_01.Size = new System.Drawing.Size(70, 38);
			this.Tsb_01.Text = "計算位置";
			this.Tsb_01.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_01.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// Tsb_02
			// 
			this.Tsb_02.AutoSize = false;
			this.Tsb_02.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_02.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_02.Image")));
			this.Tsb_02.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_02.Name = "Tsb_02";
			this.Tsb_02.Size = new System.Drawing.Size(70, 38);
			this.Tsb_02.Text = "境界点";
			this.Tsb_02.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_02.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// Tsb_03
			// 
			this.Tsb_03.AutoSize = false;
			this.Tsb_03.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_03.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_03.Image")));
			this.Tsb_03.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_03.Name = "Tsb_03";
			this.Tsb_03.Size = new System.Drawing.Size(70, 38);
			this.Tsb_03.Text = "境界線";
			this.Tsb_03.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_03.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// Tsb_04
			// 
			this.Tsb_04.AutoSize = false;
			this.Tsb_04.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_04.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_04.Image")));
			this.Tsb_04.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_04.Name = "Tsb_04";
			this.Tsb_04.Size = new System.Drawing.Size(70, 38);
			this.Tsb_04.Text = "ブロック";
			this.Tsb_04.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_04.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// Tsb_05
			// 
			this.Tsb_05.AutoSize = false;
			this.Tsb_05.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_05.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_05.Image")));
			this.Tsb_05.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_05.Name = "Tsb_05";
			this.Tsb_05.Size = new System.Drawing.Size(70, 38);
			this.Tsb_05.Text = "上載荷重";
			this.Tsb_05.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_05.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// Tsb_06
			// 
			this.Tsb_06.AutoSize = false;
			this.Tsb_06.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_06.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_06.Image")));
			this.Tsb_06.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_06.Name = "Tsb_06";
			this.Tsb_06.Size = new System.Drawing.Size(70, 38);
			this.Tsb_06.Text = "載荷工程";
			this.Tsb_06.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_06.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// Tsb_07
			// 
			this.Tsb_07.AutoSize = false;
			this.Tsb_07.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_07.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_07.Image")));
			this.Tsb_07.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_07.Name = "Tsb_07";
			this.Tsb_07.Size = new System.Drawing.Size(70, 38);
			this.Tsb_07.Text = "切り土";
			this.Tsb_07.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_07.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 41);
			// 
			// Tsb_08
			// 
			this.Tsb_08.AutoSize = false;
			this.Tsb_08.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Tsb_08.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_08.Image")));
			this.Tsb_08.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.Tsb_08.Name = "Tsb_08";
			this.Tsb_08.Size = new System.Drawing.Size(70, 38);
			this.Tsb_08.Text = "地中応力";
			this.Tsb_08.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Tsb_08.Click += new System.EventHandler(this.Tsb_Click);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.LargeChange = 200;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 0);
			this.hScrollBar1.Maximum = 134217728;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(492, 20);
			this.hScrollBar1.SmallChange = 50;
			this.hScrollBar1.TabIndex = 3;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// hpanel
			// 
			this.hpanel.BackColor = System.Drawing.SystemColors.Control;
			this.hpanel.Controls.Add(this.hScrollBar1);
			this.hpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hpanel.Location = new System.Drawing.Point(0, 714);
			this.hpanel.Margin = new System.Windows.Forms.Padding(0);
			this.hpanel.Name = "hpanel";
			this.hpanel.Size = new System.Drawing.Size(1090, 20);
			this.hpanel.TabIndex = 15;
			// 
			// vpanel
			// 
			this.vpanel.BackColor = System.Drawing.SystemColors.Control;
			this.vpanel.Controls.Add(this.vScrollBar1);
			this.vpanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.vpanel.Location = new System.Drawing.Point(1070, 90);
			this.vpanel.Margin = new System.Windows.Forms.Padding(0);
			this.vpanel.Name = "vpanel";
			this.vpanel.Size = new System.Drawing.Size(20, 624);
			this.vpanel.TabIndex = 16;
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.LargeChange = 200;
			this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
			this.vScrollBar1.Maximum = 134217728;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(20, 297);
			this.vScrollBar1.SmallChange = 50;
			this.vScrollBar1.TabIndex = 11;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// picpanel
			// 
			this.picpanel.BackColor = System.Drawing.SystemColors.Control;
			this.picpanel.Controls.Add(this.Btn_08);
			this.picpanel.Controls.Add(this.Btn_04);
			this.picpanel.Controls.Add(this.Btn_03);
			this.picpanel.Controls.Add(this.Btn_07);
			this.picpanel.Controls.Add(this.Btn_06);
			this.picpanel.Controls.Add(this.Btn_05);
			this.picpanel.Controls.Add(this.Btn_02);
			this.picpanel.Controls.Add(this.Btn_01);
			this.picpanel.Controls.Add(this.pictureBox1);
			this.picpanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picpanel.Location = new System.Drawing.Point(0, 90);
			this.picpanel.Margin = new System.Windows.Forms.Padding(0);
			this.picpanel.Name = "picpanel";
			this.picpanel.Size = new System.Drawing.Size(1070, 624);
			this.picpanel.TabIndex = 17;
			// 
			// Btn_08
			// 
			this.Btn_08.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_08.Location = new System.Drawing.Point(12, 265);
			this.Btn_08.Name = "Btn_08";
			this.Btn_08.Size = new System.Drawing.Size(111, 30);
			this.Btn_08.TabIndex = 39;
			this.Btn_08.TabStop = false;
			this.Btn_08.Text = "促進工法編集";
			this.Btn_08.UseVisualStyleBackColor = true;
			this.Btn_08.Visible = false;
			this.Btn_08.Click += new System.EventHandler(this.Btn_08_Click);
			// 
			// Btn_04
			// 
			this.Btn_04.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Btn_04.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_04.Location = new System.Drawing.Point(12, 121);
			this.Btn_04.Name = "Btn_04";
			this.Btn_04.Size = new System.Drawing.Size(111, 30);
			this.Btn_04.TabIndex = 38;
			this.Btn_04.TabStop = false;
			this.Btn_04.Text = "削除";
			this.Btn_04.UseVisualStyleBackColor = true;
			this.Btn_04.Visible = false;
			this.Btn_04.Click += new System.EventHandler(this.Btn_04_Click);
			// 
			// Btn_03
			// 
			this.Btn_03.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Btn_03.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_03.Location = new System.Drawing.Point(12, 85);
			this.Btn_03.Name = "Btn_03";
			this.Btn_03.Size = new System.Drawing.Size(111, 30);
			this.Btn_03.TabIndex = 37;
			this.Btn_03.TabStop = false;
			this.Btn_03.Text = "移動";
			this.Btn_03.UseVisualStyleBackColor = true;
			this.Btn_03.Visible = false;
			this.Btn_03.Click += new System.EventHandler(this.Btn_03_Click);
			// 
			// Btn_07
			// 
			this.Btn_07.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_07.Location = new System.Drawing.Point(12, 229);
			this.Btn_07.Name = "Btn_07";
			this.Btn_07.Size = new System.Drawing.Size(111, 30);
			this.Btn_07.TabIndex = 34;
			this.Btn_07.TabStop = false;
			this.Btn_07.Text = "土質定数編集";
			this.Btn_07.UseVisualStyleBackColor = true;
			this.Btn_07.Visible = false;
			this.Btn_07.Click += new System.EventHandler(this.Btn_07_Click);
			// 
			// Btn_06
			// 
			this.Btn_06.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_06.Location = new System.Drawing.Point(12, 193);
			this.Btn_06.Name = "Btn_06";
			this.Btn_06.Size = new System.Drawing.Size(111, 30);
			this.Btn_06.TabIndex = 33;
			this.Btn_06.TabStop = false;
			this.Btn_06.Text = "土層編集";
			this.Btn_06.UseVisualStyleBackColor = true;
			this.Btn_06.Visible = false;
			this.Btn_06.Click += new System.EventHandler(this.Btn_06_Click);
			// 
			// Btn_05
			// 
			this.Btn_05.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_05.Location = new System.Drawing.Point(12, 157);
			this.Btn_05.Name = "Btn_05";
			this.Btn_05.Size = new System.Drawing.Size(111, 30);
			this.Btn_05.TabIndex = 32;
			this.Btn_05.TabStop = false;
			this.Btn_05.Text = "盛土編集";
			this.Btn_05.UseVisualStyleBackColor = true;
			this.Btn_05.Visible = false;
			this.Btn_05.Click += new System.EventHandler(this.Btn_05_Click);
			// 
			// Btn_02
			// 
			this.Btn_02.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Btn_02.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_02.Location = new System.Drawing.Point(12, 49);
			this.Btn_02.Name = "Btn_02";
			this.Btn_02.Size = new System.Drawing.Size(111, 30);
			this.Btn_02.TabIndex = 36;
			this.Btn_02.TabStop = false;
			this.Btn_02.Text = "新規土層";
			this.Btn_02.UseVisualStyleBackColor = true;
			this.Btn_02.Visible = false;
			this.Btn_02.Click += new System.EventHandler(this.Btn_02_Click);
			// 
			// Btn_01
			// 
			this.Btn_01.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Btn_01.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Btn_01.Location = new System.Drawing.Point(12, 13);
			this.Btn_01.Name = "Btn_01";
			this.Btn_01.Size = new System.Drawing.Size(111, 30);
			this.Btn_01.TabIndex = 35;
			this.Btn_01.TabStop = false;
			this.Btn_01.Text = "新規盛土";
			this.Btn_01.UseVisualStyleBackColor = true;
			this.Btn_01.Visible = false;
			this.Btn_01.Click += new System.EventHandler(this.Btn_01_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Black;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(492, 297);
			this.pictureBox1.TabIndex = 14;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Info;
			this.label1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(606, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 40);
			this.label1.TabIndex = 40;
			this.label1.Text = "計算が終了しました。";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Visible = false;
			// 
			// MainFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1090, 734);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.picpanel);
			this.Controls.Add(this.vpanel);
			this.Controls.Add(this.hpanel);
			this.Controls.Add(this.ToolStrip3);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "MainFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "圧密沈下計算－無題";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
			this.Load += new System.EventHandler(this.MainFrm_Load);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MainFrm_MouseWheel);
			this.Move += new System.EventHandler(this.MainFrm_Move);
			this.Resize += new System.EventHandler(this.MainFrm_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ToolStrip3.ResumeLayout(false);
			this.ToolStrip3.PerformLayout();
			this.hpanel.ResumeLayout(false);
			this.vpanel.ResumeLayout(false);
			this.picpanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
