using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WATU_TIN;
using Xunit;

namespace WATU.Tests
{
    /// <summary>
    /// WATU_TIN's start, files, view and its own dialogs, worked through MainFrm as the program
    /// builds it; each test has its own system folder (gSysPath, also the current folder).
    /// </summary>
    public class WATU_TINTests : IDisposable
    {
        /// <summary>
        /// Reflection reaches the form's private handlers and fields and the static Main, so the
        /// tests drive MainFrm as its own events would.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A fresh folder per test keeps the files one test writes (PARAINI.DAT, RECENT.TXT, .atu)
        /// out of every other test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "watu_" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Environment.CurrentDirectory;

        public WATU_TINTests()
        {
            Directory.CreateDirectory(dir);
            // The ini and recent files are read and written by bare name, so the current folder
            // must be the test folder as well as gSysPath.
            Environment.CurrentDirectory = dir;
            GlobalObjects.gSysPath = dir;
            // Titles and the About text are built from AppVer, hence "Ver1.0" in the asserts
            // below.
            GlobalObjects.AppVer = "1.0";
            // The recent list is static; resetting the count keeps an earlier test's entries from
            // showing.
            GlobalObjects.recentcnt = 0;
            ProtectValues.venvtype = 0;
        }

        public void Dispose()
        {
            // The current folder goes back first, since Windows will not delete a folder that a
            // process holds as its current directory.
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Looks the method up by name alone, so it has to be unique on the type. A failure inside
        /// surfaces wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        /// <summary>
        /// The cast unboxes, so T must be the field's exact type (int for an int field, not long).
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static MainFrm NewMain()
        {
            // Show runs Load and lays out the controls, which the view sizes and scroll bars
            // depend on.
            MainFrm f = new MainFrm();
            f.Show();
            return f;
        }

        private static void AddPoint(MainFrm f, double x, double y)
        {
            // Points go straight into the store, past the UI and any confirmation.
            CSokutenZokusei z = new CSokutenZokusei();
            z.SetPoint(new CPointD(x, y));
            f.Sokuten.AddSokuten(z);
        }

        /// <summary>
        /// st and ed are zero-based point indices. The XYTBL grid shows them one higher.
        /// </summary>
        private static void AddLine(CLine line, int st, int ed)
        {
            CLineZokusei z = new CLineZokusei();
            z.SetPnoSt(st);
            z.SetPnoEd(ed);
            line.AddLine(z);
        }


        private static MouseEventArgs Mouse(int x, int y, MouseButtons b = MouseButtons.Left)
        {
            return new MouseEventArgs(b, 1, x, y, 0);
        }

        // A mouse event on the picture at the drawing's point (x, y).
        private static MouseEventArgs At(MainFrm f, double x, double y, MouseButtons b = MouseButtons.Left)
        {
            // disp_xy gives the spot on the whole drawing. Taking off the scroll values gives the
            // picture's client position, and the int rounding is why moved positions are checked
            // with a range.
            f.Gamen.disp_xy(x, y, out int sx, out int sy);
            return Mouse(sx - f.hScrollBar1.Value, sy - f.vScrollBar1.Value, b);
        }

        private static void Click(MainFrm f, double x, double y, MouseButtons b = MouseButtons.Left)
        {
            Call(f, "pictureBox1_MouseClick", f.pictureBox1, At(f, x, y, b));
        }

        private static void Down(MainFrm f, double x, double y)
        {
            Call(f, "pictureBox1_MouseDown", f.pictureBox1, At(f, x, y));
        }

        [Fact]
        public void Start_WithoutLicence_OpensReadOnly()
        {
            // Main takes the running program's folder (here the test host's) as gSysPath; what it
            // writes there is removed afterwards.
            string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            bool saveEnabled = true;
            string title = null;
            // Main blocks in its message loop, so the timer looks for the visible main form, reads
            // it and closes it to let Main return.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                MainFrm f = Application.OpenForms.OfType<MainFrm>().FirstOrDefault(m => m.Visible);
                if (f == null) return;
                timer.Stop();
                saveEnabled = Get<ToolStripMenuItem>(f, "上書き保存SToolStripMenuItem").Enabled;
                title = f.Text;
                f.Close();
            };
            timer.Start();
            // (a test host folder that cannot be written only gives message boxes)
            using (new ModalCloser())
                typeof(MainFrm).GetMethod("Main", Any).Invoke(null, null);
            timer.Dispose();

            // Main wrote these next to the test host; remove them so nothing is left there.
            foreach (string file in new[] { "WATU_JKN.ORG", "WATU_JKN.EDT", "PARAINI.DAT", "RECENT.TXT" }) File.Delete(Path.Combine(exeDir, file));

            Assert.Equal(exeDir, GlobalObjects.gSysPath);
            Assert.Equal(0, ProtectValues.venvtype);
            Assert.False(saveEnabled);
            // This title carries Application.ProductVersion, unlike the "Ver1.0" that the other
            // tests get from the constructor.
            Assert.Equal("圧密沈下計算 Ver" + Application.ProductVersion + "－無題", title);
        }

