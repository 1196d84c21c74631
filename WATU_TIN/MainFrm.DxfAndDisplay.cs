/*
 * Imports a DXF drawing into the point and line collections and draws the map overlays for the
 * main form. DxfRead scans the ENTITIES section twice: the first pass only counts segments so the
 * coordinate and segment arrays can be sized, and the second fills them. A DxfSet dialog then
 * shows the counts and extents and, on OK, the collections are cleared and refilled after an
 * origin shift and scale. The display methods share the view state in Gamen and the scroll
 * offsets: fill_block, disp_grid and disp_calx draw with the panel's top-left as origin, so each
 * subtracts cntx and cnty from Gamen.disp_xy results. StatusMessage and MenuProtect set the status
 * text, cursor and menu availability from the mode and protection values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace WATU_TIN
{
	public partial class MainFrm
	{
		//-------------
		//  Dxf ﾌｧｲﾙ
		//-------------
		private bool DxfRead(string filename)
		{
			// Sentinel bounds: min starts far above and max far below any real coordinate, so the
			// first point replaces both; if no point is read they stay crossed, which the check
			// after reading detects.
			CPointD minp = new CPointD(100000000000000, 100000000000000);
			CPointD maxp = new CPointD(-100000000000000, -100000000000000);
			int ptsuu = 0;
			int linsuu = 0;
			int lincnt = 0;
			bool s_sw = false;
			// gee and lin are parsed group codes; csw marks that the current polyline is closed,
			// so a segment from its last stored point back to its first is added.
			int gee = 0, lin = 0, csw = 0;
			// The file is read as code/value line pairs: gstr holds the group code line not yet
			// parsed and rstr the value line after it.
			string rstr, gstr;
			int fs;
			// ost marks that the current polyline has stored its first vertex, so each later
			// vertex adds a segment from the previous one; os0 is that first vertex's slot, used
			// to close the polyline; vsw skips a VERTEX whose group 70 has bit 16 set; fs = 1
			// means an inner loop already read the next code line into gstr.
			int i, m, n, ost = 0, os0 = 0, vsw, bufsw;
			// os[k] and oe[k] are indexes into ax/ay for the start and end of segment k.
			int[] os = null;
			int[] oe = null;
			int[] ptn;
			double[] ax = null, ay = null;
			double ox0, oy0, ox1, oy1, ox2, oy2;
			double A, B, C;
			CSokutenZokusei d_WS;
			CLineZokusei d_WL;
			//
			this.Cursor = Cursors.WaitCursor;
			//  ﾌｧｲﾙから線数を数える
			s_sw = false;
			// First pass: only counts segments into lincnt and stores nothing. Any read or parse
			// failure, such as a code line that is not an integer, lands in the catch and aborts
			// the import.
			try
			{
				using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					gstr = sr.ReadLine();
					while (sr.Peek() >= 0)
					{
						gee = Convert.ToInt32(gstr);
						// ﾍｯﾀﾞ部
						if (!s_sw)
						{
							rstr = sr.ReadLine();      //  値
							// Pairs are skipped until a group 2 value beginning with ENTITIES; the
							// compare is a prefix test over at most 8 characters.
							if (gee == 2 && string.Compare(rstr, 0, "ENTITIES", 0, 8) == 0)
								s_sw = true;
							gstr = sr.ReadLine();      //  次のｸﾞﾙｰﾌﾟ
						}
						else if (gee == 0)
						{
							// ﾃﾞｰﾀ部
							fs = 0;
							// A code 0 starts an entity and this line is its type name; ENDSEC
							// ends the entity section and the scan.
							rstr = sr.ReadLine();
							if (string.Compare(rstr, 0, "ENDSEC", 0, 6) == 0)
								break;
							// 線 
							if (string.Compare(rstr, 0, "LINE", 0, 4) == 0)
							{
								// A LINE counts one segment; its remaining pairs are skipped one
								// at a time by the non-zero branch below.
								lincnt = lincnt + 1;
							}
							else if (string.Compare(rstr, 0, "LWPOLYLINE", 0, 10) == 0)
							{
								// n is the vertex count from group 90 and m the vertices seen so
								// far. The segments counted are n - 1, plus one when group 70 has
								// bit 1 set; e.g. 4 vertices, closed, give 3 + 1 = 4, matching
								// what the second pass stores.
								m = ost = n = 0;
								while (true)
								{
									gstr = sr.ReadLine();
									gee = Convert.ToInt32(gstr);
									if (gee == 0)
									{
										fs = 1;
										break;
									}
									rstr = sr.ReadLine();
									if (gee == 90)
									{
										n = Convert.ToInt32(rstr);
										// With fewer than 2 vertices the scan stops and no segment
										// is counted for this polyline.
										if (n >= 2)
											continue;
										break;
									}
									else if (gee == 70)
									{
										if ((Convert.ToInt32(rstr) & 1) == 1)
											lincnt = lincnt + 1;
									}
									else if (gee == 20)
									{
										// Each group 20 ends one vertex: the first only sets ost,
										// and each later one adds a segment.
										if (ost == 0)
											ost = 1;
										else
											lincnt = lincnt + 1;
										m = m + 1;
										if (m >= n)
											break;
									}
								}
							}
							else if (string.Compare(rstr, 0, "POLYLINE", 0, 8) == 0)
							{
								// A POLYLINE header is scanned only up to its group 70; a closed
								// flag adds the closing segment here, since SEQEND is not counted
								// in this pass.
								ost = 0;
								while (true)
								{
									gstr = sr.ReadLine();
									gee = Convert.ToInt32(gstr);
									if (gee == 0)
									{
										fs = 1;
										break;
									}
									rstr = sr.ReadLine();
									if (gee == 70)
									{
										if ((Convert.ToInt32(rstr) & 1) == 1)
											lincnt = lincnt + 1;
										break;
									}
								}
							}
							else if (string.Compare(rstr, 0, "VERTEX", 0, 6) == 0)
							{
								// The vertex loop always stops on a code 0 line, so gstr already
								// holds the next code and must not be read again.
								fs = 1;
								vsw = 0;
								while (true)
								{
									gstr = sr.ReadLine();
									gee = Convert.ToInt32(gstr);
									if (gee == 0)
									{
										// A vertex flagged with bit 16 is ignored; the first kept
										// vertex after a POLYLINE only sets ost, and each later
										// one counts a segment.
										if (vsw != 0)
											break;
										if (ost == 0)
										{
											ost = 1;
											break;
										}
										lincnt = lincnt + 1;
										break;
									}
									rstr = sr.ReadLine();
									if (gee == 70)
									{
										if ((Convert.ToInt32(rstr) & 16) == 16)
											vsw = 1;
									}
								}
							}
							// When no inner loop has consumed the next code line, it is read now
							// to keep the code/value pairing.
							if (fs == 0)
								gstr = sr.ReadLine();
						}
						else
						{
							// Any other pair inside the entity section is skipped.
							rstr = sr.ReadLine();
							gstr = sr.ReadLine();
						}
					}
				}
			}
			catch
			{
				MessageBox.Show("DXFファイルを開けません。", "DXF", MessageBoxButtons.OK);
				this.Cursor = Cursors.Default;
				return false;
			}
			// No segments were found, so the import stops before allocating arrays.
			if (lincnt == 0)
			{
				MessageBox.Show("線データがありません。読み込みを中止します。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.Cursor = Cursors.Default;
				return false;
			}
			// These are the bounds for the second pass: a LINE stores 2 points per segment, and a
			// polyline stores one new point per segment plus its first, so 2 * lincnt points
			// suffice and the rest is slack. Example: 3 LINEs give lincnt 3, 11 point slots and 5
			// segment slots.
			os = new int[lincnt + 2];
			oe = new int[lincnt + 2];
			ax = new double[2 * lincnt + 5];
			ay = new double[2 * lincnt + 5];
			//  ﾌｧｲﾙから読み込む
			s_sw = false;
			// Second pass repeats the same scan, now storing raw coordinates into ax/ay and point
			// index pairs into os/oe.
			ptsuu = linsuu = 0;
			csw = os0 = 0;
			try
			{
				using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					gstr = sr.ReadLine();
					while (sr.Peek() >= 0)
					{
						gee = Convert.ToInt32(gstr);
						// ﾍｯﾀﾞ部
						if (!s_sw)
						{
							rstr = sr.ReadLine();      //  値
							if (gee == 2 && string.Compare(rstr, 0, "ENTITIES", 0, 8) == 0)
								s_sw = true;
							gstr = sr.ReadLine();      //  次のｸﾞﾙｰﾌﾟ
						}
						else
						{
							// ﾃﾞｰﾀ部
							if (gee == 0)
							{
								fs = 0;
								rstr = sr.ReadLine();
								if (string.Compare(rstr, 0, "ENDSEC", 0, 6) == 0)
									break;
								// 線 
								if (string.Compare(rstr, 0, "LINE", 0, 4) == 0)
								{
									// Pairs are read until group 21; groups 10, 20 and 11 fill
									// start x, start y and end x, and the loop exits with the end
									// y still in rstr. The loop has no exit on code 0, so a LINE
									// must carry a group 21.
									ox0 = oy0 = ox1 = oy1 = 0;
									while (true)
									{
										gstr = sr.ReadLine();
										lin = Convert.ToInt32(gstr);
										rstr = sr.ReadLine();
										if (lin == 10)
											ox0 = Convert.ToDouble(rstr);
										else if (lin == 20)
											oy0 = Convert.ToDouble(rstr);
										else if (lin == 11)
											ox1 = Convert.ToDouble(rstr);
										else if (lin == 21)
											break;
									}
									oy1 = Convert.ToDouble(rstr);
									// Each LINE gets two new point slots of its own; coincident
									// points are merged later, when they are stored in Sokuten.
									ax[ptsuu] = ox0;
									ay[ptsuu] = oy0;
									ax[ptsuu + 1] = ox1;
									ay[ptsuu + 1] = oy1;
									os[linsuu] = ptsuu;
									oe[linsuu] = ptsuu + 1;
									ptsuu = ptsuu + 2;
									linsuu = linsuu + 1;
								}
								//--------------
								// ﾎﾟﾘﾗｲﾝは2頂点に変換
								//--------------
								else if (string.Compare(rstr, 0, "LWPOLYLINE", 0, 10) == 0)
								{
									// Resets the per-polyline state; os0 starts at the next free
									// point slot so a closed polyline links back to its first
									// vertex.
									m = csw = ost = n = 0;
									os0 = ptsuu;
									ox0 = oy0 = ox1 = oy1 = 0;
									while (true)
									{
										gstr = sr.ReadLine();
										gee = Convert.ToInt32(gstr);
										if (gee == 0)
										{
											fs = 1;
											break;
										}
										rstr = sr.ReadLine();
										if (gee == 90)
										{
											n = Convert.ToInt32(rstr);
											if (n >= 2)
												continue;
											break;
										}
										else if (gee == 70)
										{
											if ((Convert.ToInt32(rstr) & 1) == 1)
												csw = 1;
										}
										else if (gee == 10)
										{
											if (ost == 0)
												ox0 = Convert.ToDouble(rstr);
											else
												ox1 = Convert.ToDouble(rstr);
										}
										else if (gee == 20)
										{
											// Group 20 completes a vertex whose x came from the
											// preceding group 10; the first vertex is only stored,
											// and each later one is stored and joined to the
											// previous slot. Example: 3 vertices starting at slot
											// p give segments (p,p+1) and (p+1,p+2).
											if (ost == 0)
											{
												oy0 = Convert.ToDouble(rstr);
												if (csw == 1)
													os0 = ptsuu;

												ax[ptsuu] = ox0;
												ay[ptsuu] = oy0;
												ptsuu = ptsuu + 1;
												ost = 1;
											}
											else
											{
												oy1 = Convert.ToDouble(rstr);
												ax[ptsuu] = ox1;
												ay[ptsuu] = oy1;
												os[linsuu] = ptsuu - 1;
												oe[linsuu] = ptsuu;
												ptsuu = ptsuu + 1;
												linsuu = linsuu + 1;
											}
											m = m + 1;
											// After the last vertex, a closed polyline adds the
											// segment from the last slot back to os0, e.g. (p+2,p)
											// for the example above.
											if (m >= n)
											{
												if (csw != 1)
													break;
												os[linsuu] = ptsuu - 1;
												oe[linsuu] = os0;
												linsuu = linsuu + 1;
												break;
											}
											// Capacity guards: filling stops once the counted
											// segments or the point slots are used up.
											if (linsuu >= lincnt)
												break;
											if (ptsuu >= 2 * lincnt + 5)
												break;
										}
									}
								}
								//---------
								// ﾎﾟﾘﾗｲﾝ
								//---------
								else if (string.Compare(rstr, 0, "SEQEND", 0, 6) == 0)
								{
									// SEQEND ends an old-style POLYLINE; if its header was closed,
									// the last stored vertex is joined back to os0. csw keeps its
									// value from the latest POLYLINE or LWPOLYLINE header.
									if (csw == 1)
									{
										os[linsuu] = ptsuu - 1;
										oe[linsuu] = os0;
										linsuu = linsuu + 1;
									}
								}
								else if (string.Compare(rstr, 0, "POLYLINE", 0, 8) == 0)
								{
									// Only resets the state and reads the closed flag; the
									// vertices arrive as the VERTEX entities that follow.
									ost = csw = 0;
									while (true)
									{
										gstr = sr.ReadLine();
										gee = Convert.ToInt32(gstr);
										if (gee == 0)
										{
											fs = 1;
											break;
										}
										rstr = sr.ReadLine();
										if (gee == 70)
										{
											if ((Convert.ToInt32(rstr) & 1) == 1)
												csw = 1;
											break;
										}
									}
								}
								//---------
								// 頂点
								//---------
								else if (string.Compare(rstr, 0, "VERTEX", 0, 6) == 0)
								{
									// x and y are collected from groups 10 and 20 and stored when
									// the next code 0 arrives; vertices with bit 16 set in group
									// 70 are dropped.
									fs = 1;
									vsw = 0;
									ox2 = 0;
									oy2 = 0;
									while (true)
									{
										gstr = sr.ReadLine();
										gee = Convert.ToInt32(gstr);
										if (gee == 0)
										{
											if (vsw != 0)
												break;
											if (ost == 0)
											{
												// The first kept vertex of a closed POLYLINE records
												// its slot as the closing target.
												if (csw == 1)
													os0 = ptsuu;

												ax[ptsuu] = ox2;
												ay[ptsuu] = oy2;
												ptsuu = ptsuu + 1;
												ost = 1;
												break;
											}
											else
											{
												ax[ptsuu] = ox2;
												ay[ptsuu] = oy2;
												os[linsuu] = ptsuu - 1;
												oe[linsuu] = ptsuu;
												ptsuu = ptsuu + 1;
												linsuu = linsuu + 1;
												break;
											}
										}
										rstr = sr.ReadLine();
										if (gee == 70)
										{
											if ((Convert.ToInt32(rstr) & 16) == 16)
												vsw = 1;
										}
										else if (gee == 10)
											ox2 = Convert.ToDouble(rstr);
										else if (gee == 20)
											oy2 = Convert.ToDouble(rstr);
									}
								}
								if (fs == 0)
									gstr = sr.ReadLine();
							}
							else
							{
								rstr = sr.ReadLine();
								gstr = sr.ReadLine();
							}
							// Stops the whole scan once either array is full, even before ENDSEC.
							if (linsuu >= lincnt || ptsuu >= 2 * lincnt + 5)
								break;
						}
					}
				}
			}
			catch
			{
				// A failure partway through discards everything read so far; existing points and
				// lines are untouched, since they are cleared only after the dialog.
				MessageBox.Show("DXFファイルを開けません。", "DXF", MessageBoxButtons.OK);
				this.Cursor = Cursors.Default;
				oe = null;
				os = null;
				ay = null;
				ax = null;
				return false;
			}
			this.Cursor = Cursors.Default;
			//  ｳｨﾝﾄﾞｳｻｲｽﾞへの格納とﾎﾟｲﾝﾄ数の算出
			for (i = 0; i < ptsuu; i++)
			{
				maxp.x = Math.Max(maxp.x, ax[i]);
				minp.x = Math.Min(minp.x, ax[i]);
				maxp.y = Math.Max(maxp.y, ay[i]);
				minp.y = Math.Min(minp.y, ay[i]);
			}
			// True only when no point was stored, because any point makes min and max meet; the
			// import then ends without a message.
			if (minp.x > maxp.x + 0.0000000001 && minp.y > maxp.y + 0.0000000001)
			{
				oe = null;
				os = null;
				ay = null;
				ax = null;
				return false;
			}
			//  取り込むﾃﾞｰﾀの確認
			DxfSet frm2 = new DxfSet();
			// The dialog title shows the file name after the last backslash.
			string[] tkn = filename.Split('\\');
			frm2.Text = "DXF読込設定－" + tkn[tkn.Length - 1];
			frm2.txtPoint.Text = string.Format("{0}", ptsuu);
			frm2.txtLine.Text = string.Format("{0}", linsuu);
			// The counts are raw, taken before coincident points merge, so the warning can appear
			// even if the stored totals end below the limits.
			if (ptsuu >= GlobalObjects.MAX_POINT || linsuu >= GlobalObjects.MAX_LINE)
			{
				frm2.lblMsg.Text = string.Format("※ﾃﾞｰﾀ数が上限（点：{0}、線：{1}）に達しています。", GlobalObjects.MAX_POINT, GlobalObjects.MAX_LINE);
				frm2.lblMsg.Visible = true;
			}
			else
				frm2.lblMsg.Visible = false;
			// The extents are passed in raw file units; origin defaults to 0 and scale to 1, which
			// leave coordinates unchanged apart from rounding.
			frm2.ZMIN = minp;
			frm2.ZMAX = maxp;
			frm2.txtXmin.Text = string.Format("{0:0.000}", minp.x);
			frm2.txtXmax.Text = string.Format("{0:0.000}", maxp.x);
			frm2.txtYmin.Text = string.Format("{0:0.000}", minp.y);
			frm2.txtYmax.Text = string.Format("{0:0.000}", maxp.y);
			frm2.txtOrgX.Text = "0.000";
			frm2.txtOrgY.Text = "0.000";
			frm2.txtScale.Text = "1.0";
			if (frm2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Existing points and lines are discarded only after the user confirms.
				this.Cursor = Cursors.WaitCursor;
				//  全ﾃﾞｰﾀ削除と原点ｼﾌﾄ,縮尺調整
				Sokuten.Initial();
				d_Line.Initial();
				A = Convert.ToDouble(frm2.txtOrgX.Text);
				B = Convert.ToDouble(frm2.txtOrgY.Text);
				C = GlobalObjects.conv_stod(frm2.txtScale.Text);
				// ptn maps each raw point slot to its index in Sokuten; -1 marks a slot that was
				// never stored.
				ptn = new int[ptsuu];
				for (i = 0; i < ptsuu; i++)
					ptn[i] = -1;
				for (i = 0; i < ptsuu; i++)
				{
					// Each coordinate is scaled, rounded to 3 decimals away from zero and then
					// shifted. Example: raw 1.23456, scale 1 and origin 10 give 10 + 1.235 =
					// 11.235.
					ax[i] = A + Math.Round(ax[i] * C, 3, MidpointRounding.AwayFromZero);
					ay[i] = B + Math.Round(ay[i] * C, 3, MidpointRounding.AwayFromZero);
					//  調査して格納
					bufsw = Sokuten.GosaSokuten(ax[i], ay[i], 0.0001);
					// A point within 0.0001 of an existing one reuses that index, so shared
					// polyline vertices and touching LINE ends become one point; a negative result
					// means no match, and the point is added.
					if (bufsw < 0)
					{
						d_WS = new CSokutenZokusei();
						d_WS.SetPoint(new CPointD(ax[i], ay[i]));
						bufsw = Sokuten.AddSokuten(d_WS);
						// When an add fails the loop stops and every later slot keeps -1, so
						// segments that use them are dropped below.
						if (bufsw < 0)
							break;
					}
					ptn[i] = bufsw;
				}
				for (i = 0; i < linsuu; i++)
				{
					// A segment is added only when both ends were stored, they did not merge into
					// one point, and ChkLine gives a non-negative result for the pair; a negative
					// AddLine result stops further adding.
					if (ptn[os[i]] >= 0 && ptn[oe[i]] >= 0 && ptn[os[i]] != ptn[oe[i]] && d_Line.ChkLine(ptn[os[i]], ptn[oe[i]]) >= 0)
					{
						d_WL = new CLineZokusei();
						d_WL.SetPnoSt(ptn[os[i]]);
						d_WL.SetPnoEd(ptn[oe[i]]);
						if (d_Line.AddLine(d_WL) < 0)
							break;
					}
				}
				ptn = null;
				this.Cursor = Cursors.Default;
			}
			else
			{
				// Cancel leaves the existing points and lines as they were.
				frm2.Dispose();
				oe = null;
				os = null;
				ay = null;
				ax = null;
				return false;
			}
			frm2.Dispose();
			oe = null;
			os = null;
			ay = null;
			ax = null;
			return true;
		}
		//---------------------
		//  画面ｽｸﾛｰﾙ位置への格納  + 画面の再表示
		//---------------------
		private void gmn_idou(int sx, int sy)
		{
			// Applies only positions inside the scroll range 0 to WindArea minus the panel size;
			// any other position is ignored, not clamped.
			if (sx >= 0 && sy >= 0 && sx <= GlobalObjects.WindArea - picpanel.Width && sy <= GlobalObjects.WindArea - picpanel.Height)
			{
				// dWheelFlag records which bar moves (2 for vertical, checked first, 1 for
				// horizontal); it is not reset here, so a nonzero value left from before also
				// suppresses the refresh.
				if (Math.Abs(vScrollBar1.Value - sy) > 0)
					dWheelFlag = 2;					// V
				else if (Math.Abs(hScrollBar1.Value - sx) > 0)
					dWheelFlag = 1;					// H

				hScrollBar1.Value = sx;
				vScrollBar1.Value = sy;
				// A repaint is forced here only while the flag is still 0, i.e. when neither bar
				// value changed.
				if (dWheelFlag == 0)
					pictureBox1.Refresh();
			}
		}
		//-------------
		//  MENU保護
		//-------------
		public void MenuProtect()
		{
			// venvtype 0 disables save, save-as, report printing and calculation in both the menus
			// and the toolbar; any other value enables the same seven items.
			if (ProtectValues.venvtype == 0) // 0 --- ReadOnlyで起動
			{
				上書き保存SToolStripMenuItem.Enabled = false;
				上書き保存SToolStripButton.Enabled = false;
				名前を付けて保存AToolStripMenuItem.Enabled = false;
				帳票印刷PToolStripMenuItem.Enabled = false;
				帳票印刷PToolStripButton.Enabled = false;
				計算CToolStripMenuItem.Enabled = false;
				沈下計算ToolStripButton.Enabled = false;
			}
			else       //ReadOnlyで起動ではない- すべてenable
			{
				上書き保存SToolStripMenuItem.Enabled = true;
				上書き保存SToolStripButton.Enabled = true;
				名前を付けて保存AToolStripMenuItem.Enabled = true;
				帳票印刷PToolStripMenuItem.Enabled = true;
				帳票印刷PToolStripButton.Enabled = true;
				計算CToolStripMenuItem.Enabled = true;
				沈下計算ToolStripButton.Enabled = true;
			}
		}
		//--------------
		//  状態表示
		//--------------
		private void StatusMessage()
		{
			// Mode 0 is idle: the selected point shows as a 1-based number and x/y only when
			// Sel_Pno is a valid index and its Sels_Pno flag is 1, e.g. index 2 at (12.3456, 7.8)
			// gives [3]12.346/7.800. Mode values not listed keep the previous text. The cursor
			// then follows the same mode, with embedded cursors for zoom (10, 20) and pan (15,
			// 16).
			if (Disp_Sw[0] == 0)
			{
				if (Sel_Pno >= 0 && Sel_Pno < Sokuten.GetCount())
				{
					if (Sels_Pno[Sel_Pno] == 1)
					{
						s_panel1.Text = string.Format("[{0}]{1:0.000/}{2:0.000}", Sel_Pno + 1, Sokuten.GetZokusei(Sel_Pno).GetPoint().x, Sokuten.GetZokusei(Sel_Pno).GetPoint().y);
					}
					else
						s_panel1.Text = "境界点をクリックすると点番号と座標を表示します";
				}
				else
					s_panel1.Text = "境界点をクリックすると点番号と座標を表示します";
			}
			else if (Disp_Sw[0] == 10)
				s_panel1.Text = "拡大";
			else if (Disp_Sw[0] == 20)
				s_panel1.Text = "縮小";
			else if (Disp_Sw[0] == 11)
				s_panel1.Text = "領域拡大";
			else if (Disp_Sw[0] == 21)
				s_panel1.Text = "領域縮小";
			else if (Disp_Sw[0] == 15 || Disp_Sw[0] == 16)
				s_panel1.Text = "移動－ドラッグして移動";
			else if (Disp_Sw[0] == 30)
				s_panel1.Text = "盛土ブロック追加－ブロック内を指定";
			else if (Disp_Sw[0] == 35)
				s_panel1.Text = "土層ブロック追加－ブロック内を指定";
			else if (Disp_Sw[0] == 31)
				s_panel1.Text = "ブロック移動－移動するブロック中心点を指定";
			else if (Disp_Sw[0] == 32)
				s_panel1.Text = "ブロック移動－ブロック中心点の移動先を指定（決定：右クリック）";
			else if (Disp_Sw[0] == 33)
				s_panel1.Text = "ブロック削除－ブロック中心点を指定";
			else if (Disp_Sw[0] == 40)
				s_panel1.Text = "切り土ブロック追加－ブロック内を指定";
			else if (Disp_Sw[0] == 41)
				s_panel1.Text = "切り土ブロック移動－移動するブロック中心点を指定";
			else if (Disp_Sw[0] == 42)
				s_panel1.Text = "切り土ブロック移動－ブロック中心点の移動先を指定（決定：右クリック）";
			else if (Disp_Sw[0] == 43)
				s_panel1.Text = "切り土ブロック削除－ブロック中心点を指定";
			else if (Disp_Sw[0] == 50)
				s_panel1.Text = "境界線追加－開始点を指定";
			else if (Disp_Sw[0] == 51)
				s_panel1.Text = "境界線追加－終了点を指定";
			else if (Disp_Sw[0] == 52)
				s_panel1.Text = "施工前地形線追加－開始点を指定";
			else if (Disp_Sw[0] == 53)
				s_panel1.Text = "施工前地形線追加－終了点を指定";
			else if (Disp_Sw[0] == 70)
				s_panel1.Text = "境界線削除（マウス右ボタンで複数選択を確定）";
			else if (Disp_Sw[0] == 71)
				s_panel1.Text = "施工前地形線削除（マウス右ボタンで複数選択を確定）";
			else if (Disp_Sw[0] == 600)
				s_panel1.Text = "２線分交点－線分１を指定";
			else if (Disp_Sw[0] == 601)
				s_panel1.Text = "２線分交点－線分２を指定";
			else if (Disp_Sw[0] == 602)
				s_panel1.Text = "垂直線交点－基準点を指定";
			else if (Disp_Sw[0] == 603)
				s_panel1.Text = "垂直線交点－交差する線分を指定";
			else if (Disp_Sw[0] == 604)
				s_panel1.Text = "水平線交点－基準点を指定";
			else if (Disp_Sw[0] == 605)
				s_panel1.Text = "水平線交点－交差する線分を指定";
			else if (Disp_Sw[0] == 606)
				s_panel1.Text = "垂線足交点－基準点を指定";
			else if (Disp_Sw[0] == 607)
				s_panel1.Text = "垂線足交点－交差する線分を指定";
			else if (Disp_Sw[0] == 112)
				s_panel1.Text = "結線チェック";
			//
			Assembly assem = Assembly.GetExecutingAssembly();
			//-------------
			//  ｶｰｿﾙ形状
			//-------------
			if (Disp_Sw[0] == 0)
				this.Cursor = Cursors.Default;
			else if (Disp_Sw[0] == 10 || Disp_Sw[0] == 20)
				this.Cursor = new Cursor(assem.GetManifestResourceStream("WATU_TIN.cursor1.cur"));
			else if (Disp_Sw[0] == 15)
				this.Cursor = new Cursor(assem.GetManifestResourceStream("WATU_TIN.panopen.cur"));
			else if (Disp_Sw[0] == 16)
				this.Cursor = new Cursor(assem.GetManifestResourceStream("WATU_TIN.pangrab.cur"));
			else
				this.Cursor = Cursors.Default;
		}
		//-------------
		//  全体を表示
		//-------------
		public void disp_all()
		{
			int j;
			// The panel size is the target area for the fit, and (0,0) is its top-left start.
			CPointD mouse_sp = new CPointD(picpanel.Width, picpanel.Height);			// 描画ｴﾘｱ
			CPointD screen_sp = new CPointD(0, 0);		// 描画始点（左上）
			// Bounds over every stored point; with no points the sentinels stay crossed and are
			// replaced by a zero-size box at the origin.
			CPointD minp = new CPointD(100000000000000, 100000000000000);
			CPointD maxp = new CPointD(-100000000000000, -100000000000000);
			CPointD d_ws2;
			//  ﾃﾞｰﾀの最大・最小座標算出
			for (j = 0; j <= Sokuten.GetCount() - 1; j++)
			{
				d_ws2 = Sokuten.GetZokusei(j).GetPoint();
				maxp.x = Math.Max(maxp.x, d_ws2.x);
				maxp.y = Math.Max(maxp.y, d_ws2.y);
				minp.x = Math.Min(minp.x, d_ws2.x);
				minp.y = Math.Min(minp.y, d_ws2.y);
			}
			if (minp.x > maxp.x + 0.0000000001 && minp.y > maxp.y + 0.0000000001)
			{
				minp = new CPointD(0, 0);
				maxp = new CPointD(0, 0);
			}
			// ｽｹｰﾙ計算
			Gamen.CalScale(maxp, minp, mouse_sp, screen_sp, 0);
			// Centres the view on the middle of the bounding box.
			Gamen.SetZxy((minp.x + maxp.x) * 0.5, (minp.y + maxp.y) * 0.5);

			// Centres the scroll position in the virtual area: the value WindArea/2 - width/2 puts
			// the panel's middle at WindArea/2.
			hScrollBar1.Value = (int)(GlobalObjects.WindArea * 0.5 - picpanel.Width * 0.5);
			vScrollBar1.Value = (int)(GlobalObjects.WindArea * 0.5 - picpanel.Height * 0.5);

			pictureBox1.Refresh();
		}
		//--------------
		//  ﾌﾞﾛｯｸ塗りつぶし
		//--------------
		private void fill_block(Graphics g, int cntx, int cnty)
		{
			int[] buf_pn;
			int[] buf_ln;
			int ntype, hsu, ax, ay, dsw;
			Point[] pp;
			dsw = 0;
			//
			Pen pn1 = new Pen(Color.Black);
			// A black pen of width 5 outlines every drawn block.
			pn1.Width = 5;
			//--------------------
			//  ﾌﾞﾛｯｸ 1:modBlock, 2:souBlock, 3:kidBlock
			//--------------------
			for (ntype = 0; ntype < 3; ntype++)
			{
				// Three passes: ntype 0 (fill) and 1 (soil layer) blocks are traced over d_Line
				// (dsw 0), and ntype 2 (cut) blocks over O_Line (dsw 1).
				if (ntype == 0 || ntype == 1)
					dsw = 0;	//境界線
				else
					dsw = 1;	//施工前地形線
				// Work buffers sized to the point count and to the chosen line set are handed to
				// get_BlkArea, after ChkLPInfo is called for that line set.
				buf_pn = new int[Sokuten.GetCount() + 1];
				if (dsw == 0)
					buf_ln = new int[d_Line.GetCount()];
				else
					buf_ln = new int[O_Line.GetCount()];
				ChkLPInfo(dsw);
				//ﾌﾞﾛｯｸ座標から作成必要なﾌﾞﾛｯｸ数
				if (ntype == 0)
					hsu = modBlock.GetCount();
				else if (ntype == 1)
					hsu = souBlock.GetCount();
				else
					hsu = kidBlock.GetCount();
				CBlockZokusei d_blk;
				int k, l, n, cpsn;
				SolidBrush bs;
				HatchBrush bb;

				for (k = 0; k < hsu; k++)
				{
					//  作成
					if (ntype == 0)
						d_blk = modBlock.GetZokusei(k);
					else if (ntype == 1)
						d_blk = souBlock.GetZokusei(k);
					else
						d_blk = kidBlock.GetZokusei(k);

					// get_BlkArea works from the block's own point and returns cpsn; buf_pn then
					// holds cpsn + 1 point indexes, used in order as polygon vertices, and at
					// least 2 are needed to draw.
					cpsn = get_BlkArea(buf_pn, buf_ln, d_blk.GetPoint().x, d_blk.GetPoint().y, dsw); //重心を使用
					n = cpsn + 1;

					if (n > 1)
					{
						pp = new Point[n];
						// Screen-space bounding box, started inverted so the first vertex sets it;
						// blocks lying wholly outside the panel are skipped.
						Point dblSt= new Point(9999, 9999);	//先に画面外に
						Point dblEd= new Point(-9999, -9999);
						// ﾎﾟｲﾝﾄ格納
						for (l = 0; l < n; l++)
						{
							Gamen.disp_xy(Sokuten.GetZokusei(buf_pn[l]).GetPoint().x, Sokuten.GetZokusei(buf_pn[l]).GetPoint().y, out ax, out ay);
							pp[l] = new Point(ax - cntx, ay - cnty);   //ｽｸﾛｰﾙﾊﾞｰ位置は含まないので引く
							//
							dblSt.X=Math.Min(dblSt.X, ax - cntx);
							dblSt.Y=Math.Min(dblSt.Y, ay - cnty);
							dblEd.X=Math.Max(dblEd.X, ax - cntx);
							dblEd.Y=Math.Max(dblEd.Y, ay - cnty);
						}
						//ブロックが画面内に入っているかの判定
						if (dblEd.X < 0 ||dblSt.X > picpanel.Width||dblEd.Y < 0 || dblSt.Y > picpanel.Height)
						{
							pp = null;
							continue;
						}

						if (ntype == 0 || ntype == 1)		//盛土、土層
						{
							// 塗りつぶし色
							if (ntype == 1)
							{
								// The soil-layer colour is chosen per block index k from d_tnk and
								// d_skh, so both need at least souBlock.GetCount() entries: Olive
								// when d_sw is nonzero, otherwise Maroon for ks 0 and Teal for
								// other values. Fill blocks use Silver, and cut blocks a maroon
								// diagonal hatch over a transparent background.
								if (d_tnk[k].d_sw == 0)
								{
									if (d_skh[k].ks == 0)
										bs = new SolidBrush(Color.Maroon);
									else
										bs = new SolidBrush(Color.Teal);
								}
								else
									bs = new SolidBrush(Color.Olive);
							}
							else
								bs = new SolidBrush(Color.Silver);           //盛土
							// ﾎﾟﾘｺﾞﾝ表示
							g.FillPolygon(bs, pp);
							bs.Dispose();
						}
						else		//切取
						{
							bb = new HatchBrush(HatchStyle.DiagonalCross, Color.Maroon, Color.Transparent);
							// ﾎﾟﾘｺﾞﾝ表示
							g.FillPolygon(bb, pp);
							bb.Dispose();
						}
						//  ﾌﾞﾛｯｸ枠
						g.DrawPolygon(pn1, pp);
						pp = null;
					}
				}
				buf_ln = null;
				buf_pn = null;
			}
			pn1.Dispose();
		}
		//-------------
		//  罫線(Grid)表示
		//-------------
		private void disp_grid(Graphics g, int cntx, int cnty)
		{
			// rr and hankei are fixed at 0 and 10, so only the 10-unit grid is drawn: cnt becomes
			// (int)(0 / 10 + 0.5) = 0, the step bairitu is 10, and every line is 1 wide and
			// labelled.
			double rr = 0;
			double hankei = 10;
			//--------------------------------------
			//  補助線(ｸﾞﾘｯﾄﾞ)の表示
			//--------------------------------------
			Pen pn1;
			Font drawFont;
			string ss;
			float drawFontSize = 12f;
			int size = int.MaxValue;
			SizeF memoriFont;	//目盛数字サイズ
			//
			int px, py, cnt;
			double X1, Y1, X2, Y2, disx, disy, B, bairitu;
			double kx, ky;
			double gScale = Gamen.GetScale();
			if (rr < 0.00001 && hankei < 0.00001)
				return;

			// The grid is skipped when one 10-unit step times the view scale is under 10, which
			// keeps lines from crowding; e.g. a scale of 0.5 gives 5, and nothing is drawn.
			kx = rr * gScale;
			ky = hankei * gScale;
			//ｽｹｰﾙ比較
			if (rr > 0.00001)
				if (kx < 10)
					return;
			if (hankei > 0.00001)
				if (ky < 10)
					return;

			if (hankei < 0.00001)
				cnt = 1;
			else
				cnt = (int)(rr / hankei + 0.5);

			if (cnt == 1)
				bairitu = rr;
			else
				bairitu = hankei;

			// 表示範囲（ﾜｰﾙﾄﾞ座標）
			Gamen.mouse_xy(cntx, cnty + picpanel.Height, out X1, out Y1);
			Gamen.mouse_xy(cntx + picpanel.Width, cnty, out X2, out Y2);
			// 始点と終点座標
			disx = (Math.Floor(X1 / bairitu - 0.00001)) * bairitu;
			disy = (Math.Floor(Y1 / bairitu - 0.00001)) * bairitu;
			X2 = X2 + 0.00001;
			Y2 = Y2 + 0.00001;
			pn1 = new Pen(Color.Gray);
			drawFont = new Font("ＭＳ ゴシック", drawFontSize, GraphicsUnit.Pixel);
			// 線の描画位置を求める
			for (B = disx; B < X2; B = B + bairitu)
			{
				Gamen.disp_xy(B, disy, out px, out py);
				// A line is drawn only when its pixel falls within the visible panel; its labels
				// sit centred above and below it.
				if (px >= cntx && px <= cntx + picpanel.Width)
				{
					if (cnt == 0)
						pn1.Width = 1;
					else if (cnt == 1)
						pn1.Width = 3;
					else
					{
						pn1.Width = 1;
						// Heavier lines at multiples of rr apply only when both spacings are set
						// and cnt is above 1.
						if (Math.Abs(Math.IEEERemainder(B, rr)) < 0.001)
							pn1.Width = 3;
					}
					g.DrawLine(pn1, px - cntx, 0, px - cntx, picpanel.Height);
					if (cnt == 0 || pn1.Width == 3)
					{
						ss = String.Format("{0:0}", B);     //整数化
						memoriFont = g.MeasureString(ss, drawFont, size, StringFormat.GenericTypographic);
						g.DrawString(ss, drawFont, Brushes.Gray, px - cntx - memoriFont.Width * 0.5F, 0, StringFormat.GenericTypographic);
						g.DrawString(ss, drawFont, Brushes.Gray, px - cntx - memoriFont.Width * 0.5F, picpanel.Height - memoriFont.Height, StringFormat.GenericTypographic);
					}
				}
			}
			// Horizontal lines are placed using disx, so only py matters; labels go at the left
			// and right edges just above each line.
			for (B = disy; B < Y2; B = B + bairitu)
			{
				Gamen.disp_xy(disx, B, out px, out py);
				if (py >= cnty && py <= cnty + picpanel.Height)
				{
					if (cnt == 0)
						pn1.Width = 1;
					else if (cnt == 1)
						pn1.Width = 3;
					else
					{
						pn1.Width = 1;

						if (Math.Abs(Math.IEEERemainder(B, rr)) < 0.001)
							pn1.Width = 3;
					}
					g.DrawLine(pn1, 0, py - cnty, picpanel.Width, py - cnty);
					if (cnt == 0 || pn1.Width == 3)
					{
						ss = String.Format("{0:0}", B);     //整数化
						memoriFont = g.MeasureString(ss, drawFont, size, StringFormat.GenericTypographic);
						g.DrawString(ss, drawFont, Brushes.Gray, 0, py - cnty - memoriFont.Height, StringFormat.GenericTypographic);
						g.DrawString(ss, drawFont, Brushes.Gray, picpanel.Width - memoriFont.Width, py - cnty - memoriFont.Height, StringFormat.GenericTypographic);
					}
				}
			}
			//
			drawFont.Dispose();
			pn1.Dispose();
		}
		//--------------------------------------
		//  計算断面の表示
		//--------------------------------------
		private void disp_calx(Graphics g, int cntx, int cnty)
		{
			// Draws one dashed red vertical line for each of the first d_cnt.ans calculation
			// sections, at world x d_jkn.xx[n], labelled with cal_nm 5 px to its right; y is
			// passed as 0 because only the x pixel is used.
			float drawFontSize = 12f;
			// 作成Pen
			Pen pn1 = new Pen(Color.Red);
			pn1.DashPattern = new float[] { 3, 3 };		//点線
			Font drawFont = new Font("ＭＳ ゴシック", drawFontSize, GraphicsUnit.Pixel);

			for (int n = 0; n < d_cnt.ans; n++)
			{
				int px, py;
				Gamen.disp_xy(d_jkn.xx[n], 0, out px, out py);
				// Sections outside the visible horizontal range are skipped.
				if (px >= cntx && px <= cntx + picpanel.Width)
				{
					g.DrawLine(pn1, px - cntx, 0, px - cntx, picpanel.Height);
					g.DrawString(d_jkn.cal_nm[n], drawFont, Brushes.Red, px - cntx + 5, 12, StringFormat.GenericTypographic);
				}
			}
			drawFont.Dispose();
			pn1.Dispose();
		}
	}
}
