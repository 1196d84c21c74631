/*
 * Event handlers of the main form that open the dialogs for editing soil layers, cuts, soil
 * constants and acceleration methods, and that run the settlement calculation. The calculation
 * handler goes through several checks: the licence key, the load-stage numbers, and the curve P
 * values. It then traces a boundary polygon for every M, S and K block with get_BlkArea, rejects
 * blocks with no area or with overlapping areas, and writes the traced vertices back into each
 * block. Once the confirmation dialog, the save and the input-file step all succeed, it runs
 * CAL_ENT.EXE from gSysPath and reads the result files. The other handlers open help, web pages,
 * the update history and the updater, and release form components.
 */
using AECLicense2;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WATU_TIN
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Picks the action from the button's caption, so the caption text must match exactly. Both
		/// branches clear Disp_Sw[0] and Disp_Sw[1] and repaint before the modal dialog opens, so
		/// no selection display stays on screen behind it.
		/// </summary>
		private void Btn_06_Click(object sender, EventArgs e)
		{
			if (((Button)sender).Text == "土層編集")
			{
				Disp_Sw[0] = Disp_Sw[1] = 0;
				StatusMessage();
				pictureBox1.Refresh();
				using (Dialog4 dialog = new Dialog4())
				{
					dialog.Owner = this;
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						pictureBox1.Refresh();
					}
				}
			}
			else if (((Button)sender).Text == "切土編集")
			{
				Disp_Sw[0] = Disp_Sw[1] = 0;
				StatusMessage();
				pictureBox1.Refresh();
				Dialog10 dialog = new Dialog10();
				dialog.Owner = this;
				dialog.ShowDialog();
				dialog.Dispose();
			}
		}

		private void Btn_07_Click(object sender, EventArgs e)
		{
			// The constant dialog works on its own CGRF copies of d_ep, d_mvp and d_cvp, one per S
			// block. The form's curve arrays must therefore hold at least souBlock.GetCount()
			// entries.
			if (((Button)sender).Text == "土質定数編集")
			{
				Dialog5 dialog = new Dialog5();
				dialog.Owner = this;
				Disp_Sw[0] = Disp_Sw[1] = 0;
				StatusMessage();
				pictureBox1.Refresh();
				dialog.cd_ep = new CGRF[souBlock.GetCount()];
				for (int i = 0; i < souBlock.GetCount(); i++)
				{
					dialog.cd_ep[i] = new CGRF();
				}
				dialog.cd_mvp = new CGRF[souBlock.GetCount()];
				for (int i = 0; i < souBlock.GetCount(); i++)
				{
					dialog.cd_mvp[i] = new CGRF();
				}
				dialog.cd_cvp = new CGRF[souBlock.GetCount()];
				for (int i = 0; i < souBlock.GetCount(); i++)
				{
					dialog.cd_cvp[i] = new CGRF();
				}
				// SetCopy copies the values of each curve into the dialog's objects, so the dialog
				// never holds references to the form's arrays.
				for (int i = 0; i < souBlock.GetCount(); i++)
				{
					dialog.cd_ep[i].SetCopy(d_ep[i]);
					dialog.cd_mvp[i].SetCopy(d_mvp[i]);
					dialog.cd_cvp[i].SetCopy(d_cvp[i]);
				}
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					for (int i = 0; i < souBlock.GetCount(); i++)
					{
						d_ep[i].SetCopy(dialog.cd_ep[i]);
						d_mvp[i].SetCopy(dialog.cd_mvp[i]);
						d_cvp[i].SetCopy(dialog.cd_cvp[i]);
					}
				}
				dialog.cd_cvp = null;
				dialog.cd_ep = dialog.cd_mvp = null;
				dialog.Dispose();
			}
		}

		private void Btn_08_Click(object sender, EventArgs e)
		{
			if (((Button)sender).Text == "促進工法編集")
			{
				Disp_Sw[0] = Disp_Sw[1] = 0;
				StatusMessage();
				pictureBox1.Refresh();
				using (Dialog11 dialog = new Dialog11())
				{
					dialog.Owner = this;
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						pictureBox1.Refresh();
					}
				}
			}
		}

		private void 沈下計算ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// When the key check for feature 2 fails, ProtectType values other than 2 and 99 are
			// downgraded to -1 and the menus are re-protected. In every case of a failed check,
			// the handler returns before any calculation step.
			if (ProtectCPP.check_key(2) < 0)
			{
				if (ProtectValues.ProtectType != 2 && ProtectValues.ProtectType != 99)
				{
					ProtectValues.ProtectType = -1;
					ProtectValues.venvtype = 0;
					MessageBox.Show("評価版のため、計算できません。", "評価版メッセージ", MessageBoxButtons.OK);
					MenuProtect();
				}
				return;
			}
			// Load-stage numbers (d_sw) are 1-based and index stageUsed as d_sw - 1, so each value
			// must lie in 1..MAX_KJY. Stages are collected from M blocks and from the d_obi, d_syu
			// and d_sen entries.
			int maxStage = 0;
			int[] stageUsed = new int[GlobalObjects.MAX_KJY];
			for (int i = 0; i < GlobalObjects.MAX_KJY; i++)
			{
				stageUsed[i] = 0;
			}
			for (int i = 0; i < modBlock.GetCount(); i++)
			{
				stageUsed[modBlock.GetZokusei(i).Getd_sw() - 1] = modBlock.GetZokusei(i).Getd_sw();
				if (modBlock.GetZokusei(i).Getd_sw() > maxStage)
				{
					maxStage = modBlock.GetZokusei(i).Getd_sw();
				}
			}
			for (int i = 0; i < d_cnt.obi; i++)
			{
				stageUsed[d_obi[i].d_sw - 1] = d_obi[i].d_sw;
				if (d_obi[i].d_sw > maxStage)
				{
					maxStage = d_obi[i].d_sw;
				}
			}
			for (int i = 0; i < d_cnt.syu; i++)
			{
				stageUsed[d_syu[i].d_sw - 1] = d_syu[i].d_sw;
				if (d_syu[i].d_sw > maxStage)
				{
					maxStage = d_syu[i].d_sw;
				}
			}
			for (int i = 0; i < d_cnt.sen; i++)
			{
				stageUsed[d_sen[i].d_sw - 1] = d_sen[i].d_sw;
				if (d_sen[i].d_sw > maxStage)
				{
					maxStage = d_sen[i].d_sw;
				}
			}
			// Requires stages 1..maxStage to be contiguous. For example, if the used stages are 1
			// and 3, maxStage is 3 and stageUsed[1] is 0, so the gap error is shown.
			for (int i = 0; i < maxStage; i++)
			{
				if (stageUsed[i] == 0)
				{
					MessageBox.Show("段階載荷番号に抜けがあります。連番に再設定して下さい。", "エラー", MessageBoxButtons.OK);
					stageUsed = null;
					return;
				}
			}
			// The stage count is stored only after the gap check passes.
			d_kjy.Nd = maxStage;
			stageUsed = null;
			// The P values of every S block's e-LogP, LogMv-LogP and LogCv-LogP curves must be at
			// least 0.0001. For example, 0.00005 stops the run, while 0.001 passes. Only the x (P)
			// column is checked.
			for (int i = 0; i < souBlock.GetCount(); i++)
			{
				for (int j = 0; j < d_ep[i].Nd; j++)
				{
					if (d_ep[i].xy[j].x < 0.0001)
					{
						MessageBox.Show("e-LogP曲線のP値に0.000があります。最小値は0.001以上にして下さい。", "エラー", MessageBoxButtons.OK);
						return;
					}
				}
				for (int j = 0; j < d_mvp[i].Nd; j++)
				{
					if (d_mvp[i].xy[j].x < 0.0001)
					{
						MessageBox.Show("LogMv-LogP曲線のP値に0.000があります。最小値は0.001以上にして下さい。", "エラー", MessageBoxButtons.OK);
						return;
					}
				}
				for (int j = 0; j < d_cvp[i].Nd; j++)
				{
					if (d_cvp[i].xy[j].x < 0.0001)
					{
						MessageBox.Show("LogCv-LogP曲線のP値に0.000があります。最小値は0.001以上にして下さい。", "エラー", MessageBoxButtons.OK);
						return;
					}
				}
			}
			int errCount = 0;
			// Sized for the total number of blocks, so every block can be recorded as a failure
			// without overflow.
			int[] errBlockNo = new int[modBlock.GetCount() + souBlock.GetCount() + kidBlock.GetCount()];
			int[] errBlockType = new int[modBlock.GetCount() + souBlock.GetCount() + kidBlock.GetCount()];
			// pointNo is a shared scratch buffer that each get_BlkArea call refills. Its entries
			// are copied into the per-block rows at once, before the next call overwrites them.
			int[] pointNo = new int[Sokuten.GetCount() + 1];
			int[] modPointCnt = new int[modBlock.GetCount()];
			int[,] modPointNo = new int[modBlock.GetCount(), Sokuten.GetCount() + 1];
			int[] lineWork = new int[d_Line.GetCount()];
			// M and S blocks are traced on d_Line in mode 0, while K blocks use O_Line in mode 1.
			// ChkLPInfo is called with the matching mode before each group, and lineWork is
			// re-created per group.
			ChkLPInfo(0);
			for (int i = 0; i < modBlock.GetCount(); i++)
			{
				CBlockZokusei zokusei = modBlock.GetZokusei(i);
				// The returned count plus one is taken as the number of polygon points. A result
				// of 1 or less (a return of 0 or below) marks the block as having no area.
				modPointCnt[i] = get_BlkArea(pointNo, lineWork, zokusei.GetPoint().x, zokusei.GetPoint().y, 0) + 1;
				if (modPointCnt[i] <= 1)
				{
					errBlockNo[errCount] = i;
					errBlockType[errCount] = 0;
					errCount++;
				}
				else
				{
					for (int j = 0; j < modPointCnt[i]; j++)
					{
						modPointNo[i, j] = pointNo[j];
					}
				}
			}
			lineWork = null;
			int[] souPointCnt = new int[souBlock.GetCount()];
			int[,] souPointNo = new int[souBlock.GetCount(), Sokuten.GetCount() + 1];
			lineWork = new int[d_Line.GetCount()];
			ChkLPInfo(0);
			for (int i = 0; i < souBlock.GetCount(); i++)
			{
				CBlockZokusei zokusei = souBlock.GetZokusei(i);
				souPointCnt[i] = get_BlkArea(pointNo, lineWork, zokusei.GetPoint().x, zokusei.GetPoint().y, 0) + 1;
				if (souPointCnt[i] <= 1)
				{
					errBlockNo[errCount] = i;
					errBlockType[errCount] = 1;
					errCount++;
				}
				else
				{
					for (int j = 0; j < souPointCnt[i]; j++)
					{
						souPointNo[i, j] = pointNo[j];
					}
				}
			}
			lineWork = null;
			int[] kidPointCnt = new int[kidBlock.GetCount()];
			int[,] kidPointNo = new int[kidBlock.GetCount(), Sokuten.GetCount() + 1];
			lineWork = new int[O_Line.GetCount()];
			ChkLPInfo(1);
			for (int i = 0; i < kidBlock.GetCount(); i++)
			{
				CBlockZokusei zokusei = kidBlock.GetZokusei(i);
				kidPointCnt[i] = get_BlkArea(pointNo, lineWork, zokusei.GetPoint().x, zokusei.GetPoint().y, 1) + 1;
				if (kidPointCnt[i] <= 1)
				{
					errBlockNo[errCount] = i;
					errBlockType[errCount] = 2;
					errCount++;
				}
				else
				{
					for (int j = 0; j < kidPointCnt[i]; j++)
					{
						kidPointNo[i, j] = pointNo[j];
					}
				}
			}
			lineWork = null;
			pointNo = null;
			// Builds a list of failed blocks such as "M1、K3）" from type 0/1/2 prefixes M/S/K and
			// 1-based numbers, then aborts the run.
			if (errCount > 0)
			{
				string msg = "ブロック番号（";
				for (int i = 0; i < errCount; i++)
				{
					if (errBlockType[i] == 0)
					{
						msg += $"M{errBlockNo[i] + 1}";
					}
					else if (errBlockType[i] == 1)
					{
						msg += $"S{errBlockNo[i] + 1}";
					}
					else
					{
						msg += $"K{errBlockNo[i] + 1}";
					}
					if (i == errCount - 1)
					{
						msg += "）";
					}
					else
					{
						msg += "、";
					}
				}
				msg += "\nブロック領域が取得できません。境界線を修正してください。";
				MessageBox.Show(msg, "エラー", MessageBoxButtons.OK);
				errBlockType = null;
				errBlockNo = null;
				kidPointCnt = null;
				souPointCnt = null;
				modPointCnt = null;
				kidPointNo = null;
				souPointNo = null;
				modPointNo = null;
				return;
			}
			// Overlap checks compare each pair of blocks once within each group, then every M
			// block against every S block. A false result from kchk_naigai for block j's reference
			// point, tested against block i's polygon, counts as an overlap. Only the first pair
			// found is reported, so errCount becomes exactly 2 and each later group is skipped.
			for (int i = 0; i < modBlock.GetCount() - 1; i++)
			{
				CPointD[] polygon = new CPointD[modPointCnt[i]];
				for (int j = 0; j < modPointCnt[i]; j++)
				{
					polygon[j] = Sokuten.GetZokusei(modPointNo[i, j]).GetPoint();
				}
				for (int j = i + 1; j < modBlock.GetCount(); j++)
				{
					CBlockZokusei zokusei = modBlock.GetZokusei(j);
					if (!GlobalObjects.kchk_naigai(zokusei.GetPoint().x, zokusei.GetPoint().y, polygon, modPointCnt[i] - 1, 0))
					{
						errCount = 2;
						errBlockNo[0] = i;
						errBlockNo[1] = j;
						errBlockType[0] = errBlockType[1] = 0;
						break;
					}
				}
				polygon = null;
				if (errCount > 0)
				{
					break;
				}
			}
			if (errCount == 0)
			{
				for (int i = 0; i < souBlock.GetCount() - 1; i++)
				{
					CPointD[] polygon = new CPointD[souPointCnt[i]];
					for (int j = 0; j < souPointCnt[i]; j++)
					{
						polygon[j] = Sokuten.GetZokusei(souPointNo[i, j]).GetPoint();
					}
					for (int j = i + 1; j < souBlock.GetCount(); j++)
					{
						CBlockZokusei zokusei = souBlock.GetZokusei(j);
						if (!GlobalObjects.kchk_naigai(zokusei.GetPoint().x, zokusei.GetPoint().y, polygon, souPointCnt[i] - 1, 0))
						{
							errCount = 2;
							errBlockNo[0] = i;
							errBlockNo[1] = j;
							errBlockType[0] = errBlockType[1] = 1;
							break;
						}
					}
					polygon = null;
					if (errCount > 0)
					{
						break;
					}
				}
			}
			if (errCount == 0)
			{
				for (int i = 0; i < kidBlock.GetCount() - 1; i++)
				{
					CPointD[] polygon = new CPointD[kidPointCnt[i]];
					for (int j = 0; j < kidPointCnt[i]; j++)
					{
						polygon[j] = Sokuten.GetZokusei(kidPointNo[i, j]).GetPoint();
					}
					for (int j = i + 1; j < kidBlock.GetCount(); j++)
					{
						CBlockZokusei zokusei = kidBlock.GetZokusei(j);
						if (!GlobalObjects.kchk_naigai(zokusei.GetPoint().x, zokusei.GetPoint().y, polygon, kidPointCnt[i] - 1, 0))
						{
							errCount = 2;
							errBlockNo[0] = i;
							errBlockNo[1] = j;
							errBlockType[0] = errBlockType[1] = 2;
							break;
						}
					}
					polygon = null;
					if (errCount > 0)
					{
						break;
					}
				}
			}
			if (errCount == 0)
			{
				for (int i = 0; i < modBlock.GetCount(); i++)
				{
					CPointD[] polygon = new CPointD[modPointCnt[i]];
					for (int j = 0; j < modPointCnt[i]; j++)
					{
						polygon[j] = Sokuten.GetZokusei(modPointNo[i, j]).GetPoint();
					}
					for (int j = 0; j < souBlock.GetCount(); j++)
					{
						CBlockZokusei zokusei = souBlock.GetZokusei(j);
						if (!GlobalObjects.kchk_naigai(zokusei.GetPoint().x, zokusei.GetPoint().y, polygon, modPointCnt[i] - 1, 0))
						{
							errCount = 2;
							errBlockNo[0] = i;
							errBlockNo[1] = j;
							errBlockType[0] = 0;
							errBlockType[1] = 1;
							break;
						}
					}
					polygon = null;
					if (errCount > 0)
					{
						break;
					}
				}
			}
			if (errCount > 0)
			{
				string msg = "ブロック番号（";
				for (int i = 0; i < errCount; i++)
				{
					if (errBlockType[i] == 0)
					{
						msg += $"M{errBlockNo[i] + 1}";
					}
					else if (errBlockType[i] == 1)
					{
						msg += $"S{errBlockNo[i] + 1}";
					}
					else
					{
						msg += $"K{errBlockNo[i] + 1}";
					}
					if (i == errCount - 1)
					{
						msg += "）";
					}
					else
					{
						msg += "、";
					}
				}
				msg += "\nブロック領域が重複しています。修正してください。";
				MessageBox.Show(msg, "エラー", MessageBoxButtons.OK);
				errBlockType = null;
				errBlockNo = null;
				kidPointCnt = null;
				souPointCnt = null;
				modPointCnt = null;
				kidPointNo = null;
				souPointNo = null;
				modPointNo = null;
				return;
			}
			errBlockType = null;
			errBlockNo = null;
			// Stores each traced boundary in its block. Nd is set to count - 1 before the XY
			// buffer is re-created. XY[j] takes the points pointNo[1..count-1], and XY[Nd] repeats
			// XY[0] to close the ring, so the buffer must hold Nd + 1 entries. For example, a
			// count of 5 gives Nd = 4, four vertices, and XY[4] = XY[0].
			for (int i = 0; i < modBlock.GetCount(); i++)
			{
				CBlockZokusei zokusei = modBlock.GetZokusei(i);
				zokusei.Nd = modPointCnt[i] - 1;
				zokusei.DelMemXY();
				zokusei.NewMemXY();
				for (int j = 0; j < modPointCnt[i] - 1; j++)
				{
					zokusei.XY[j] = Sokuten.GetZokusei(modPointNo[i, j + 1]).GetPoint();
				}
				zokusei.XY[modPointCnt[i] - 1] = zokusei.XY[0];
			}
			for (int i = 0; i < souBlock.GetCount(); i++)
			{
				CBlockZokusei zokusei = souBlock.GetZokusei(i);
				zokusei.Nd = souPointCnt[i] - 1;
				zokusei.DelMemXY();
				zokusei.NewMemXY();
				for (int j = 0; j < souPointCnt[i] - 1; j++)
				{
					zokusei.XY[j] = Sokuten.GetZokusei(souPointNo[i, j + 1]).GetPoint();
				}
				zokusei.XY[souPointCnt[i] - 1] = zokusei.XY[0];
			}
			for (int i = 0; i < kidBlock.GetCount(); i++)
			{
				CBlockZokusei zokusei = kidBlock.GetZokusei(i);
				zokusei.Nd = kidPointCnt[i] - 1;
				zokusei.DelMemXY();
				zokusei.NewMemXY();
				for (int j = 0; j < kidPointCnt[i] - 1; j++)
				{
					zokusei.XY[j] = Sokuten.GetZokusei(kidPointNo[i, j + 1]).GetPoint();
				}
				zokusei.XY[kidPointCnt[i] - 1] = zokusei.XY[0];
			}
			kidPointCnt = null;
			souPointCnt = null;
			modPointCnt = null;
			kidPointNo = null;
			souPointNo = null;
			modPointNo = null;
			// Each of the four steps (the confirmation dialog, the save check, saving as "CAL",
			// and writing the calculation input) must succeed in order. Any failure returns with
			// nothing launched.
			Dialog13 dialog = new Dialog13();
			dialog.Owner = this;
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				dialog.Dispose();
				return;
			}
			dialog.Dispose();
			if (!DataSaveConfirm())
			{
				return;
			}
			if (!SaveDocument1("CAL", 1))
			{
				return;
			}
			if (!cal_file_make())
			{
				return;
			}
			// Clears a point selection before the display switches are reset.
			if (Disp_Sw[0] == 0 && Sel_Pno >= 0)
			{
				Sels_Pno[Sel_Pno] = 0;
				Sel_Pno = -1;
			}
			Disp_Sw[0] = Disp_Sw[1] = 0;
			StatusMessage();
			// Relative file names below, and those read by TNKRead and TNK1Read, resolve against
			// gSysPath. The previous directory is restored at the end.
			string currentDirectory = Environment.CurrentDirectory;
			Environment.CurrentDirectory = GlobalObjects.gSysPath;
			// Old result files are removed first so the checks after the run cannot pick up output
			// from an earlier calculation.
			prt_delfile();
			if (File.Exists("TNK1.CSV"))
			{
				File.Delete("TNK1.CSV");
			}
			if (File.Exists("CydevoResult.csv"))
			{
				File.Delete("CydevoResult.csv");
			}
			Tsb_08.Enabled = false;
			using (Process process = new Process())
			{
				try
				{
					process.StartInfo.FileName = "CAL_ENT.EXE";
					process.StartInfo.Verb = "Open";
					process.Start();
					// Waits in 60-second slices. After each slice that ends with the engine still
					// running, the user can keep waiting or answer No to kill the process.
					while (true)
					{
						process.WaitForExit(60000);
						if (process.HasExited)
						{
							break;
						}
						if (MessageBox.Show("沈下計算処理時間が長くなっております、引き続き待機しますか？", "計算処理", MessageBoxButtons.YesNo) == DialogResult.No)
						{
							process.Kill();
							break;
						}
					}
				}
				catch
				{
				}
			}
			// Both reads are assigned separately, so the second read runs even if the first one
			// fails.
			bool tnkOk = TNKRead();
			bool tnk1Ok = TNK1Read();
			if (!tnkOk || !tnk1Ok)
			{
				// Centres the status label with fixed offsets of 150 and 20 pixels. Refresh paints
				// it before the 2-second sleep, which blocks the UI thread.
				double x = Size.Width * 0.5 - 150.0;
				double y = Size.Height * 0.5 - 20.0;
				label1.Location = new Point((int)x, (int)y);
				label1.Text = "計算が異常終了しました。";
				label1.Visible = true;
				Refresh();
				System.Threading.Thread.Sleep(2000);
				label1.Visible = false;
			}
			else
			{
				double x = Size.Width * 0.5 - 150.0;
				double y = Size.Height * 0.5 - 20.0;
				label1.Location = new Point((int)x, (int)y);
				label1.Text = "計算が終了しました。";
				label1.Visible = true;
				Refresh();
				System.Threading.Thread.Sleep(2000);
				label1.Visible = false;
			}
			// The button for the result is enabled only when the engine has written
			// CydevoResult.csv.
			if (File.Exists("CydevoResult.csv"))
			{
				Tsb_08.Enabled = true;
			}
			Environment.CurrentDirectory = currentDirectory;
			pictureBox1.Refresh();
		}

		private void 操作説明HToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Appends a backslash only when gSysPath lacks one, so the PDF path is well formed
			// either way.
			string path = GlobalObjects.gSysPath;
			if (!path.EndsWith("\\"))
			{
				path += "\\";
			}
			path += "操作説明.pdf";
			using (Process process = new Process())
			{
				try
				{
					process.StartInfo.FileName = path;
					process.StartInfo.Verb = "Open";
					process.Start();
				}
				catch
				{
					MessageBox.Show("PDFファイルを開けません。", "PDF", MessageBoxButtons.OK);
				}
			}
		}

		private void よくあるご質問QToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (Process process = new Process())
			{
				try
				{
					process.StartInfo.FileName = "https://www.vendor.example/products/k13/faq.htm";
					process.StartInfo.Verb = "Open";
					process.Start();
				}
				catch
				{
				}
			}
		}

		private void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutDlg aboutDlg = new AboutDlg();
			aboutDlg.Owner = this;
			aboutDlg.ShowDialog();
			aboutDlg.Dispose();
		}

		private void ライセンス認証ユーザーページWToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string g_UserID = ProtectValues.g_UserID;
			string g_UserPass = ProtectValues.g_UserPass;
			string text;
			// The query string is added only when both stored values are non-empty.
			if (g_UserID == "" || g_UserPass == "")
			{
				text = "";
			}
			else
			{
				text = "?imp_Login_ID=" + g_UserID + "&imp_PassWord=" + g_UserPass + "&auto";
			}
			using (Process process = new Process())
			{
				try
				{
					process.StartInfo.FileName = "https://license.vendor.example/user/login.jsp" + text;
					process.StartInfo.Verb = "Open";
					process.Start();
				}
				catch
				{
				}
			}
		}

		private void 更新履歴の確認RToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string target = "";
			string path = GlobalObjects.gSysPath;
			if (!path.EndsWith("\\"))
			{
				path += "\\";
			}
			path += "AutoVerUp.inf";
			try
			{
				// The target is the seventh line of AutoVerUp.inf, read as Shift_JIS. A file with
				// fewer lines makes ReadLine return null and Trim throw; that exception is caught
				// and reported, the same as a missing file.
				using (StreamReader streamReader = new StreamReader(path, Encoding.GetEncoding("Shift_JIS")))
				{
					streamReader.ReadLine();
					streamReader.ReadLine();
					streamReader.ReadLine();
					streamReader.ReadLine();
					streamReader.ReadLine();
					streamReader.ReadLine();
					target = streamReader.ReadLine().Trim();
				}
			}
			catch
			{
				MessageBox.Show("AutoVerUp.infが読み込めませんでした。", "エラー", MessageBoxButtons.OK);
			}
			// An empty target, either from a failed read or from a blank seventh line, launches
			// nothing.
			if (target != "")
			{
				using (Process process = new Process())
				{
					try
					{
						process.StartInfo.FileName = target;
						process.StartInfo.Verb = "Open";
						process.Start();
					}
					catch
					{
					}
				}
			}
		}

		private void 最新バージョンの確認UToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!DataSaveConfirm())
			{
				return;
			}
			// The updater is started from gSysPath and waited for without a time limit.
			string currentDirectory = Environment.CurrentDirectory;
			Environment.CurrentDirectory = GlobalObjects.gSysPath;
			using (Process process = new Process())
			{
				try
				{
					process.StartInfo.FileName = "AutoVerUp.exe";
					process.StartInfo.Verb = "Open";
					process.Start();
					process.WaitForExit();
					// Exit code 3 clears DataFlag and closes the main form. The working directory
					// is restored afterwards.
					if (process.ExitCode != 0 && process.ExitCode == 3)
					{
						if (DataFlag)
						{
							DataFlag = false;
						}
						Close();
					}
				}
				catch
				{
				}
			}
			Environment.CurrentDirectory = currentDirectory;
		}

		/// <summary>
		/// Standard designer disposal: components exist only when the designer created them, so the
		/// null check guards forms that have none.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