        [Fact]
        public void NewDocument_AfterAnEdit_AsksToSave_ThenClears()
        {
            MainFrm f = NewMain();
            AddPoint(f, 1, 2);
            // No answers the save question, so the edit is dropped and the drawing cleared.
            using (ModalCloser closer = new ModalCloser(DialogResult.No))
            {
                Call(f, "新規作成NToolStripMenuItem_Click", f, EventArgs.Empty);
                Assert.Equal(new[] { "データが変更されています。保存しますか？" }, closer.Texts);
            }
            Assert.Equal(0, f.Sokuten.GetCount());
            Assert.Equal("圧密沈下計算 Ver1.0－無題", f.Text);
            f.Dispose();
        }

        [Fact]
        public void Open_AnAtuFile_ThenARecentOne_AndAMissingRecentIsDropped()
        {
            string path = Path.Combine(dir, "a.atu");
            MainFrm f = NewMain();
            AddPoint(f, 1, 2);
            AddPoint(f, 5, 2);
            AddLine(f.d_Line, 0, 1);
            Assert.True((bool)Call(f, "SaveDocument1", path, 0));
            f.Dispose();

            f = NewMain();
            // Opening a file puts it at the top of the recent list.
            Call(f, "AtuOpen", path);
            Assert.Equal((2, 1), (f.Sokuten.GetCount(), f.d_Line.GetCount()));
            Assert.EndsWith("a.atu", f.Text);
            Assert.Equal(path, GlobalObjects.recentfile[0]);

            // 上書き保存 (the menu item is behind the licence check)
            AddPoint(f, 9, 9);
            Assert.True((bool)Call(f, "AtuSave"));
            Call(f, "新規作成NToolStripMenuItem_Click", f, EventArgs.Empty);
            // The three points prove AtuSave wrote the point added after opening.
            Get<ToolStripMenuItem>(f, "最近使ったファイル1ToolStripMenuItem").PerformClick();
            Assert.Equal(3, f.Sokuten.GetCount());

            // A recent entry whose file is gone gives a message and leaves the list, here emptying
            // it.
            File.Delete(path);
            using (ModalCloser closer = new ModalCloser())
            {
                Get<ToolStripMenuItem>(f, "最近使ったファイル1ToolStripMenuItem").PerformClick();
                Assert.Equal(path + " が見つかりませんでした。", closer.Texts.Single());
            }
            Assert.Equal(0, GlobalObjects.recentcnt);
            f.Dispose();
        }

        [Fact]
        public void DxfOpen_ReadsLinesAndPolylines_ShiftedAndScaled_CancelKeepsTheData()
        {
            string path = Path.Combine(dir, "a.dxf");
            // Group codes: 0 starts an entity, 8 is the layer, 10/20 and 11/21 are coordinates, 90
            // is the vertex count and 70 = 1 closes the polyline.
            File.WriteAllText(path, string.Join("\n", new[] {
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "0", "10", "0.0", "20", "0.0", "11", "10.0", "21", "0.0",
                "0", "LWPOLYLINE", "8", "0", "90", "3", "70", "1", "10", "10.0", "20", "0.0", "10", "10.0", "20", "5.0", "10", "0.0", "20", "5.0",
                "0", "ENDSEC", "0", "EOF", "" }));
            MainFrm f = NewMain();
            string[] shown = null;
            bool read = false;
            ModalCloser.WithDialog<DxfSet>(() => read = (bool)Call(f, "DxfRead", path), d =>
            {
                d.txtOrgX.Text = "100";
                d.txtScale.Text = "2";
                // The handler is shared by the dialog's boxes and refreshes the shown counts and
                // extents.
                Call(d, "txtOrg_Validating", d.txtScale, new System.ComponentModel.CancelEventArgs());
                shown = new[] { d.txtPoint.Text, d.txtLine.Text, d.txtXmin.Text, d.txtXmax.Text, d.txtYmax.Text };
            }, DialogResult.OK);

            Assert.True(read);
            // The dialog counts before merging: 2 + 3 = 5 points and 1 + 3 = 4 lines. With x*2+100
            // and y*2, x runs 0→100 to 10→120 and y up to 5→10.
            Assert.Equal(new[] { "5", "4", "100.000", "120.000", "10.000" }, shown);
            // The LINE's (10,0) and the polyline's first vertex become one point, leaving 4.
            Assert.Equal((4, 4), (f.Sokuten.GetCount(), f.d_Line.GetCount()));
            // Point 2 is (10,5) read as (10*2+100, 5*2).
            Assert.Equal((120.0, 10.0), (f.Sokuten.GetZokusei(2).GetPoint().x, f.Sokuten.GetZokusei(2).GetPoint().y));

            // Cancel gives false and the earlier 4 points stay.
            ModalCloser.WithDialog<DxfSet>(() => read = (bool)Call(f, "DxfRead", path), d => { }, DialogResult.Cancel);
            Assert.False(read);
            Assert.Equal(4, f.Sokuten.GetCount());
            f.Dispose();
        }

