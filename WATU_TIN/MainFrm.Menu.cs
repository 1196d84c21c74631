/*
 * Handles the main form's scroll bars, File and View menus, tool-strip buttons and the eight
 * reusable action buttons. Disp_Sw[0] holds the current drawing mode, and Disp_Sw[1] the mode to
 * keep while a zoom or move mode is active. Data_FilePath uses "無題" to mark a document with no
 * file, so saving it goes through the save-as dialog. Any command that replaces the data calls
 * DataSaveConfirm first and stops if it returns false. Tsb_Click sets the captions of Btn_01 to
 * Btn_08, and each Btn_0x_Click handler picks its action by matching that caption.
 */
using Aec_Grid;
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace WATU_TIN
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// For a thumb drag (ThumbTrack or ThumbPosition), this records the pre-drag value and sets
        /// hScrollFlag. WinForms raises Scroll before it assigns the new Value, so
        /// hScrollBar1_ValueChanged sees the flag and puts the old value back. The flag stays set
        /// until a Scroll event of another type clears it.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // An unchanged value returns here and leaves hScrollFlag as the previous event set it.
            if (e.NewValue == e.OldValue)
                return;
            if (e.Type == ScrollEventType.ThumbTrack || e.Type == ScrollEventType.ThumbPosition)
            {
                this.hScrollFlag = true;
                this.hScrollValue = e.OldValue;
            }
            else
                this.hScrollFlag = false;
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // Assigning Value here raises ValueChanged again, but the value is then already
            // hScrollValue, so the recursion ends at once.
            if (this.hScrollFlag)
            {
                this.hScrollBar1.Value = this.hScrollValue;
            }
            else
            {
                // dWheelFlag 0 or 1 repaints and clears the flag. A value of 2 skips this repaint
                // and is left for vScrollBar1_ValueChanged, which repaints and clears on 0 or 2.
                if (this.dWheelFlag == 0 || this.dWheelFlag == 1)
                {
                    this.pictureBox1.Refresh();
                    this.dWheelFlag = 0;
                }
                // The move item is enabled only for positions strictly inside the range. Example:
                // WindArea 3000 and panel width 1000 enable it for values 1 to 1999, and disable
                // it at 0 and at 2000.
                if (this.hScrollBar1.Value > 0 && this.hScrollBar1.Value < GlobalObjects.WindArea - this.picpanel.Width)
                    this.移動ToolStripMenuItem.Enabled = true;
                else
                    this.移動ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Vertical counterpart of hScrollBar1_Scroll, using vScrollFlag and vScrollValue.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue == e.OldValue)
                return;
            if (e.Type == ScrollEventType.ThumbTrack || e.Type == ScrollEventType.ThumbPosition)
            {
                this.vScrollFlag = true;
                this.vScrollValue = e.OldValue;
            }
            else
                this.vScrollFlag = false;
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (this.vScrollFlag)
            {
                this.vScrollBar1.Value = this.vScrollValue;
            }
            else
            {
                // Mirror of the horizontal check. Here dWheelFlag 1 is the value left for the
                // horizontal handler.
                if (this.dWheelFlag == 0 || this.dWheelFlag == 2)
                {
                    this.pictureBox1.Refresh();
                    this.dWheelFlag = 0;
                }
                // Same strict range test as the horizontal bar, but against picpanel.Height.
                if (this.vScrollBar1.Value > 0 && this.vScrollBar1.Value < GlobalObjects.WindArea - this.picpanel.Height)
                    this.移動ToolStripMenuItem.Enabled = true;
                else
                    this.移動ToolStripMenuItem.Enabled = false;
            }
        }

        private void 新規作成NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A false result from DataSaveConfirm leaves the current data untouched.
            if (!this.DataSaveConfirm())
                return;
            // A new document runs DataInitial1 and then DataInitial2. The open paths below call
            // only DataInitial2.
            this.DataInitial1();
            this.DataInitial2();
        }

        private void 開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.DataSaveConfirm())
                return;
            this.openFileDialog1.DefaultExt = "atu";
            this.openFileDialog1.Filter = "ATUファイル|*.atu|すべてのファイル|*.*";
            this.openFileDialog1.FilterIndex = 1;
            // Clearing FileName stops the dialog from proposing the previously chosen file.
            this.openFileDialog1.FileName = "";
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.AtuOpen(this.openFileDialog1.FileName);
        }

        private void 最近使ったファイルToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.DataSaveConfirm())
                return;
            // ToolStripItem.ToString returns the item's Text, so each recent-file item's text must
            // be the full path.
            string filename = sender.ToString();
            if (!File.Exists(filename))
            {
                // A missing file is reported and dropped from the recent list. The current data
                // was already confirmed but is not replaced.
                MessageBox.Show(string.Format("{0} が見つかりませんでした。", filename), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.RemoveRecent(filename);
            }
            else
                this.AtuOpen(filename);
        }

        private void AtuOpen(string filename)
        {
            // If OpenDocument1 fails, Data_FilePath, the recent list and the title all keep their
            // old values.
            if (!this.OpenDocument1(filename))
                return;
            this.Data_FilePath = filename;
            this.AddRecent(filename);
            string path = filename;
            // The title shows only the text after the last backslash. Example: "C:\work\a.atu"
            // gives "a.atu". With no backslash, LastIndexOf returns -1 and the whole string is
            // shown.
            this.Text = "圧密沈下計算 Ver" + GlobalObjects.AppVer + "－" + path.Substring(path.LastIndexOf('\\') + 1);
            this.DataInitial2();
        }

        private void dXFファイルを開くDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.DataSaveConfirm())
                return;
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.DefaultExt = "dxf";
            openDialog.Filter = "DXFファイル|*.dxf|すべてのファイル|*.*";
            openDialog.FilterIndex = 1;
            // The dialog is disposed on each of the three paths: cancel, failed read and success.
            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                openDialog.Dispose();
            }
            else if (!this.DxfRead(openDialog.FileName))
            {
                openDialog.Dispose();
            }
            else
            {
                // Imported DXF data has no ATU file yet, so the document is marked untitled. It
                // also gets no recent-list entry.
                this.Data_FilePath = "無題";
                this.Text = "圧密沈下計算 Ver" + GlobalObjects.AppVer + "－無題";
                this.DataInitial2();
                openDialog.Dispose();
            }
        }

        private void 上書き保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AtuSave();
        }

        /// <summary>
        /// Returns the outcome of the save. Cancelling the save-as dialog or a failed SaveDocument1
        /// gives false.
        /// </summary>
        private bool AtuSave()
        {
            if (this.Data_FilePath == "無題")
                return this.AtuNameSave();
            // If the recorded file no longer exists, this falls back to the save-as dialog instead
            // of writing to the old path.
            return File.Exists(this.Data_FilePath) ? this.SaveDocument1(this.Data_FilePath, 0) : this.AtuNameSave();
        }

        private void 名前を付けて保存AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AtuNameSave();
        }

        private bool AtuNameSave()
        {
            int pos = 0;
            string basePath = "";
            if (this.Data_FilePath == "無題")
            {
                // An untitled document proposes "無題.atu", and the dialog opens in gSysPath.
                this.saveFileDialog1.FileName = "無題.atu";
            }
            else
            {
                // This expects Data_FilePath to hold a full path with an extension. For example,
                // "C:\work\a.atu" gives basePath "C:\work\a" and pos 7, so the proposed name is
                // "a.atu". Later, InitialDirectory becomes "C:\work\", taken from the same basePath
                // and pos.
                pos = this.Data_FilePath.LastIndexOf('.');
                basePath = this.Data_FilePath.Substring(0, pos);
                pos = basePath.LastIndexOf('\\');
                this.saveFileDialog1.FileName = basePath.Substring(pos + 1) + ".atu";
            }
            this.saveFileDialog1.Filter = "ATUファイル|*.atu|すべてのファイル|*.*";
            this.saveFileDialog1.FilterIndex = 1;
            // The non-無題 branch depends on basePath and pos still holding the values from the
            // name split above. Assigning either variable between that split and this point would
            // change the directory.
            if (this.Data_FilePath == "無題")
                this.saveFileDialog1.InitialDirectory = GlobalObjects.gSysPath;
            else
                this.saveFileDialog1.InitialDirectory = basePath.Substring(0, pos + 1);
            this.saveFileDialog1.DefaultExt = "atu";
            // Cancelling, or a failed SaveDocument1, returns false before Data_FilePath and the
            // title change.
            if (this.saveFileDialog1.ShowDialog() != DialogResult.OK || !this.SaveDocument1(this.saveFileDialog1.FileName, 0))
                return false;
            // Only a successful save moves the document to the new path and adds it to the recent
            // list.
            this.Data_FilePath = this.saveFileDialog1.FileName;
            this.AddRecent(this.saveFileDialog1.FileName);
            string path = this.saveFileDialog1.FileName;
            this.Text = "圧密沈下計算 Ver" + GlobalObjects.AppVer + "－" + path.Substring(path.LastIndexOf('\\') + 1);
            return true;
        }

        private void 帳票印刷PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A negative check_key(2) result blocks printing only when ProtectType is neither 2
            // nor 99. In that case ProtectType and venvtype are reset and MenuProtect runs. When
            // ProtectType is 2 or 99, the click does nothing.
            if (ProtectCPP.check_key(2) < 0)
            {
                if (ProtectValues.ProtectType != 2 && ProtectValues.ProtectType != 99)
                {
                    ProtectValues.ProtectType = -1;
                    ProtectValues.venvtype = (short)0;
                    MessageBox.Show("評価版のため、印刷できません。", "評価版メッセージ", MessageBoxButtons.OK);
                    this.MenuProtect();
                }
            }
            else
            {
                // Writes the current data under the name "EDT" with mode 1, not the 0 used by
                // normal saves. Chk_Data then compares it with "CAL".
                this.SaveDocument1("EDT", 1);
                string currentDirectory = Environment.CurrentDirectory;
                // The relative names CAL_TNK.DAT and ViewAEC2007.exe depend on the current
                // directory being gSysPath. The earlier directory is restored on both paths below.
                Environment.CurrentDirectory = GlobalObjects.gSysPath;
                if (!File.Exists("CAL_TNK.DAT"))
                {
                    MessageBox.Show("未計算の為、印刷する帳票はありません。", "帳票印刷", MessageBoxButtons.OK);
                    Environment.CurrentDirectory = currentDirectory;
                }
                else
                {
                    // A true result from Chk_Data only triggers the notice. Printing still goes
                    // ahead with the earlier calculation results.
                    if (this.Chk_Data("CAL", "EDT"))
                    {
                        MessageBox.Show("前回の計算よりデータが更新されています。\n前回の計算結果の印刷を行います。", "帳票印刷", MessageBoxButtons.OK);
                    }
                    Process process = new Process();
                    try
                    {
                        process.StartInfo.FileName = "ViewAEC2007.exe";
                        process.StartInfo.Arguments = "/PDTOPEN";
                        process.StartInfo.Verb = "Open";
                        process.Start();
                        // WaitForExit holds the UI thread until the viewer closes.
                        process.WaitForExit();
                    }
                    catch
                    {
                    }
                    // This restore runs after the try/catch, so it still happens when Start throws
                    // and the empty catch swallows the error.
                    Environment.CurrentDirectory = currentDirectory;
                }
            }
        }

        private void アプリケーションの終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void 拡大ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disp_Sw[1] is overwritten only when the current mode is outside the zoom/move group
            // (10, 20, 15). Example: from mode 50, zooming in sets [1]=50 and [0]=10. Choosing
            // move afterwards sets [0]=15 and leaves [1] at 50.
            if (this.Disp_Sw[0] != 10 && this.Disp_Sw[0] != 20 && this.Disp_Sw[0] != 15)
                this.Disp_Sw[1] = this.Disp_Sw[0];
            this.Disp_Sw[0] = 10;
            this.StatusMessage();
        }

        private void 縮小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same rule as 拡大, with 20 as the zoom-out mode.
            if (this.Disp_Sw[0] != 10 && this.Disp_Sw[0] != 20 && this.Disp_Sw[0] != 15)
                this.Disp_Sw[1] = this.Disp_Sw[0];
            this.Disp_Sw[0] = 20;
            this.StatusMessage();
        }

        private void 移動ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same rule, with 15 as the move mode.
            if (this.Disp_Sw[0] != 10 && this.Disp_Sw[0] != 20 && this.Disp_Sw[0] != 15)
                this.Disp_Sw[1] = this.Disp_Sw[0];
            this.Disp_Sw[0] = 15;
            this.StatusMessage();
        }

        private void 全体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.disp_all();
        }

        private void 再表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pictureBox1.Refresh();
        }

        private void 結線チェックToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mode 112 replaces Disp_Sw[0] directly and leaves Disp_Sw[1] unchanged.
            this.Disp_Sw[0] = 112;
            this.StatusMessage();
            this.pictureBox1.Refresh();
            MessageBox.Show("結線チェックモードはマウス右クリックで解除できます。", "結線チェック", MessageBoxButtons.OK);
        }

        private void 沈下後の地表面ToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            this.pictureBox1.Refresh();
        }

        private void 計算位置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tool menu items call PerformClick on their tool-strip buttons, so each one runs
            // through Tsb_Click the same way a button click does.
            this.Tsb_01.PerformClick();
        }

        private void 境界点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Tsb_02.PerformClick();
        }

        private void 境界線ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Tsb_03.PerformClick();
        }

        private void ブロックToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Tsb_04.PerformClick();
        }

        private void 上載荷重ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Tsb_05.PerformClick();
        }

        private void 載荷工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Tsb_06.PerformClick();
        }

        private void 切り土ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Tsb_07.PerformClick();
        }

        private void Tsb_Click(object sender, EventArgs e)
        {
            // In mode 0, switching tools first clears the selected point's mark and sets Sel_Pno
            // to -1.
            if (this.Disp_Sw[0] == 0 && this.Sel_Pno >= 0)
            {
                this.Sels_Pno[this.Sel_Pno] = 0;
                this.Sel_Pno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }

            // Clearing ActiveControl takes keyboard focus away from any child control.
            this.ActiveControl = null;

            foreach (ToolStripButton button in new ToolStripButton[8]
            {
                this.Tsb_01,
                this.Tsb_02,
                this.Tsb_03,
                this.Tsb_04,
                this.Tsb_05,
                this.Tsb_06,
                this.Tsb_07,
                this.Tsb_08
            })
            {
                if (button == sender)
                {
                    // The clicked button is shown as Indeterminate and every other button as
                    // Unchecked, so only one tool looks active.
                    button.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    button.CheckState = CheckState.Unchecked;
                }
            }

            // The tool is chosen by the button's Name string, so renaming a button in the designer
            // silently sends it to the final else branch.
            if (((ToolStripButton)sender).Name == "Tsb_01")
            {
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
                this.Disp_Sw[0] = this.Disp_Sw[1] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
                Dialog7 dialog = new Dialog7();
                dialog.Owner = this;
                // The dialog gets copies of the d_cnt.ans calculation positions, as names in PNM
                // and coordinates in PXX.
                dialog.Cd_cnt_ans = this.d_cnt.ans;
                dialog.PNM = new string[this.d_cnt.ans];
                dialog.PXX = new double[this.d_cnt.ans];
                for (int i = 0; i < this.d_cnt.ans; ++i)
                {
                    dialog.PNM[i] = this.d_jkn.cal_nm[i];
                    dialog.PXX[i] = this.d_jkn.xx[i];
                }

                // When ShowDialog returns anything other than OK, the dialog's arrays are copied
                // back and the count is taken from Cd_cnt_ans. The loop runs to the dialog's
                // count, so d_jkn.cal_nm and xx must hold at least that many entries.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    for (int i = 0; i < dialog.Cd_cnt_ans; ++i)
                    {
                        this.d_jkn.cal_nm[i] = dialog.PNM[i];
                        this.d_jkn.xx[i] = dialog.PXX[i];
                    }

                    this.d_cnt.ans = dialog.Cd_cnt_ans;
                }

                // The arrays are dropped before Dispose. The picture is repainted whatever the
                // dialog result.
                dialog.PNM = null;
                dialog.PXX = null;
                this.pictureBox1.Refresh();
                dialog.Dispose();
            }
            else if (((ToolStripButton)sender).Name == "Tsb_02")
            {
                // Point tools: Btn_01 to Btn_05 get the captions that Btn_01_Click to Btn_05_Click
                // match on.
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = true;
                this.Btn_01.Text = "一覧表編集";
                this.Btn_02.Text = "２線分交点";
                this.Btn_03.Text = "垂直線交点";
                this.Btn_04.Text = "水平線交点";
                this.Btn_05.Text = "垂線足交点";
                this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
            }
            else if (((ToolStripButton)sender).Name == "Tsb_03")
            {
                // Boundary-line tools use only Btn_01 and Btn_02. This "削除" on Btn_02 is a
                // different action from the "削除" Tsb_04 puts on Btn_04, because each button has
                // its own handler.
                this.Btn_01.Visible = this.Btn_02.Visible = true;
                this.Btn_01.Text = "追加";
                this.Btn_02.Text = "削除";
                this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
            }
            else if (((ToolStripButton)sender).Name == "Tsb_04")
            {
                // Block tools fill all eight buttons. Btn_06 to Btn_08 get captions here as well.
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = true;
                this.Btn_01.Text = "新規盛土";
                this.Btn_02.Text = "新規土層";
                this.Btn_03.Text = "移動";
                this.Btn_04.Text = "削除";
                this.Btn_05.Text = "盛土編集";
                this.Btn_06.Text = "土層編集";
                this.Btn_07.Text = "土質定数編集";
                this.Btn_08.Text = "促進工法編集";
            }
            else if (((ToolStripButton)sender).Name == "Tsb_05")
            {
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
                this.Disp_Sw[0] = this.Disp_Sw[1] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
                Dialog12 dialog = new Dialog12();
                dialog.Owner = this;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.pictureBox1.Refresh();
                }
                dialog.Dispose();
            }
            else if (((ToolStripButton)sender).Name == "Tsb_06")
            {
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
                // The largest d_sw across blocks, d_obi, d_syu and d_sen is stored in d_kjy.Nd
                // before Dialog6 opens. The search starts at 0, so empty lists or only negative
                // values give 0. Example: a block maximum of 3 and a d_obi maximum of 5 give Nd 5.
                int maxSw = 0;
                for (int i = 0; i < this.modBlock.GetCount(); ++i)
                {
                    if (this.modBlock.GetZokusei(i).Getd_sw() > maxSw)
                        maxSw = this.modBlock.GetZokusei(i).Getd_sw();
                }
                for (int i = 0; i < this.d_cnt.obi; ++i)
                {
                    if (this.d_obi[i].d_sw > maxSw)
                        maxSw = this.d_obi[i].d_sw;
                }
                for (int i = 0; i < this.d_cnt.syu; ++i)
                {
                    if (this.d_syu[i].d_sw > maxSw)
                        maxSw = this.d_syu[i].d_sw;
                }
                for (int i = 0; i < this.d_cnt.sen; ++i)
                {
                    if (this.d_sen[i].d_sw > maxSw)
                        maxSw = this.d_sen[i].d_sw;
                }
                // The maximum is cast to short, so it must fit in that range.
                this.d_kjy.Nd = (short)maxSw;
                this.Disp_Sw[0] = this.Disp_Sw[1] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
                Dialog6 dialog = new Dialog6();
                dialog.Owner = this;
                dialog.ShowDialog();
                dialog.Dispose();
            }
            else if (((ToolStripButton)sender).Name == "Tsb_07")
            {
                // Cut tools use Btn_01 to Btn_06.
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = true;
                this.Btn_01.Text = "地形線追加";
                this.Btn_02.Text = "地形線削除";
                this.Btn_03.Text = "新規切土";
                this.Btn_04.Text = "切土移動";
                this.Btn_05.Text = "切土削除";
                this.Btn_06.Text = "切土編集";
                this.Btn_07.Visible = this.Btn_08.Visible = false;
            }
            else if (((ToolStripButton)sender).Name == "Tsb_08")
            {
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
                Process process = new Process();
                try
                {
                    process.StartInfo.FileName = "SelteVio.exe";
                    // The CSV path is wrapped in quotes so a gSysPath containing spaces is passed
                    // as one argument.
                    process.StartInfo.Arguments = "\"" + GlobalObjects.gSysPath + "\\CydevoResult.csv\"";
                    process.StartInfo.Verb = "Open";
                    process.Start();
                    // As with printing, the form waits for the external program, and any failure
                    // to start it is ignored.
                    process.WaitForExit();
                }
                catch
                {
                }
            }
            else
            {
                this.Btn_01.Visible = this.Btn_02.Visible = this.Btn_03.Visible = this.Btn_04.Visible = this.Btn_05.Visible = this.Btn_06.Visible = this.Btn_07.Visible = this.Btn_08.Visible = false;
            }
        }

        /// <summary>
        /// Btn_01 to Btn_08 are reused by several tools, so each click handler decides its action
        /// from the caption set in Tsb_Click.
        /// </summary>
        private void Btn_01_Click(object sender, EventArgs e)
        {
            // Opens the shared XYDlg instance, which is not disposed here, with copies of the
            // points and of both line sets. Every selection array is cleared across its full
            // GetMaxCount range, not just the used count.
            if (((Button)sender).Text == "一覧表編集")
            {
                this.Disp_Sw[0] = this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); ++i)
                    this.Sels_Pno[i] = 0;
                for (int i = 0; i < this.d_Line.GetMaxCount(); ++i)
                    this.Sels_dLno[i] = 0;
                for (int i = 0; i < this.O_Line.GetMaxCount(); ++i)
                    this.Sels_OLno[i] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
                // Each array is sized from GetCount. Its Cd_cnt_* value tells the dialog how many
                // entries are valid.
                this.XYDlg.Cd_cnt_pnt = this.Sokuten.GetCount();
                this.XYDlg.PXX = new double[this.Sokuten.GetCount()];
                this.XYDlg.PYY = new double[this.Sokuten.GetCount()];
                int pno = 0;
                while (pno < this.Sokuten.GetCount())
                {
                    CSokutenZokusei zokusei = this.Sokuten.GetZokusei(pno);
                    this.XYDlg.PXX[pno] = zokusei.GetPoint().x;
                    this.XYDlg.PYY[pno] = zokusei.GetPoint().y;
                    ++pno;
                }
                this.XYDlg.Cd_cnt_lin = this.d_Line.GetCount();
                this.XYDlg.Cd_lin_sp = new int[this.d_Line.GetCount()];
                this.XYDlg.Cd_lin_ep = new int[this.d_Line.GetCount()];
                int dlno = 0;
                while (dlno < this.d_Line.GetCount())
                {
                    CLineZokusei zokusei = this.d_Line.GetZokusei(dlno);
                    this.XYDlg.Cd_lin_sp[dlno] = zokusei.GetPnoSt();
                    this.XYDlg.Cd_lin_ep[dlno] = zokusei.GetPnoEd();
                    ++dlno;
                }
                this.XYDlg.Cd_cnt_kat = this.O_Line.GetCount();
                this.XYDlg.CO_lin_sp = new int[this.O_Line.GetCount()];
                this.XYDlg.CO_lin_ep = new int[this.O_Line.GetCount()];
                int olno = 0;
                while (olno < this.O_Line.GetCount())
                {
                    CLineZokusei zokusei = this.O_Line.GetZokusei(olno);
                    this.XYDlg.CO_lin_sp[olno] = zokusei.GetPnoSt();
                    this.XYDlg.CO_lin_ep[olno] = zokusei.GetPnoEd();
                    ++olno;
                }

                // When ShowDialog returns anything other than OK, points and line endpoints are
                // written back by index, and then SetCount applies the dialog's counts. The
                // container must already hold a Zokusei entry at every index below the returned
                // count.
                if (this.XYDlg.ShowDialog() != DialogResult.OK)
                {
                    for (int i = 0; i < this.XYDlg.Cd_cnt_pnt; ++i)
                    {
                        CSokutenZokusei zokusei = this.Sokuten.GetZokusei(i);
                        zokusei.SetPoint(new CPointD(this.XYDlg.PXX[i], this.XYDlg.PYY[i]));
                    }
                    this.Sokuten.SetCount(this.XYDlg.Cd_cnt_pnt);
                    for (int i = 0; i < this.XYDlg.Cd_cnt_lin; ++i)
                    {
                        CLineZokusei zokusei = this.d_Line.GetZokusei(i);
                        zokusei.SetPnoSt(this.XYDlg.Cd_lin_sp[i]);
                        zokusei.SetPnoEd(this.XYDlg.Cd_lin_ep[i]);
                    }
                    this.d_Line.SetCount(this.XYDlg.Cd_cnt_lin);
                    for (int i = 0; i < this.XYDlg.Cd_cnt_kat; ++i)
                    {
                        CLineZokusei zokusei = this.O_Line.GetZokusei(i);
                        zokusei.SetPnoSt(this.XYDlg.CO_lin_sp[i]);
                        zokusei.SetPnoEd(this.XYDlg.CO_lin_ep[i]);
                    }
                    this.O_Line.SetCount(this.XYDlg.Cd_cnt_kat);
                }
                // The arrays are released so the reused dialog does not keep copies between
                // showings.
                this.XYDlg.PXX = this.XYDlg.PYY = null;
                this.XYDlg.Cd_lin_sp = this.XYDlg.Cd_lin_ep = this.XYDlg.CO_lin_sp = this.XYDlg.CO_lin_ep = null;
                // Once the dialog has been shown, Manual start position makes later showings keep
                // its current Location instead of recentring it.
                if (this.XYDlg.StartPosition != FormStartPosition.Manual)
                    this.XYDlg.StartPosition = FormStartPosition.Manual;
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "追加")
            {
                // Mode 50 starts adding boundary lines, with point selection cleared first.
                this.Disp_Sw[0] = 50;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); ++i)
                    this.Sels_Pno[i] = 0;
                this.Sel_Pno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "新規盛土")
            {
                // Mode 30 starts a new fill. The selection is kept and the picture is not
                // repainted here.
                this.Disp_Sw[0] = 30;
                this.Disp_Sw[1] = 0;
                this.StatusMessage();
            }
            else
            {
                // A caption not matched above, such as one left from another tool, returns without
                // changing anything.
                if (((Button)sender).Text != "地形線追加")
                    return;
                this.Disp_Sw[0] = 52;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); ++i)
                    this.Sels_Pno[i] = 0;
                this.Sel_Pno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
        }

        private void Btn_02_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Text == "２線分交点")
            {
                // Mode 600 starts the two-segment intersection, with line selection and Sel_Lno
                // reset.
                this.Disp_Sw[0] = 600;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.d_Line.GetMaxCount(); ++i)
                    this.Sels_dLno[i] = 0;
                this.Sel_Lno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "削除")
            {
                // Mode 70 deletes boundary lines, starting with no line selected.
                this.Disp_Sw[0] = 70;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.d_Line.GetMaxCount(); ++i)
                    this.Sels_dLno[i] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "新規土層")
            {
                // Mode 35 starts a new soil layer, with no selection reset or repaint.
                this.Disp_Sw[0] = 35;
                this.Disp_Sw[1] = 0;
                this.StatusMessage();
            }
            else
            {
                if (((Button)sender).Text != "地形線削除")
                    return;
                // Mode 71 deletes terrain lines, so the O_Line selection is cleared rather than
                // d_Line.
                this.Disp_Sw[0] = 71;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.O_Line.GetMaxCount(); ++i)
                    this.Sels_OLno[i] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
        }

        private void Btn_03_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Text == "垂直線交点")
            {
                // Mode 602 starts the vertical-line intersection, with point selection cleared.
                this.Disp_Sw[0] = 602;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); ++i)
                    this.Sels_Pno[i] = 0;
                this.Sel_Pno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "移動")
            {
                // Mode 31 moves a block. Sel_Bno and Sel_Bsw are both reset to -1 so no block
                // starts selected.
                this.Disp_Sw[0] = 31;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.d_Line.GetMaxCount(); ++i)
                    this.Sels_dLno[i] = 0;
                this.Sel_Bno = this.Sel_Bsw = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else
            {
                if (((Button)sender).Text != "新規切土")
                    return;
                // Mode 40 starts a new cut, with no selection reset or repaint.
                this.Disp_Sw[0] = 40;
                this.Disp_Sw[1] = 0;
                this.StatusMessage();
            }
        }

        private void Btn_04_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Text == "水平線交点")
            {
                // Mode 604 starts the horizontal-line intersection, with point selection cleared.
                this.Disp_Sw[0] = 604;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); ++i)
                    this.Sels_Pno[i] = 0;
                this.Sel_Pno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "削除")
            {
                // Mode 33 deletes a block, with the same selection reset as block move.
                this.Disp_Sw[0] = 33;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.d_Line.GetMaxCount(); ++i)
                    this.Sels_dLno[i] = 0;
                this.Sel_Bno = this.Sel_Bsw = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else
            {
                if (((Button)sender).Text != "切土移動")
                    return;
                // Mode 41 moves a cut. Terrain-line selection and the block selection are cleared.
                this.Disp_Sw[0] = 41;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.O_Line.GetMaxCount(); ++i)
                    this.Sels_OLno[i] = 0;
                this.Sel_Bno = this.Sel_Bsw = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
        }

        private void Btn_05_Click(object sender, EventArgs e)
        {
            if (((Button)sender).Text == "垂線足交点")
            {
                // Mode 606 starts the perpendicular-foot intersection, which resets both the point
                // and line selection indices.
                this.Disp_Sw[0] = 606;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); ++i)
                    this.Sels_Pno[i] = 0;
                this.Sel_Pno = -1;
                this.Sel_Lno = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
            else if (((Button)sender).Text == "盛土編集")
            {
                // Dialog1 opens modal after the mode is reset to 0. Its result is not checked.
                this.Disp_Sw[0] = this.Disp_Sw[1] = 0;
                this.StatusMessage();
                this.pictureBox1.Refresh();
                Dialog1 dialog = new Dialog1();
                dialog.Owner = this;
                dialog.ShowDialog();
                dialog.Dispose();
            }
            else
            {
                if (((Button)sender).Text != "切土削除")
                    return;
                // Mode 43 deletes a cut, with the same resets as cut move.
                this.Disp_Sw[0] = 43;
                this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.O_Line.GetMaxCount(); ++i)
                    this.Sels_OLno[i] = 0;
                this.Sel_Bno = this.Sel_Bsw = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
        }
    }
}
