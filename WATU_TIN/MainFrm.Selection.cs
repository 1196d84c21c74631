/*
 * Deletes working files and provides hit-testing on the drawing, with fsw choosing between d_Line
 * (0) and O_Line (any other value). ChkLPInfo resets and refills the line count and line numbers
 * stored on each Sokuten point. get_BlkArea reads that table while walking from the nearest line,
 * found by Sel_Line_Sw, around a closed loop, so the table must be current for the same fsw.
 * Sel_Block_Sw resolves a click that hits both block lists, and DelBlock removes a block by kind.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WATU_TIN
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Only files that exist are deleted, so a missing file is skipped rather than raising.
		/// Numbered names run from 01 to 40; for example, i = 7 gives TK_DT_07.PDT.
		/// </summary>
		private void prt_delfile()
		{
			if (File.Exists("TK_DATA.PDT"))
			{
				File.Delete("TK_DATA.PDT");
			}
			if (File.Exists("CHK00000.PDT"))
			{
				File.Delete("CHK00000.PDT");
			}
			for (int i = 1; i <= 40; i++)
			{
				string fname = "TK_DT_" + string.Format("{0:00}", i) + ".PDT";
				if (File.Exists(fname))
				{
					File.Delete(fname);
				}
				fname = "TNJ_H_" + string.Format("{0:00}", i) + ".PZK";
				if (File.Exists(fname))
				{
					File.Delete(fname);
				}
				fname = "TNK_Z_" + string.Format("{0:00}", i) + ".PZK";
				if (File.Exists(fname))
				{
					File.Delete(fname);
				}
			}
			if (File.Exists("KT_ZUMEN.PZK"))
			{
				File.Delete("KT_ZUMEN.PZK");
			}
			if (File.Exists("TNK.CSV"))
			{
				File.Delete("TNK.CSV");
			}
			if (File.Exists("CHK_LIST.TMP"))
			{
				File.Delete("CHK_LIST.TMP");
			}
		}

		/// <summary>
		/// Returns the index of the line nearest to (mx, my), or -1 when the list is empty. Squared
		/// distances keep the ordering without a square root.
		/// </summary>
		private int Sel_Line_Sw(double mx, double my, int fsw)
		{
			int result = -1;
			double minDist = 999999999999.0;
			int count;
			if (fsw == 0)
			{
				count = d_Line.GetCount();
			}
			else
			{
				count = O_Line.GetCount();
			}
			for (int i = 0; i < count; i++)
			{
				CLineZokusei pLine;
				if (fsw == 0)
				{
					pLine = d_Line.GetZokusei(i);
				}
				else
				{
					pLine = O_Line.GetZokusei(i);
				}
				int pnoSt = pLine.GetPnoSt();
				int pnoEd = pLine.GetPnoEd();
				CPointD sp = Sokuten.GetZokusei(pnoSt).GetPoint();
				CPointD ep = Sokuten.GetZokusei(pnoEd).GetPoint();
				double dist;
				// When dcal_asi returns 0, the distance is measured to its output point (xk, yk).
				// Any other return falls back to the nearer of the two end points.
				if (GlobalObjects.dcal_asi(sp.x, sp.y, ep.x, ep.y, mx, my, out var xk, out var yk) == 0)
				{
					dist = Math.Pow(xk - mx, 2.0) + Math.Pow(yk - my, 2.0);
				}
				else
				{
					double distSt = Math.Pow(sp.x - mx, 2.0) + Math.Pow(sp.y - my, 2.0);
					double distEd = Math.Pow(ep.x - mx, 2.0) + Math.Pow(ep.y - my, 2.0);
					dist = Math.Min(distSt, distEd);
				}
				// The negated comparison also accepts ties, so among equally near lines the last
				// one wins.
				if (!(minDist < dist))
				{
					minDist = dist;
					result = i;
				}
			}
			return result;
		}

		private void ChkLPInfo(int fsw)
		{
			// Every count is zeroed first, so entries from the other line set or from earlier
			// edits are discarded before each line is registered at both of its end points.
			for (int i = 0; i < Sokuten.GetCount(); i++)
			{
				Sokuten.GetZokusei(i).SetLineCnt(0);
			}
			int count;
			if (fsw == 0)
			{
				count = d_Line.GetCount();
			}
			else
			{
				count = O_Line.GetCount();
			}
			for (int i = 0; i < count; i++)
			{
				CLineZokusei pLine;
				if (fsw == 0)
				{
					pLine = d_Line.GetZokusei(i);
				}
				else
				{
					pLine = O_Line.GetZokusei(i);
				}
				int pnoSt = pLine.GetPnoSt();
				int pnoEd = pLine.GetPnoEd();
				Sokuten.GetZokusei(pnoSt).SetLineNo(i);
				Sokuten.GetZokusei(pnoEd).SetLineNo(i);
			}
		}

		/// <summary>
		/// If only one list hits, BKind is 0 for modBlock or 1 for souBlock. If both hit, the
		/// smaller siki wins and a tie goes to souBlock; for example, msiki 2 and ssiki 5 return
		/// the modBlock index. If neither hits, the method returns -1 with BKind -1.
		/// </summary>
		private int Sel_Block_Sw(double mx, double my, out int BKind)
		{
			BKind = -1;
			int mbn = modBlock.SelBlock(mx, my, out var msiki);
			int sbn = souBlock.SelBlock(mx, my, out var ssiki);
			if (mbn < 0 && sbn < 0)
			{
				return -1;
			}
			if (mbn < 0)
			{
				BKind = 1;
				return sbn;
			}
			if (sbn < 0)
			{
				BKind = 0;
				return mbn;
			}
			if (msiki < ssiki)
			{
				BKind = 0;
				return mbn;
			}
			BKind = 1;
			return sbn;
		}

		/// <summary>
		/// Fills lno with line indexes and pno with n+1 point indexes, the last repeating the
		/// first. Returns the loop's line count, or 0 when no loop closes or the point test rejects
		/// it.
		/// </summary>
		private int get_BlkArea(int[] pno, int[] lno, double mx, double my, int fsw)
		{
			int n = 0;
			int count;
			if (fsw == 0)
			{
				count = d_Line.GetCount();
			}
			else
			{
				count = O_Line.GetCount();
			}
			int curLno = Sel_Line_Sw(mx, my, fsw);
			if (curLno < 0)
			{
				return 0;
			}
			int[] used = new int[count];
			for (int i = 0; i < count; i++)
			{
				used[i] = 0;
			}
			CLineZokusei pLine;
			if (fsw == 0)
			{
				pLine = d_Line.GetZokusei(curLno);
			}
			else
			{
				pLine = O_Line.GetZokusei(curLno);
			}
			CPointD sp = Sokuten.GetZokusei(pLine.GetPnoSt()).GetPoint();
			CPointD ep = Sokuten.GetZokusei(pLine.GetPnoEd()).GetPoint();
			double clickRad = GlobalObjects.jcal_rad(mx, my, sp.x, sp.y, ep.x, ep.y);
			int prevPno;
			int curPno;
			// The angle jcal_rad gives for the click against the line, compared with Math.PI,
			// decides which end is treated as the previous point and so sets the walk direction.
			if (clickRad > Math.PI)
			{
				prevPno = pLine.GetPnoEd();
				curPno = pLine.GetPnoSt();
			}
			else
			{
				prevPno = pLine.GetPnoSt();
				curPno = pLine.GetPnoEd();
			}
			used[curLno] = 1;
			lno[n] = curLno;
			pno[n] = prevPno;
			pno[n + 1] = curPno;
			n++;
			while (true)
			{
				// A point with a single line is a dead end, so no loop can close.
				if (Sokuten.GetZokusei(curPno).GetLineCnt() == 1)
				{
					n = 0;
					break;
				}
				if (Sokuten.GetZokusei(curPno).GetLineCnt() == 2)
				{
					if (Sokuten.GetZokusei(curPno).GetLineNo(0) == curLno)
					{
						curLno = Sokuten.GetZokusei(curPno).GetLineNo(1);
					}
					else
					{
						curLno = Sokuten.GetZokusei(curPno).GetLineNo(0);
					}
				}
				else if (Sokuten.GetZokusei(curPno).GetLineCnt() > 2)
				{
					// At a junction, the branch whose angle from the current point between the
					// next and previous points is smallest is taken.
					double minRad = 99999.999;
					int minLno = 0;
					for (int j = 0; j < Sokuten.GetZokusei(curPno).GetLineCnt(); j++)
					{
						int lineNo = Sokuten.GetZokusei(curPno).GetLineNo(j);
						if (lineNo == curLno)
						{
							continue;
						}
						int nextPno;
						if (fsw == 0)
						{
							nextPno = ((d_Line.GetZokusei(lineNo).GetPnoSt() != curPno) ? d_Line.GetZokusei(lineNo).GetPnoSt() : d_Line.GetZokusei(lineNo).GetPnoEd());
						}
						else
						{
							nextPno = ((O_Line.GetZokusei(lineNo).GetPnoSt() != curPno) ? O_Line.GetZokusei(lineNo).GetPnoSt() : O_Line.GetZokusei(lineNo).GetPnoEd());
						}
						CPointD nextPt = Sokuten.GetZokusei(nextPno).GetPoint();
						CPointD prevPt = Sokuten.GetZokusei(prevPno).GetPoint();
						CPointD curPt = Sokuten.GetZokusei(curPno).GetPoint();
						double rad = GlobalObjects.jcal_rad(curPt.x, curPt.y, nextPt.x, nextPt.y, prevPt.x, prevPt.y);
						if (minRad > rad)
						{
							minRad = rad;
							minLno = lineNo;
						}
					}
					curLno = minLno;
				}
				prevPno = curPno;
				if (fsw == 0)
				{
					curPno = ((d_Line.GetZokusei(curLno).GetPnoSt() != curPno) ? d_Line.GetZokusei(curLno).GetPnoSt() : d_Line.GetZokusei(curLno).GetPnoEd());
				}
				else if (O_Line.GetZokusei(curLno).GetPnoSt() == curPno)
				{
					curPno = O_Line.GetZokusei(curLno).GetPnoEd();
				}
				else
				{
					curPno = O_Line.GetZokusei(curLno).GetPnoSt();
				}
				// Reaching a line that was already used before returning to pno[0] abandons the
				// walk.
				if (used[curLno] == 0)
				{
					used[curLno] = 1;
				}
				else
				{
					n = 0;
					break;
				}
				lno[n] = curLno;
				pno[n + 1] = curPno;
				n++;
				if (curPno == pno[0])
				{
					break;
				}
				// These caps stop the walk once its length reaches the number of lines or points.
				if (n >= count)
				{
					n = 0;
					break;
				}
				if (n >= Sokuten.GetCount())
				{
					n = 0;
					break;
				}
			}
			used = null;
			// A triangle gives n = 3 and four points, the last equal to the first.
			if (n < 3 || curPno != pno[0])
			{
				return 0;
			}
			CPointD[] polygon = new CPointD[n + 1];
			for (int k = 0; k <= n; k++)
			{
				polygon[k] = Sokuten.GetZokusei(pno[k]).GetPoint();
			}
			// A true result from kchk_naigai for the click point rejects the loop.
			if (GlobalObjects.kchk_naigai(mx, my, polygon, n, 0))
			{
				polygon = null;
				return 0;
			}
			polygon = null;
			return n;
		}

		/// <summary>
		/// BKind 0 deletes from modBlock, 1 from souBlock, and any other value from kidBlock. For
		/// souBlock, d_tnk, d_ep, d_mvp, d_cvp and d_skh shift down from bn to stay aligned with
		/// the block indexes. For example, with 4 blocks and bn 1, slots 2 and 3 move to 1 and 2.
		/// </summary>
		private void DelBlock(int bn, int BKind)
		{
			if (BKind == 0)
			{
				modBlock.DelBlock(bn);
				return;
			}
			if (BKind == 1)
			{
				for (int i = bn; i < souBlock.GetCount() - 1; i++)
				{
					d_tnk[i] = d_tnk[i + 1].Clone();
					d_ep[i].SetCopy(d_ep[i + 1]);
					d_mvp[i].SetCopy(d_mvp[i + 1]);
					d_cvp[i].SetCopy(d_cvp[i + 1]);
					d_skh[i] = d_skh[i + 1].Clone();
				}
				souBlock.DelBlock(bn);
				return;
			}
			kidBlock.DelBlock(bn);
		}
	}
}