        [Fact]
        public void View_AreaZoom_Click_Pan_Whole_Wheel_AndScrollBars()
        {
            MainFrm f = NewMain();
            double whole = f.Gamen.GetScale();

            Call(f, "拡大ToolStripMenuItem_Click", f, EventArgs.Empty);
            Call(f, "pictureBox1_MouseDown", f.pictureBox1, Mouse(100, 100));
            Call(f, "pictureBox1_MouseMove", f.pictureBox1, Mouse(300, 250));
            Call(f, "pictureBox1_MouseUp", f.pictureBox1, Mouse(300, 250));
            // After the drag the form is still in the area-zoom mode.
            Assert.Equal(10, f.Disp_Sw[0]);
            Assert.True(f.Gamen.GetScale() > whole);

            Call(f, "全体ToolStripMenuItem_Click", f, EventArgs.Empty);
            Assert.Equal(whole, f.Gamen.GetScale(), 9);
            Call(f, "縮小ToolStripMenuItem_Click", f, EventArgs.Empty);
            Call(f, "pictureBox1_MouseDown", f.pictureBox1, Mouse(100, 100));
            Call(f, "pictureBox1_MouseUp", f.pictureBox1, Mouse(100, 100));
            // One click in zoom-out mode scales by 0.8 about that point.
            Assert.Equal(whole * 0.8, f.Gamen.GetScale(), 9);

            // The wheel's position is in form coordinates, so it is placed inside picpanel. Delta
            // 120 is one notch and scales by 1.2.
            Call(f, "MainFrm_MouseWheel", f, new MouseEventArgs(MouseButtons.None, 0, f.picpanel.Left + 50, f.picpanel.Top + 50, 120));
            Assert.Equal(whole * 0.8 * 1.2, f.Gamen.GetScale(), 9);

            Call(f, "移動ToolStripMenuItem_Click", f, EventArgs.Empty);
            int h = f.hScrollBar1.Value;
            Call(f, "pictureBox1_MouseDown", f.pictureBox1, Mouse(200, 200));
            Call(f, "pictureBox1_MouseMove", f.pictureBox1, Mouse(150, 200));
            Call(f, "pictureBox1_MouseUp", f.pictureBox1, Mouse(150, 200));
            // Dragging 50 pixels left moves the horizontal bar 50 to the right.
            Assert.Equal((15, h + 50), (f.Disp_Sw[0], f.hScrollBar1.Value));
            // A right click leaves any view mode (Disp_Sw[0] back to 0).
            Call(f, "pictureBox1_MouseClick", f.pictureBox1, Mouse(150, 200, MouseButtons.Right));
            Assert.Equal(0, f.Disp_Sw[0]);

            // Moving the bars by hand must not fail, and must not turn 移動 on.
            f.vScrollBar1.Value += 30;
            f.hScrollBar1.Value = 0;
            Assert.False(Get<ToolStripMenuItem>(f, "移動ToolStripMenuItem").Enabled);
            f.Dispose();
        }

        [Fact]
        public void ConnectionCheck_EntersItsMode_AndARightClickLeaves()
        {
            MainFrm f = NewMain();
            using (ModalCloser closer = new ModalCloser())
            {
                Call(f, "結線チェックToolStripMenuItem_Click", f, EventArgs.Empty);
                Assert.Equal("結線チェックモードはマウス右クリックで解除できます。", closer.Texts.Single());
            }
            // The menu item sets its own mode value, which the right click clears like any other.
            Assert.Equal(112, f.Disp_Sw[0]);
            Call(f, "pictureBox1_MouseClick", f.pictureBox1, Mouse(10, 10, MouseButtons.Right));
            Assert.Equal(0, f.Disp_Sw[0]);
            f.Dispose();
        }

        [Fact]
        public void Dialog7_OkSetsThePositions_CancelRestoresThem()
        {
            MainFrm f = NewMain();
            ModalCloser.WithDialog<Dialog7>(f.Tsb_01.PerformClick, d =>
            {
                d.txtAns.Text = "2";
                // Validating the answer count resizes the grid so that row 1 exists.
                Call(d, "txtAns_Validating", d.txtAns, new System.ComponentModel.CancelEventArgs());
                d.AeC_GRID1[0, 1].Value = "No.2";
                d.AeC_GRID1[1, 1].Value = "12.500";
            }, DialogResult.OK);
            // Grid row 1 is entry 1, and "12.500" is parsed to 12.5.
            Assert.Equal((2, "No.2", 12.5), (f.d_cnt.ans, f.d_jkn.cal_nm[1], f.d_jkn.xx[1]));

            ModalCloser.WithDialog<Dialog7>(f.Tsb_01.PerformClick, d =>
            {
                // The closing handler runs as if OK had been pressed, and then the dialog ends
                // with Cancel. The data must still be 12.5.
                d.AeC_GRID1[1, 1].Value = "99";
                d.DialogResult = DialogResult.OK;
                Call(d, "Dialog7_FormClosing", d, new FormClosingEventArgs(CloseReason.None, false));
            }, DialogResult.Cancel);
            Assert.Equal((2, 12.5), (f.d_cnt.ans, f.d_jkn.xx[1]));
            f.Dispose();
        }

