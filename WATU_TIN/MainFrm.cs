/*
 * Main form logic that saves and restores window settings and the recent-file list as Shift_JIS
 * text files under GlobalObjects.gSysPath, resets the whole data model, fills coordinate arrays
 * from CSV files in the same folder, and tells whether two saved condition files differ.
 * DataInitial1 clears every data object and reloads the BKHough1.CSV table into d_eps;
 * DataInitial2 resets selections and redraws afterwards. The recent-file methods share
 * GlobalObjects.recentfile and recentcnt, keep at most four entries with the newest first, and
 * call DispRecent after any change. Missing or unreadable settings files are silently ignored, so
 * the defaults stay in place.
 */
namespace WATU_TIN
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class MainFrm : Form
    {
        private int MainFormStyle;              // 0:big 1:middle 2:small
        /// <summary>
        /// Window bounds as read from or written to PARAINI.DAT. The file stores right and bottom
        /// edges, and IniRead and IniWrite convert between those and width and height.
        /// </summary>
        private Rectangle MainFormPosition;

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ファイルFToolStripMenuItem;
        private ToolStripMenuItem 新規作成NToolStripMenuItem;
        private ToolStripMenuItem 開くOToolStripMenuItem;
        private ToolStripMenuItem dXFファイルを開くDToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 上書き保存SToolStripMenuItem;
        private ToolStripMenuItem 名前を付けて保存AToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem 帳票印刷PToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorRecent;
        private ToolStripMenuItem 最近使ったファイル1ToolStripMenuItem;
        private ToolStripMenuItem 最近使ったファイル2ToolStripMenuItem;
        private ToolStripMenuItem 最近使ったファイル3ToolStripMenuItem;
        private ToolStripMenuItem 最近使ったファイル4ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem アプリケーションの終了XToolStripMenuItem;
        private ToolStripMenuItem 表示VToolStripMenuItem;
        private ToolStripMenuItem 拡大ToolStripMenuItem;
        private ToolStripMenuItem 縮小ToolStripMenuItem;
        private ToolStripMenuItem 移動ToolStripMenuItem;
        private ToolStripMenuItem 全体ToolStripMenuItem;
        private ToolStripMenuItem 再表示ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        public ToolStripMenuItem 沈下後の地表面ToolStripMenuItem;
        private ToolStripMenuItem データ入力EToolStripMenuItem;
        private ToolStripMenuItem 計算位置ToolStripMenuItem;
        private ToolStripMenuItem 境界点ToolStripMenuItem;
        private ToolStripMenuItem 境界線ToolStripMenuItem;
        private ToolStripMenuItem ブロックToolStripMenuItem;
        private ToolStripMenuItem 上載荷重ToolStripMenuItem;
        private ToolStripMenuItem 載荷工程ToolStripMenuItem;
        private ToolStripMenuItem 切り土ToolStripMenuItem;
        private ToolStripMenuItem 計算CToolStripMenuItem;
        private ToolStripMenuItem 沈下計算ToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripMenuItem 操作説明HToolStripMenuItem;
        private ToolStripMenuItem よくあるご質問QToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem バージョン情報AToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem ライセンス認証ユーザーページWToolStripMenuItem;
        private ToolStripMenuItem 更新履歴の確認RToolStripMenuItem;
        private ToolStripMenuItem 最新バージョンの確認UToolStripMenuItem;
        private ToolStripMenuItem 起動時に最新バージョンをチェックCToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton 新規作成NToolStripButton;
        private ToolStripButton 開くOToolStripButton;
        private ToolStripButton 上書き保存SToolStripButton;
        private ToolStripButton 帳票印刷PToolStripButton;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton 拡大ToolStripButton;
        private ToolStripButton 縮小ToolStripButton;
        private ToolStripButton 移動ToolStripButton;
        private ToolStripButton 全体ToolStripButton;
        private ToolStripButton 再表示ToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton 沈下計算ToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton 操作説明HToolStripButton;
        private StatusBar statusBar1;
        private StatusBarPanel s_panel1;
        private StatusBarPanel s_panel2;

        public CJKN d_jkn;
        public CGamen Gamen;

        public CSokuten Sokuten;        // 測点
        public CLine d_Line;            // 境界線
        public CLine O_Line;            // 上載外周線
        public CBlock modBlock;         // 改良ブロック
        public CBlock souBlock;         // 層区分ブロック
        public CBlock kidBlock;          // 基礎データブロック
        public CCNT d_cnt;              // 計算位置

        /// <summary>
        /// Per-block arrays sized by MAX_BLOCK. DataInitial1 calls Initial on every slot, so each
        /// slot must already hold an object before it runs.
        /// </summary>
        public CGRF[] d_ep = new CGRF[GlobalObjects.MAX_BLOCK]; // 粘土地盤区分
        public CGRF[] d_mvp = new CGRF[GlobalObjects.MAX_BLOCK];    // 盛土区分
        public CGRF[] d_cvp = new CGRF[GlobalObjects.MAX_BLOCK];    // 切土区分

        /// <summary>
        /// Five parallel series that share x values and are filled from one BKHough1.CSV row each,
        /// with one y column per series.
        /// </summary>
        public CGRF[] d_eps = new CGRF[5];  // ネットデータ
        public CTNK[] d_tnk = new CTNK[GlobalObjects.MAX_BLOCK];    // 盛土土質定数

        public CKJY d_kjy;                      // 基準日

        public CJSK[] d_obi = new CJSK[GlobalObjects.MAX_JSK];      // 帯状
        public CJSK[] d_syu = new CJSK[GlobalObjects.MAX_JSK];      // 集中
        public CJSK[] d_sen = new CJSK[GlobalObjects.MAX_JSK];      // 線状

        public CSKH[] d_skh = new CSKH[GlobalObjects.MAX_BLOCK];    // 切土重量と盛土重量

        /// <summary>
        /// Rows of TNK.CSV for tnk and TNK1.CSV for tnk_c. Slots after the last row read are zero
        /// points, not null.
        /// </summary>
        public CPoint3D[] tnk = new CPoint3D[GlobalObjects.MAX_TINKA];          // 土質試験結果
        public CPoint3D[] tnk_c = new CPoint3D[GlobalObjects.MAX_CALX];         // 土質試験結果
        /// <summary>
        /// Set to true at the end of DataInitial2.
        /// </summary>
        public bool DataFlag;                                   // データ有？
        /// <summary>
        /// Set to "無題" by DataInitial1 until a file path is assigned.
        /// </summary>
        public string Data_FilePath;                            // データファイル名
        public int[] Disp_Sw = new int[2];                      //ネットワーク
        /// <summary>
        /// Per-item selection flags, reset to 0 in DataInitial2 up to each collection's
        /// GetMaxCount.
        /// </summary>
        public int[] Sels_Pno = new int[GlobalObjects.MAX_SOKUTEN];
        public int[] Sels_dLno = new int[GlobalObjects.MAX_LINE];
        public int[] Sels_OLno = new int[GlobalObjects.MAX_LINE];
        /// <summary>
        /// -1 means nothing is selected, which is the state DataInitial2 sets.
        /// </summary>
        public int Sel_Pno, Sel_Lno, Sel_Bno, Sel_Bsw;

        //マウス移動時の位置保存用
        private Point movePoint;

        private Rectangle M_Move;
        private Point startPoint;
        private CPointD oldPnt;

        /// <summary>
        /// Reset to 0 by DataInitial2 whenever data is created or opened.
        /// </summary>
        private short dWheelFlag;            //縮小拡大フラグ
        private bool hScrollFlag;            //スクロール
        private bool vScrollFlag;
        private int hScrollValue;
        private int vScrollValue;
        private XYTBL XYDlg;
        internal ToolStrip ToolStrip3;
        internal ToolStripButton Tsb_01;
        internal ToolStripButton Tsb_02;
        internal ToolStripButton Tsb_03;
        internal ToolStripButton Tsb_04;
        internal ToolStripButton Tsb_05;
        internal ToolStripButton Tsb_06;
        internal ToolStripButton Tsb_07;
        public HScrollBar hScrollBar1;
        private Panel hpanel;
        private Panel vpanel;
        public VScrollBar vScrollBar1;
        public Panel picpanel;
        internal Button Btn_08;
        internal Button Btn_04;
        internal Button Btn_03;
        internal Button Btn_07;
        internal Button Btn_06;
        internal Button Btn_05;
        internal Button Btn_02;
        internal Button Btn_01;
        public PictureBox pictureBox1;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem 結線チェックToolStripMenuItem;
        private ToolStripMenuItem 単線ToolStripMenuItem;
        private ToolStripMenuItem 連続線ToolStripMenuItem;
        internal ToolStripButton Tsb_08;
        private ToolStripSeparator toolStripSeparator4;
        private Label label1;

        private void IniRead()
        {
            // Stays 0 if the file is missing or older than expected, which leaves the
            // startup-check menu item unchecked.
            uint ext_script = 0;

            // Default used whenever the file cannot be read. A failure after this line is reached
            // keeps any values already parsed.
            MainFormStyle = 2;   // 0:big 1:middle 2:small

            try
            {
                // Read from gSysPath, where IniWrite writes it.
                string iniPath = GlobalObjects.gSysPath;
                // The path needs a trailing backslash before the file name is appended. The same
                // step appears in every method that builds a path from gSysPath.
                if (iniPath.EndsWith("\\") == false) { iniPath += "\\"; }
                using (StreamReader sr = new StreamReader(iniPath + "PARAINI.DAT", Encoding.GetEncoding("Shift_JIS")))
                {
                    int numDat = System.Convert.ToInt32(sr.ReadLine());
                    // The settings lines are parsed only when the stored number is not newer than
                    // this build's VERSION_NUMBER. Otherwise the defaults stay.
                    if (numDat <= GlobalObjects.VERSION_NUMBER)
                    {
                        string[] datAry;

                        ext_script = System.Convert.ToUInt32(sr.ReadLine());

                        // The third line holds style, left, top, right and bottom. For example,
                        // "2,100,50,900,650" gives X=100, Y=50, Width=800 and Height=600.
                        datAry = sr.ReadLine().Split(',');
                        MainFormStyle = System.Convert.ToInt32(datAry[0]);
                        MainFormPosition.X = System.Convert.ToInt32(datAry[1]);
                        MainFormPosition.Y = System.Convert.ToInt32(datAry[2]);
                        MainFormPosition.Width = System.Convert.ToInt32(datAry[3]) - MainFormPosition.X;
                        MainFormPosition.Height = System.Convert.ToInt32(datAry[4]) - MainFormPosition.Y;
                    }
                }
            }
            catch
            {
            }

            // Runs after the try block, so the check state is always set, even when reading
            // failed.
            起動時に最新バージョンをチェックCToolStripMenuItem.Checked = (ext_script != 0);
        }

        private void IniWrite()
        {
            // Writes the same three-line layout that IniRead parses, and overwrites any earlier
            // file.
            string iniPath = GlobalObjects.gSysPath;
            if (iniPath.EndsWith("\\") == false) { iniPath += "\\"; }
            iniPath += "PARAINI.DAT";

            //メインフォームの位置保存
            try
            {
                using (StreamWriter sw = new StreamWriter(iniPath, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    // The number is zero-padded to six digits, so 123 is written as "000123".
                    // Convert.ToInt32 reads it back as 123.
                    sw.WriteLine("{0:000000}", GlobalObjects.VERSION_NUMBER);

                    // Stored as "1" or "0". IniRead treats any nonzero value as checked.
                    if (起動時に最新バージョンをチェックCToolStripMenuItem.Checked == true)
                        sw.WriteLine("1");
                    else
                        sw.WriteLine("0");

                    // Width and height are turned back into right and bottom edges, matching the
                    // subtraction in IniRead.
                    sw.WriteLine("{0},{1},{2},{3},{4}", MainFormStyle,
                        MainFormPosition.X, MainFormPosition.Y,
                        MainFormPosition.X + MainFormPosition.Width,
                        MainFormPosition.Y + MainFormPosition.Height);
                }
            }
            catch { }
        }

        //最近使ったファイルリスト（前回終了時保存ファイル）を読み込みます。
        private void LoadRecent()
        {
            // The count is cleared first, so a missing RECENT.TXT leaves an empty list. A read
            // failure partway keeps the entries loaded so far.
            GlobalObjects.recentcnt = 0;

            try
            {
                // Read from gSysPath, where SaveRecent writes it.
                string iniPath = GlobalObjects.gSysPath;
                if (iniPath.EndsWith("\\") == false) { iniPath += "\\"; }
                using (StreamReader sr = new StreamReader(iniPath + "RECENT.TXT", Encoding.GetEncoding("Shift_JIS")))
                {
                    string strLine;
                    while (sr.Peek() >= 0)
                    {
                        strLine = sr.ReadLine();
                        // Surrounding spaces are trimmed, so saved names compare cleanly in
                        // AddRecent and RemoveRecent.
                        GlobalObjects.recentfile[GlobalObjects.recentcnt] = strLine.Trim();
                        GlobalObjects.recentcnt++;
                        // At most four entries are kept. Extra lines in the file are ignored.
                        if (GlobalObjects.recentcnt == 4)
                            break;
                    }
                }
            }
            catch  { }
        }

        //最近使ったファイルリスト（終了時ファイル保存用）を保存します。
        private void SaveRecent()
        {
            int i;
            // Writes one name per line, newest first, which is the order LoadRecent reads back.
            string iniPath = GlobalObjects.gSysPath;
            if (iniPath.EndsWith("\\") == false) { iniPath += "\\"; }
            iniPath += "RECENT.TXT";

            try
            {
                using (StreamWriter sw = new StreamWriter(iniPath, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    for (i = 0; i < GlobalObjects.recentcnt; i++)
                    {
                        sw.WriteLine(GlobalObjects.recentfile[i]);
                    }
                }
            }
            catch  { }
        }

        //最近使ったファイルリストに追加
        private void AddRecent(string filename)
        {
            int i;
            // no starts at recentcnt, meaning the name is not in the list yet. A case-insensitive
            // match replaces it with that entry's index.
            int no = GlobalObjects.recentcnt;

            for (i = 0; i < GlobalObjects.recentcnt; i++)
            {
                if (String.Compare(filename, GlobalObjects.recentfile[i], true) == 0)
                {
                    no = i; break;
                }
            }
            // A name that is already first leaves the list unchanged and skips the redraw. With an
            // empty list, no is 0 but the method carries on and stores the name.
            if (no == 0 && GlobalObjects.recentcnt > 0)
                return;

            // Entries above position no move down one slot, and i<=3 keeps writes inside four
            // slots. With a full list [A,B,C,D] and a new E, no=4 and the loop gives [E,A,B,C], so
            // D drops out. Moving C in [A,B,C] gives [C,A,B].
            for (i = no; i > 0; i--)
            {
                if (i <= 3)
                    GlobalObjects.recentfile[i] = GlobalObjects.recentfile[i - 1];
            }
            GlobalObjects.recentfile[0] = filename;

            // The count grows only for a new name while fewer than four are stored. A reordered
            // existing name keeps the count.
            if (no == GlobalObjects.recentcnt && GlobalObjects.recentcnt < 4)
                GlobalObjects.recentcnt++;

            // Refreshes the visible recent-file entries from the updated globals.
            DispRecent();
        }

        //最近使ったファイルリストから削除
        private void RemoveRecent(string filename)
        {
            int i;
            // -1 marks "not found". An unknown name returns without changing the list or
            // redrawing.
            int no = -1;

            for (i = 0; i < GlobalObjects.recentcnt; i++)
            {
                if (String.Compare(filename, GlobalObjects.recentfile[i], true) == 0)
                {
                    no = i; break;
                }
            }

            if (no < 0)
                return;

            // Entries after the removed one shift up one slot. The old last slot keeps a copy, but
            // it lies beyond the decremented count and is not saved.
            for (i = no; i < GlobalObjects.recentcnt - 1; i++)
                GlobalObjects.recentfile[i] = GlobalObjects.recentfile[i + 1];
            GlobalObjects.recentcnt--;

            DispRecent();
        }

        //初期化（新規作成）、（ファイルをオープン時のみ）
        private void DataInitial1()
        {
            // Every model object returns to its empty state before a new or opened document is
            // built.
            d_jkn.Initial();

            Gamen.Initial();

            Sokuten.Initial();
            d_Line.Initial();
            O_Line.Initial();
            modBlock.Initial();
            souBlock.Initial();
            kidBlock.Initial();

            d_cnt.Initial();

            for (int i = 0; i < GlobalObjects.MAX_BLOCK; i++)
            {
                d_ep[i].Initial();
                d_mvp[i].Initial();
                d_cvp[i].Initial();
            }

            for (int i = 0; i < 5; i++)
            {
                d_eps[i].Initial();
            }

            for (int i = 0; i < GlobalObjects.MAX_BLOCK; i++)
            {
                d_tnk[i].Initial();
            }

            d_kjy.Initial();

            for (int i = 0; i < GlobalObjects.MAX_JSK; i++)
            {
                d_obi[i].Initial();
                d_syu[i].Initial();
                d_sen[i].Initial();
            }

            for (int i = 0; i < GlobalObjects.MAX_BLOCK; i++)
            {
                d_skh[i].Initial();
            }

            // Fresh zero points replace any CSV data from a previous document.
            for (int i = 0; i < GlobalObjects.MAX_TINKA; i++)
            {
                tnk[i] = new CPoint3D(0, 0, 0);
            }
            for (int i = 0; i < GlobalObjects.MAX_CALX; i++)
            {
                tnk_c[i] = new CPoint3D(0, 0, 0);
            }
            // Runs after d_eps[i].Initial, so the reloaded table is not cleared again. Its boolean
            // result is ignored here.
            BKHough1Read();
            // Sets the placeholder document name, which the title bar on the next line also shows.
            Data_FilePath = "無題";
            this.Text = "圧密沈下計算 Ver" + GlobalObjects.AppVer + "－無題";
            Tsb_08.Enabled = false;
        }

        //初期化（新規作成）、（ファイルオープン後）
        private void DataInitial2()
        {
            // Resets display switches and selection flags so that nothing from the previous
            // document stays highlighted.
            Disp_Sw[0] = Disp_Sw[1] = 0;

            for (int i = 0; i < Sokuten.GetMaxCount(); i++) Sels_Pno[i] = 0;
            for (int i = 0; i < d_Line.GetMaxCount(); i++) Sels_dLno[i] = 0;
            for (int i = 0; i < O_Line.GetMaxCount(); i++) Sels_OLno[i] = 0;

            Sel_Pno = Sel_Lno = Sel_Bno = Sel_Bsw = -1;

            dWheelFlag = 0;                 //縮小拡大用フラグ初期化

            // Redraws and updates the status bar before DataFlag marks the data as present.
            disp_all();
            StatusMessage();

            DataFlag = true;

            // Called once the view is reset, with the arguments "ORG" and 1.
            SaveDocument1("ORG", 1);

            // ０回目のときの計算用出力ファイルを削除する　
            string p = Environment.CurrentDirectory;

            // The working directory is switched to gSysPath because prt_delfile and the relative
            // name CAL_TNK.DAT depend on it. The previous directory is restored afterwards.
            Environment.CurrentDirectory = GlobalObjects.gSysPath;
            prt_delfile();

            if (File.Exists("CAL_TNK.DAT")) File.Delete("CAL_TNK.DAT");

            Environment.CurrentDirectory = p;
        }

        // 入力高さ記録ファイル読み込み 
        public bool BKHough1Read()
        {

            // k counts the rows stored and becomes Nd for all five d_eps series. n is the row
            // count given on the file's first line.
            int n, k;
            string drname = GlobalObjects.gSysPath;

            if (drname.EndsWith(@"\") == false) { drname += @"\"; }

            drname += @"BKHough1.CSV";

            // A missing file returns false and leaves Nd at whatever Initial set.
            if (System.IO.File.Exists(drname))
            {   //ファイルがあれば
                k = 0;

                try
                {
                    using (StreamReader sr = new StreamReader(drname, Encoding.GetEncoding("Shift_JIS")))
                    {
                        // The first line is a header holding the number of data rows that follow.
                        n = GlobalObjects.conv_stoi(sr.ReadLine());

                        while (sr.Peek() >= 0)
                        {
                            string[] xydat = sr.ReadLine().Split(',');
                            // The limit check comes before parsing, so a warning appears only if
                            // rows remain after MAX_GRFXY are stored. When n equals the limit, the
                            // k>=n check below stops the loop first and no warning is shown.
                            if (k >= GlobalObjects.MAX_GRFXY)
                            {
                                MessageBox.Show($"点数が上限（{GlobalObjects.MAX_GRFXY}）に達しています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                            // A row needs an x column plus five y columns. A short row stops
                            // reading but keeps earlier rows, and the method still returns true.
                            if (xydat.Length < 6)
                            {
                                MessageBox.Show("データ数が足りません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // Column 0 is the shared x for all five series, and columns 1 to 5 are
                            // the y values of series 0 to 4.
                            d_eps[0].xy[k].x = d_eps[1].xy[k].x = d_eps[2].xy[k].x = d_eps[3].xy[k].x = d_eps[4].xy[k].x = GlobalObjects.conv_stod(xydat[0]);
                            d_eps[0].xy[k].y = GlobalObjects.conv_stod(xydat[1]);
                            d_eps[1].xy[k].y = GlobalObjects.conv_stod(xydat[2]);
                            d_eps[2].xy[k].y = GlobalObjects.conv_stod(xydat[3]);
                            d_eps[3].xy[k].y = GlobalObjects.conv_stod(xydat[4]);
                            d_eps[4].xy[k].y = GlobalObjects.conv_stod(xydat[5]);
                            k++;
                            // Stops after n rows, so extra lines are ignored. With n=0 or less,
                            // one row is still read, because the check follows the first
                            // increment.
                            if (k >= n)
                            {
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("CSVファイルを読み込めません。", "CSV", System.Windows.Forms.MessageBoxButtons.OK);
                    // Even on an exception, Nd is set to the rows completed, so partially loaded
                    // data stays usable.
                    d_eps[0].Nd = d_eps[1].Nd = d_eps[2].Nd = d_eps[3].Nd = d_eps[4].Nd = k;
                    return false;
                }

                d_eps[0].Nd = d_eps[1].Nd = d_eps[2].Nd = d_eps[3].Nd = d_eps[4].Nd = k;
                return true;
            }
            return false;
        }

        /*
       ***********************
       * 盛土土質試験結果CSV *
       ***********************
       * 指定された土質試験結果ファイルをCSVファイル読込みを行います。
       * 読み込んだCSVの行をCPoint3Dクラスの配列tnkに格納します。
       */
        public bool TNKRead()
        {
            // The array is cleared first, so unread slots hold zero points even if the file is
            // missing.
            for (int i = 0; i < GlobalObjects.MAX_TINKA; i++)
            {
                tnk[i] = new CPoint3D(0, 0, 0);
            }

            int i1;
            string drname = GlobalObjects.gSysPath;

            if (drname.EndsWith(@"\") == false) { drname += @"\"; }

            drname += @"TNK.CSV";

            // TNK.CSV has no header line. Each row is x, y, z, and extra columns are ignored.
            if (System.IO.File.Exists(drname))
            {   //ファイルがあれば
                try
                {
                    i1 = 0;
                    using (StreamReader sr = new StreamReader(drname, Encoding.GetEncoding("Shift_JIS")))
                    {
                        while (sr.Peek() >= 0)
                        {
                            string[] xydat = sr.ReadLine().Split(',');
                            // A row with fewer than three fields stops reading with a warning but
                            // still returns true.
                            if (xydat.Length < 3)
                            {
                                MessageBox.Show("データ数が足りません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            tnk[i1] = new CPoint3D(GlobalObjects.conv_stod(xydat[0]), GlobalObjects.conv_stod(xydat[1]), GlobalObjects.conv_stod(xydat[2]));
                            i1++;
                            // Reading stops silently once MAX_TINKA rows are stored.
                            if (i1 >= GlobalObjects.MAX_TINKA)
                            {
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("CSVファイルを読み込めません。", "CSV", System.Windows.Forms.MessageBoxButtons.OK);
                    // Rows parsed before the failure remain in tnk, though the method returns
                    // false.
                    return false;
                }

                return true;
            }

            return false;
        }// 盛土土質試験結果CSV

        /*
        ***********************
        * 計算位置土質試験結果CSV *
        ***********************
        * 指定された土質試験結果ファイルをCSVファイル読込みを行います。
        * 読み込んだCSVの行をCPoint3Dクラスの配列tnk_cに格納します。
        */
        public bool TNK1Read()
        {
            // The number of calculation positions caps how many TNK1.CSV rows are read.
            int j = d_cnt.ans;      //計算位置数

            for (int i = 0; i < GlobalObjects.MAX_CALX; i++)
            {
                tnk_c[i] = new CPoint3D(0, 0, 0);
            }

            int i1;
            string drname = GlobalObjects.gSysPath;

            if (drname.EndsWith(@"\") == false) { drname += @"\"; }

            drname += @"TNK1.CSV";

            if (System.IO.File.Exists(drname))
            {   //ファイルがあれば
                try
                {
                    i1 = 0;
                    using (StreamReader sr = new StreamReader(drname, Encoding.GetEncoding("Shift_JIS")))
                    {
                        while (sr.Peek() >= 0)
                        {
                            string[] xydat = sr.ReadLine().Split(',');
                            // Checked before parsing, so the warning appears only when another
                            // line exists after MAX_CALX rows are stored.
                            if (i1 >= GlobalObjects.MAX_CALX)
                            {
                                MessageBox.Show($"点数が上限（{GlobalObjects.MAX_CALX}）に達しています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                            if (xydat.Length < 3)
                            {
                                MessageBox.Show("データ数が足りません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            tnk_c[i1] = new CPoint3D(GlobalObjects.conv_stod(xydat[0]), GlobalObjects.conv_stod(xydat[1]), GlobalObjects.conv_stod(xydat[2]));
                            i1++;
                            // Stops after j rows. When d_cnt.ans is 0 or less, one row is still
                            // read, because the check follows the increment.
                            if (i1 >= j)
                            {
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("CSVファイルを読み込めません。", "CSV", System.Windows.Forms.MessageBoxButtons.OK);
                    // Rows parsed before the failure remain in tnk_c.
                    return false;
                }

                return true;
            }

            return false;
        } // 計算位置土質試験結果CSV

        //旧データと新データの比較
        private bool Chk_Data(string filename1, string filename2) // filename1:変更前、filename2:変更後
        {
            // Returns true when the two WATU_JKN files differ. For example, Chk_Data("A","B")
            // compares WATU_JKN.A with WATU_JKN.B.
            bool flg = false;
            string drname = GlobalObjects.gSysPath;

            if (drname.EndsWith(@"\") == false) { drname += @"\"; }

            // The arguments are file extensions and are appended to the fixed base name WATU_JKN.
            filename1 = drname + @"WATU_JKN." + filename1;
            filename2 = drname + @"WATU_JKN." + filename2;

            // If either file is missing, the data counts as changed, as the else branch shows.
            if (File.Exists(filename1) && File.Exists(filename2))
            {
                try
                {
                    string str = "";
                    using (StreamReader sr1 = new StreamReader(filename1, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        using (StreamReader sr2 = new StreamReader(filename2, System.Text.Encoding.GetEncoding("Shift_JIS")))
                        {
                            string str1;
                            while (sr1.Peek() >= 0 && sr2.Peek() >= 0)
                            {
                                str1 = sr1.ReadLine();
                                str = sr2.ReadLine();
                                // Lines are compared with case, so an edit that only changes
                                // case counts as a change.
                                if (0 != String.Compare(str1, str, false))
                                {
                                    flg = true;
                                    break;
                                }
                            }
                            // If one file still has lines after the other ends, the two differ in
                            // length and count as changed.
                            if (sr1.Peek() >= 0 || sr2.Peek() >= 0)
                            {
                                flg = true;
                            }
                        }
                    }
                }
                catch { }
            }
            else
            {
                flg = true;
            }

            // If an exception is thrown while reading, flg keeps the value it had at that point,
            // so a failure before any difference reports no change.
            return flg;
        }
    }
}