        [Fact]
        public void XYTBL_EachShowingStartsFromTheData_OkWrites_CancelRestores()
        {
            MainFrm f = NewMain();
            AddPoint(f, 0, 0);
            AddPoint(f, 10, 0);
            AddLine(f.d_Line, 0, 1);
            // Stored reversed (1→0) so that the OK below can be seen writing 0→1.
            AddLine(f.O_Line, 1, 0);
            // Tsb_02 brings up the point tools, where Btn_01 opens the table.
            f.Tsb_02.PerformClick();

            ModalCloser.WithDialog<XYTBL>(f.Btn_01.PerformClick, d =>
            {
                d.grdPnt[1, 1].Value = "3.000";
                d.grdKat[0, 0].Value = "1";
                d.grdKat[1, 0].Value = "2";
            }, DialogResult.OK);
            Assert.Equal(3.0, f.Sokuten.GetZokusei(1).GetPoint().y);
            Assert.Equal((0, 1), (f.O_Line.GetZokusei(0).GetPnoSt(), f.O_Line.GetZokusei(0).GetPnoEd()));

            // Changed after the first showing; the second one must show -5.000, so the grid is
            // rebuilt from the data each time.
            f.Sokuten.GetZokusei(0).SetPoint(new CPointD(-5, 0));
            string[] shown = null;
            ModalCloser.WithDialog<XYTBL>(f.Btn_01.PerformClick, d =>
            {
                // Index 1 is shown as "2".
                shown = new[] { (string)d.grdPnt[0, 0].Value, (string)d.grdLin[1, 0].Value };
                d.grdLin[1, 0].Value = "1";
                d.DialogResult = DialogResult.OK;
                Call(d, "XYTBL_FormClosing", d, new FormClosingEventArgs(CloseReason.None, false));
            }, DialogResult.Cancel);
            Assert.Equal(new[] { "-5.000", "2" }, shown);
            // Cancel keeps index 1 rather than the 0 typed as "1".
            Assert.Equal(1, f.d_Line.GetZokusei(0).GetPnoEd());
            f.Dispose();
        }

        [Fact]
        public void XYTBL_NewDrawing_CountsAddRows_OkWritesThem_CancelUndoes()
        {
            MainFrm f = NewMain();
            f.Tsb_02.PerformClick();
            string[][] pnt = { new[] { "0", "0" }, new[] { "20", "0" }, new[] { "20", "-10" }, new[] { "0", "-10" } };
            string[][] lin = { new[] { "1", "2" }, new[] { "2", "3" }, new[] { "3", "4" }, new[] { "4", "1" } };
            ModalCloser.WithDialog<XYTBL>(f.Btn_01.PerformClick, d =>
            {
                d.txtPnt.Text = d.txtLin.Text = "4";
                // Each count box adds grid rows when validated.
                Call(d, "txtCnt_Validating", d.txtPnt, new System.ComponentModel.CancelEventArgs());
                Call(d, "txtCnt_Validating", d.txtLin, new System.ComponentModel.CancelEventArgs());
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 2; j++)
                    {
                        d.grdPnt[j, i].Value = pnt[i][j];
                        d.grdLin[j, i].Value = lin[i][j];
                    }
            }, DialogResult.OK);
            // Rows of the line grid become lines; terrain lines are not made from it.
            Assert.Equal((4, 4, 0), (f.Sokuten.GetCount(), f.d_Line.GetCount(), f.O_Line.GetCount()));
            Assert.Equal(-10.0, f.Sokuten.GetZokusei(2).GetPoint().y);
            // The row "4","1" is stored as points 3 and 0.
            Assert.Equal((3, 0), (f.d_Line.GetZokusei(3).GetPnoSt(), f.d_Line.GetZokusei(3).GetPnoEd()));

            // the lines close: 新規土層 inside makes a block
            f.Tsb_04.PerformClick();
            f.Btn_02.PerformClick();
            // (10,-5) is the middle of the 20 by 10 rectangle.
            Click(f, 10, -5);
            Assert.Equal(1, f.souBlock.GetCount());

            f.Tsb_02.PerformClick();
            ModalCloser.WithDialog<XYTBL>(f.Btn_01.PerformClick, d =>
            {
                d.txtPnt.Text = "5";
                Call(d, "txtCnt_Validating", d.txtPnt, new System.ComponentModel.CancelEventArgs());
                d.grdPnt[0, 4].Value = d.grdPnt[1, 4].Value = "40";
                d.grdPnt[0, 0].Value = "-1";
            }, DialogResult.Cancel);
            // Cancel undoes both the added row and the edit to point 0.
            Assert.Equal((4, 0.0), (f.Sokuten.GetCount(), f.Sokuten.GetZokusei(0).GetPoint().x));
            f.Dispose();
        }

        [Fact]
        public void XYTBL_RefusesAPointNumberOutsideThePointsLeftAfterOk()
        {
            MainFrm f = NewMain();
            AddPoint(f, 0, 0);
            AddPoint(f, 10, 0);
            AddLine(f.d_Line, 0, 1);
            f.Tsb_02.PerformClick();
            using (ModalCloser closer = new ModalCloser())
            {
                // OK is refused with a message and the dialog stays open; then キャンセル.
                ModalCloser.WithDialog<XYTBL>(f.Btn_01.PerformClick, d =>
                {
                    // No points, while the line still uses points 1 and 2, so OK is refused with
                    // the range 1～0.
                    d.txtPnt.Text = "0";
                    Timer cancel = new Timer { Interval = 20 };
                    cancel.Tick += (s, e) =>
                    {
                        // once the refused OK is over (its result is reset)
                        if (closer.Texts.Count == 0 || d.DialogResult != DialogResult.None) return;
                        cancel.Dispose();
                        d.DialogResult = DialogResult.Cancel;
                    };
                    cancel.Start();
                }, DialogResult.OK);
                Assert.Equal("点番号は 1～0 で入力してください。", closer.Texts.Single());
            }
            Assert.Equal(2, f.Sokuten.GetCount());
            f.Dispose();
        }

        [Fact]
        public void Dialog6_ShowsTheStagesInUse_OkWrites_CancelKeeps()
        {
            MainFrm f = NewMain();
            f.d_cnt.sen = 1;
            f.d_sen[0].d_sw = 2;
            int rows = 0;
            ModalCloser.WithDialog<Dialog6>(f.Tsb_06.PerformClick, d =>
            {
                rows = d.AeC_GRID1.Rows.Count;
                d.AeC_GRID1[0, 1].Value = "30";
                d.AeC_GRID1[1, 1].Value = "15";
            }, DialogResult.OK);
            // With one stage of d_sw 2 the grid has two rows, and row 1 goes to index 1.
            Assert.Equal((2, 30, 15), (rows, f.d_kjy.k_ns[1], f.d_kjy.s_ns[1]));

            ModalCloser.WithDialog<Dialog6>(f.Tsb_06.PerformClick, d => d.AeC_GRID1[0, 1].Value = "1", DialogResult.Cancel);
            Assert.Equal(30, f.d_kjy.k_ns[1]);
            f.Dispose();
        }

        [Fact]
        public void About_ShowsTheVersion()
        {
            MainFrm f = NewMain();
            string ver = null;
            ModalCloser.WithDialog<AboutDlg>(() => Call(f, "バージョン情報AToolStripMenuItem_Click", f, EventArgs.Empty), d => ver = d.lblVer.Text, DialogResult.OK);
            Assert.Equal("Ver1.0", ver);
            f.Dispose();
        }

        [Fact]
        public void GroundAfterSettlement_IsDrawnOnlyWhenChecked()
        {
            MainFrm f = NewMain();
            f.tnk[0] = new CPoint3D(20, 15, 5);
            System.Drawing.Bitmap Draw()
            {
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(f.pictureBox1.Width, f.pictureBox1.Height);
                f.pictureBox1.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
                return bmp;
            }
            int Reds(System.Drawing.Bitmap bmp)
            {
                int n = 0;
                for (int x = 0; x < bmp.Width; x += 1)
                    for (int y = 0; y < bmp.Height; y += 1)
                        if (bmp.GetPixel(x, y).ToArgb() == System.Drawing.Color.Red.ToArgb()) n++;
                return n;
            }
            int on = Reds(Draw());
            // The menu item starts checked; unchecking it must remove red pixels.
            f.沈下後の地表面ToolStripMenuItem.Checked = false;
            int off = Reds(Draw());
            Assert.True(on > off);
            f.Dispose();
        }

        [Fact]
        public void Exit_AfterAnEdit_CancelStays_NoClosesAndWritesSettings()
        {
            MainFrm f = NewMain();
            AddPoint(f, 1, 2);
            // Cancel on the save question stops the close.
            using (new ModalCloser(DialogResult.Cancel))
                f.Close();
            Assert.False(f.IsDisposed);
            using (new ModalCloser(DialogResult.No))
                Call(f, "アプリケーションの終了XToolStripMenuItem_Click", f, EventArgs.Empty);
            Assert.True(f.IsDisposed);
            // Closing writes the ini and recent files to the current folder.
            Assert.True(File.Exists(Path.Combine(dir, "PARAINI.DAT")) && File.Exists(Path.Combine(dir, "RECENT.TXT")));
        }

        [Fact]
        public void Atu_SaveThenOpen_GivesTheSameFile_OldVersionsDefaultTheirMissingLines_NewerIsRefused()
        {
            string a = Path.Combine(dir, "a.atu"), b = Path.Combine(dir, "b.atu"), old = Path.Combine(dir, "old.atu");
            MainFrm f = NewMain();
            f.d_jkn.name = "盛土 A";
            f.d_cnt.ans = 1;
            // The comma and the Japanese text test the quoting and the Shift_JIS round trip.
            f.d_jkn.cal_nm[0] = "中央,左";
            f.d_jkn.xx[0] = 2.5;
            f.d_jkn.cal_ko = f.d_jkn.dnm_sw = f.d_jkn.knm_sw = 1;
            AddPoint(f, 0, 0);
            AddPoint(f, 10, 0);
            AddPoint(f, 10, -5);
            AddLine(f.d_Line, 0, 1);
            AddLine(f.O_Line, 1, 2);
            f.d_kjy.k_ns[0] = 30;
            Assert.True((bool)Call(f, "SaveDocument1", a, 0));
            f.Dispose();

            f = NewMain();
            using (new ModalCloser()) Assert.True((bool)Call(f, "OpenDocument1", a));
            Assert.Equal(("盛土 A", "中央,左", 2.5, 30), (f.d_jkn.name, f.d_jkn.cal_nm[0], f.d_jkn.xx[0], f.d_kjy.k_ns[0]));
            Call(f, "SaveDocument1", b, 0);
            // Open then save must reproduce the file exactly.
            Assert.Equal(File.ReadAllText(a), File.ReadAllText(b));

            // Lines 0 version, 1 name, 2 cals, 3 count, 4 the position, then cal_mv, cal_cv,
            // cal_ka, cal_ko (8), cal_sa, cal_zt, cal_zh, prn_scl, dnm_sw (13), knm_sw (14).
            string[] lines = File.ReadAllLines(a, System.Text.Encoding.GetEncoding("Shift_JIS"));
            int[] ko = { 8 }, nm = { 13, 14 };
            // Version 5 drops no line; version 4 lacks dnm_sw and knm_sw; version 3 also lacks
            // cal_ko. Missing lines read as 0. The point and terrain-line counts show the rest is
            // still read at the right lines.
            foreach ((int ver, int[] drop, int cal_ko) in new[] { (5, new int[0], 1), (4, nm, 1), (3, nm.Concat(ko).ToArray(), 0) })
            {
                string[] v = lines.Where((l, i) => !drop.Contains(i)).ToArray();
                // The version is six digits, e.g. "000005".
                v[0] = ver.ToString("000000");
                File.WriteAllLines(old, v, System.Text.Encoding.GetEncoding("Shift_JIS"));
                Assert.True((bool)Call(f, "OpenDocument1", old));
                Assert.Equal((ver, cal_ko, ver == 5 ? 1 : 0, 3, 1), (ver, f.d_jkn.cal_ko, f.d_jkn.knm_sw, f.Sokuten.GetCount(), f.O_Line.GetCount()));
            }

            // A newer version is refused before anything is read, so the current data stays.
            lines[0] = "000007";
            File.WriteAllLines(old, lines);
            f.d_jkn.name = "今のデータ";
            using (ModalCloser closer = new ModalCloser())
            {
                Assert.False((bool)Call(f, "OpenDocument1", old));
                Assert.Equal("新しいシステムで作成したデータは読み込めません。", closer.Texts.Single());
            }
            Assert.Equal("今のデータ", f.d_jkn.name);
            f.Dispose();
        }

        [Fact]
        public void Recent_AddMovesToTheTopAndKeepsFour_RemoveIgnoresCase()
        {
            MainFrm f = NewMain();
            // The newest goes first and only four are kept, so D, the oldest, falls off.
            foreach (string name in new[] { "D", "C", "B", "A", "E" }) Call(f, "AddRecent", name);
            Assert.Equal(new[] { "E", "A", "B", "C" }, GlobalObjects.recentfile);
            // An entry already present moves to the top and is not repeated.
            Call(f, "AddRecent", "C");
            Assert.Equal(new[] { "C", "E", "A", "B" }, GlobalObjects.recentfile);
            // Removal ignores case, shifts the menu items up and hides the unused fourth one.
            Call(f, "RemoveRecent", "e");
            Assert.Equal((3, "C", "A", "B"), (GlobalObjects.recentcnt, GlobalObjects.recentfile[0], GlobalObjects.recentfile[1], GlobalObjects.recentfile[2]));
            Assert.Equal("A", Get<ToolStripMenuItem>(f, "最近使ったファイル2ToolStripMenuItem").Text);
            Assert.False(Get<ToolStripMenuItem>(f, "最近使ったファイル4ToolStripMenuItem").Visible);
            f.Dispose();
        }

        [Fact]
        public void Ini_ReadsPositionAndVersionCheck_WritesThemBack_IgnoresANewerFile()
        {
            MainFrm f = NewMain();
            // Lines: version, the check flag, then "style,left,top,right,bottom". 810-10 and
            // 620-20 give 800 by 600.
            File.WriteAllLines("PARAINI.DAT", new[] { "000006", "1", "0,10,20,810,620" });
            Call(f, "IniRead");
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 800, 600), Get<System.Drawing.Rectangle>(f, "MainFormPosition"));
            Assert.True(Get<ToolStripMenuItem>(f, "起動時に最新バージョンをチェックCToolStripMenuItem").Checked);

            Call(f, "IniWrite");
            Assert.Equal(new[] { "000006", "1", "0,10,20,810,620" }, File.ReadAllLines("PARAINI.DAT"));

            // With a newer version nothing in the file is taken; the test sees style 2 and the
            // check off.
            File.WriteAllLines("PARAINI.DAT", new[] { "000007", "1", "0,1,1,2,2" });
            Call(f, "IniRead");
            Assert.Equal(2, Get<int>(f, "MainFormStyle"));
            Assert.False(Get<ToolStripMenuItem>(f, "起動時に最新バージョンをチェックCToolStripMenuItem").Checked);
            f.Dispose();
        }

        [Fact]
        public void ChkData_SeesACaseChange_AnExtraLineOrAMissingFile()
        {
            MainFrm f = NewMain();
            File.WriteAllLines("WATU_JKN.ORG", new[] { "000006", "\"Abc\"" });
            File.WriteAllLines("WATU_JKN.EDT", new[] { "000006", "\"Abc\"" });
            // Identical files give false, meaning unchanged.
            Assert.False((bool)Call(f, "Chk_Data", "EDT", "ORG"));
            File.WriteAllLines("WATU_JKN.EDT", new[] { "000006", "\"ABC\"" });
            // Text compares with case, so "ABC" against "Abc" counts as a change.
            Assert.True((bool)Call(f, "Chk_Data", "EDT", "ORG"));
            File.WriteAllLines("WATU_JKN.EDT", new[] { "000006", "\"Abc\"", "1" });
            Assert.True((bool)Call(f, "Chk_Data", "EDT", "ORG"));
            // A missing file also counts as a change.
            Assert.True((bool)Call(f, "Chk_Data", "EDT", "CAL"));
            f.Dispose();
        }

        [Fact]
        public void BlkArea_TracesAClosedOutline_AndGivesNothingForAnOpenOne()
        {
            MainFrm f = NewMain();
            AddPoint(f, 0, 0);
            AddPoint(f, 10, 0);
            AddPoint(f, 10, 10);
            AddPoint(f, 0, 10);
            for (int i = 0; i < 3; i++) AddLine(f.d_Line, i, i + 1);
            // (5,1) lies inside the square. The trace repeats its first point at the end, so a
            // 4-sided outline needs 5 slots.
            int[] pno = new int[10], lno = new int[10];
            Call(f, "ChkLPInfo", 0);
            Assert.Equal(0, (int)Call(f, "get_BlkArea", pno, lno, 5.0, 1.0, 0));

            AddLine(f.d_Line, 3, 0);
            // Line information is rebuilt after the fourth line so the trace sees it.
            Call(f, "ChkLPInfo", 0);
            Assert.Equal(4, (int)Call(f, "get_BlkArea", pno, lno, 5.0, 1.0, 0));
            Assert.Equal(pno[0], pno[4]);
            f.Dispose();
        }

        [Fact]
        public void Points_TheFourIntersectionTools_AddTheirPoints()
        {
            MainFrm f = NewMain();
            foreach ((double x, double y) in new[] { (0.0, 0.0), (10.0, 0.0), (5.0, -5.0), (5.0, 5.0), (3.0, 2.0), (7.0, 3.0) }) AddPoint(f, x, y);
            AddLine(f.d_Line, 0, 1);
            AddLine(f.d_Line, 2, 3);
            f.Tsb_02.PerformClick();
            using (ModalCloser closer = new ModalCloser(DialogResult.Yes))
            {
                f.Btn_02.PerformClick();      // ２線分交点
                Click(f, 2, 0);
                Click(f, 5, -3);
                f.Btn_03.PerformClick();      // 垂直線交点
                Click(f, 3, 2);
                Click(f, 8, 0);
                f.Btn_04.PerformClick();      // 水平線交点
                Click(f, 3, 2);
                Click(f, 5, -3);
                f.Btn_05.PerformClick();      // 垂線足交点
                Click(f, 7, 3);
                Click(f, 2, 0);
                Assert.Equal(4, closer.Texts.Count(t => t == "交点を追加しますか？"));
            }
            Assert.Equal(new[] { (5.0, 0.0), (3.0, 0.0), (5.0, 2.0), (7.0, 0.0) },
                Enumerable.Range(6, 4).Select(i => (f.Sokuten.GetZokusei(i).GetPoint().x, f.Sokuten.GetZokusei(i).GetPoint().y)));
            f.Dispose();
        }

        [Fact]
        public void Lines_AndTerrainLines_AddWithTheRubberLine_AndDelete()
        {
            MainFrm f = NewMain();
            AddPoint(f, 0, 0);
            AddPoint(f, 10, 0);
            AddPoint(f, 10, 10);
            f.Tsb_03.PerformClick();
            f.Btn_01.PerformClick();          // 追加
            Down(f, 0, 0);
            Call(f, "pictureBox1_MouseMove", f.pictureBox1, At(f, 5, 5));
            // Each press ends a line and starts the next from that point, so the second line runs
            // from point 1 to point 2.
            Down(f, 10, 0);
            Down(f, 10, 10);
            Assert.Equal((2, 1, 2), (f.d_Line.GetCount(), f.d_Line.GetZokusei(1).GetPnoSt(), f.d_Line.GetZokusei(1).GetPnoEd()));

            f.Btn_02.PerformClick();          // 削除
            // The left click picks the line at (5,0), and the right click confirms its deletion;
            // the remaining line moves to index 0.
            Click(f, 5, 0);
            using (new ModalCloser(DialogResult.Yes))
                Click(f, 5, 0, MouseButtons.Right);
            Assert.Equal((1, 1), (f.d_Line.GetCount(), f.d_Line.GetZokusei(0).GetPnoSt()));

            f.Tsb_07.PerformClick();
            f.Btn_01.PerformClick();          // 地形線追加
            Down(f, 10, 10);
            Call(f, "pictureBox1_MouseMove", f.pictureBox1, At(f, 5, 5));
            Down(f, 0, 0);
            Assert.Equal((1, 2, 0), (f.O_Line.GetCount(), f.O_Line.GetZokusei(0).GetPnoSt(), f.O_Line.GetZokusei(0).GetPnoEd()));

            f.Btn_02.PerformClick();          // 地形線削除
            Click(f, 5, 5);
            using (new ModalCloser(DialogResult.Yes))
                Click(f, 5, 5, MouseButtons.Right);
            Assert.Equal(0, f.O_Line.GetCount());
            f.Dispose();
        }

        [Fact]
        public void Blocks_FillNewMoveDelete_SoilNew_CutNewMoveDelete()
        {
            MainFrm f = NewMain();
            // Two squares share the edge 1–2, and every line is both a line and a terrain line, so
            // each block tool finds a closed outline.
            foreach ((double x, double y) in new[] { (0.0, 0.0), (10.0, 0.0), (10.0, 10.0), (0.0, 10.0), (20.0, 0.0), (20.0, 10.0) }) AddPoint(f, x, y);
            foreach ((int st, int ed) in new[] { (0, 1), (1, 2), (2, 3), (3, 0), (1, 4), (4, 5), (5, 2) })
            {
                AddLine(f.d_Line, st, ed);
                AddLine(f.O_Line, st, ed);
            }
            f.Tsb_04.PerformClick();
            f.Btn_01.PerformClick();          // 新規盛土
            Click(f, 4, 4);
            Assert.Equal(1, f.modBlock.GetCount());

            f.Btn_03.PerformClick();          // 移動
            // The first click picks the block and the second sets its new place, about 11 to the
            // right.
            Click(f, 4, 4);
            Click(f, 15, 5);
            Assert.InRange(f.modBlock.GetZokusei(0).GetPoint().x, 14.0, 16.0);

            f.Btn_04.PerformClick();          // 削除
            using (new ModalCloser(DialogResult.Yes))
                Click(f, 15, 5);
            Assert.Equal(0, f.modBlock.GetCount());

            f.Btn_02.PerformClick();          // 新規土層
            Click(f, 6, 6);
            Assert.Equal(1, f.souBlock.GetCount());

            f.Tsb_07.PerformClick();
            f.Btn_03.PerformClick();          // 新規切土
            Click(f, 6, 6);
            f.Btn_04.PerformClick();          // 切土移動
            Click(f, 6, 6);
            Click(f, 15, 5);
            Assert.Equal(1, f.kidBlock.GetCount());
            Assert.InRange(f.kidBlock.GetZokusei(0).GetPoint().x, 14.0, 16.0);
            f.Btn_05.PerformClick();          // 切土削除
            using (new ModalCloser(DialogResult.Yes))
                Click(f, 15, 5);
            Assert.Equal(0, f.kidBlock.GetCount());
            f.Dispose();
        }
    }
}
