using System;
using System.IO;
using System.Windows.Forms;

namespace WATU_TIN
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Deletes the temporary print files from the current working directory; a file that is
		/// absent is skipped.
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
			// Numbered files run from 01 to 40, padded to two digits, e.g. i = 7 gives
			// "TK_DT_07.PDT".
			for (int i = 1; i <= 40; i++)
			{
				string b = "TK_DT_" + string.Format("{0:00}", i) + ".PDT";
				if (File.Exists(b))
				{
					File.Delete(b);
				}
				b = "TNJ_H_" + string.Format("{0:00}", i) + ".PZK";
				if (File.Exists(b))
				{
					File.Delete(b);
				}
				b = "TNK_Z_" + string.Format("{0:00}", i) + ".PZK";
				if (File.Exists(b))
				{
					File.Delete(b);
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
		/// Returns the index of the line nearest (mx, my) in d_Line when fsw is 0, otherwise in
		/// O_Line, or -1 when that list is empty.
		/// </summary>
		private int Sel_Line_Sw(double mx, double my, int fsw)
		{
			int result = -1;
			double num = 999999999999.0;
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
				CLineZokusei cLineZokusei;
				if (fsw == 0)
				{
					cLineZokusei = d_Line.GetZokusei(i);
				}
				else
				{
					cLineZokusei = O_Line.GetZokusei(i);
				}
				int pnoSt = cLineZokusei.GetPnoSt();
				int pnoEd = cLineZokusei.GetPnoEd();
				CPointD point = Sokuten.GetZokusei(pnoSt).GetPoint();
				CPointD point2 = Sokuten.GetZokusei(pnoEd).GetPoint();
				double num2;
				// When dcal_asi returns 0 the foot point is used; otherwise the nearer endpoint is
				// used. Distances stay squared because they are only compared.
				if (GlobalObjects.dcal_asi(point.x, point.y, point2.x, point2.y, mx, my, out var xk, out var yk) == 0)
				{
					num2 = Math.Pow(xk - mx, 2.0) + Math.Pow(yk - my, 2.0);
				}
				else
				{
					double num3 = Math.Pow(point.x - mx, 2.0) + Math.Pow(point.y - my, 2.0);
					double num4 = Math.Pow(point2.x - mx, 2.0) + Math.Pow(point2.y - my, 2.0);
					num2 = Math.Min(num3, num4);
				}
				// Equal distances replace the current pick, so on a tie the later line wins.
				if (!(num < num2))
				{
					num = num2;
					result = i;
				}
			}
			return result;
		}

		/// <summary>
		/// Resets every point's line count, then registers each line at both of its endpoints.
		/// get_BlkArea reads these counts and line numbers, so run this first with the same fsw.
		/// </summary>
		private void ChkLPInfo(int fsw)
		{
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
				CLineZokusei cLineZokusei;
				if (fsw == 0)
				{
					cLineZokusei = d_Line.GetZokusei(i);
				}
				else
				{
					cLineZokusei = O_Line.GetZokusei(i);
				}
				int pnoSt = cLineZokusei.GetPnoSt();
				int pnoEd = cLineZokusei.GetPnoEd();
				Sokuten.GetZokusei(pnoSt).SetLineNo(i);
				Sokuten.GetZokusei(pnoEd).SetLineNo(i);
			}
		}

		/// <summary>
		/// Picks between modBlock (BKind 0) and souBlock (BKind 1); the smaller siki wins, a tie
		/// goes to souBlock, and -1 with BKind -1 means neither hit.
		/// </summary>
		private int Sel_Block_Sw(double mx, double my, out int BKind)
		{
			BKind = -1;
			int num = modBlock.SelBlock(mx, my, out var siki);
			int num2 = souBlock.SelBlock(mx, my, out var siki2);
			if (num < 0 && num2 < 0)
			{
				return -1;
			}
			if (num < 0)
			{
				BKind = 1;
				return num2;
			}
			if (num2 < 0)
			{
				BKind = 0;
				return num;
			}
			if (siki < siki2)
			{
				BKind = 0;
				return num;
			}
			BKind = 1;
			return num2;
		}

		/// <summary>
		/// Traces a closed loop of lines around (mx, my), starting from the nearest line. Returns
		/// the number of lines, or 0 on failure. pno needs one more slot than lno, since pno[n]
		/// repeats pno[0].
		/// </summary>
		private int get_BlkArea(int[] pno, int[] lno, double mx, double my, int fsw)
		{
			int num = 0;
			int num2;
			if (fsw == 0)
			{
				num2 = d_Line.GetCount();
			}
			else
			{
				num2 = O_Line.GetCount();
			}
			int num3 = Sel_Line_Sw(mx, my, fsw);
			if (num3 < 0)
			{
				return 0;
			}
			int[] array = new int[num2];
			for (int i = 0; i < num2; i++)
			{
				array[i] = 0;
			}
			CLineZokusei cLineZokusei;
			if (fsw == 0)
			{
				cLineZokusei = d_Line.GetZokusei(num3);
			}
			else
			{
				cLineZokusei = O_Line.GetZokusei(num3);
			}
			CPointD point = Sokuten.GetZokusei(cLineZokusei.GetPnoSt()).GetPoint();
			CPointD point2 = Sokuten.GetZokusei(cLineZokusei.GetPnoEd()).GetPoint();
			double num4 = GlobalObjects.jcal_rad(mx, my, point.x, point.y, point2.x, point2.y);
			int num5;
			int num6;
			// The direction along the start line is set by the side of the line the click falls
			// on.
			if (num4 > Math.PI)
			{
				num5 = cLineZokusei.GetPnoEd();
				num6 = cLineZokusei.GetPnoSt();
			}
			else
			{
				num5 = cLineZokusei.GetPnoSt();
				num6 = cLineZokusei.GetPnoEd();
			}
			array[num3] = 1;
			lno[num] = num3;
			pno[num] = num5;
			pno[num + 1] = num6;
			num++;
			while (true)
			{
				// A dead end cannot close a loop.
				if (Sokuten.GetZokusei(num6).GetLineCnt() == 1)
				{
					num = 0;
					break;
				}
				if (Sokuten.GetZokusei(num6).GetLineCnt() == 2)
				{
					if (Sokuten.GetZokusei(num6).GetLineNo(0) == num3)
					{
						num3 = Sokuten.GetZokusei(num6).GetLineNo(1);
					}
					else
					{
						num3 = Sokuten.GetZokusei(num6).GetLineNo(0);
					}
				}
				else if (Sokuten.GetZokusei(num6).GetLineCnt() > 2)
				{
					double num7 = 99999.999;
					int num8 = 0;
					for (int j = 0; j < Sokuten.GetZokusei(num6).GetLineCnt(); j++)
					{
						int lineNo = Sokuten.GetZokusei(num6).GetLineNo(j);
						if (lineNo == num3)
						{
							continue;
						}
						int num9;
						if (fsw == 0)
						{
							num9 = ((d_Line.GetZokusei(lineNo).GetPnoSt() != num6) ? d_Line.GetZokusei(lineNo).GetPnoSt() : d_Line.GetZokusei(lineNo).GetPnoEd());
						}
						else
						{
							num9 = ((O_Line.GetZokusei(lineNo).GetPnoSt() != num6) ? O_Line.GetZokusei(lineNo).GetPnoSt() : O_Line.GetZokusei(lineNo).GetPnoEd());
						}
						CPointD point3 = Sokuten.GetZokusei(num9).GetPoint();
						CPointD point4 = Sokuten.GetZokusei(num5).GetPoint();
						CPointD point5 = Sokuten.GetZokusei(num6).GetPoint();
						double num10 = GlobalObjects.jcal_rad(point5.x, point5.y, point3.x, point3.y, point4.x, point4.y);
						if (num7 > num10)
						{
							num7 = num10;
							num8 = lineNo;
						}
					}
					num3 = num8;
				}
				num5 = num6;
				if (fsw == 0)
				{
					num6 = ((d_Line.GetZokusei(num3).GetPnoSt() != num6) ? d_Line.GetZokusei(num3).GetPnoSt() : d_Line.GetZokusei(num3).GetPnoEd());
				}
				else if (O_Line.GetZokusei(num3).GetPnoSt() == num6)
				{
					num6 = O_Line.GetZokusei(num3).GetPnoEd();
				}
				else
				{
					num6 = O_Line.GetZokusei(num3).GetPnoSt();
				}
				// Reusing a line means the walk is circling without closing at the start.
				if (array[num3] == 0)
				{
					array[num3] = 1;
				}
				else
				{
					num = 0;
					break;
				}
				lno[num] = num3;
				pno[num + 1] = num6;
				num++;
				if (num6 == pno[0])
				{
					break;
				}
				if (num >= num2)
				{
					num = 0;
					break;
				}
				if (num >= Sokuten.GetCount())
				{
					num = 0;
					break;
				}
			}
			array = null;
			// A triangle gives num = 3 and four points, the last equal to the first.
			if (num < 3 || num6 != pno[0])
			{
				return 0;
			}
			CPointD[] array2 = new CPointD[num + 1];
			for (int k = 0; k <= num; k++)
			{
				array2[k] = Sokuten.GetZokusei(pno[k]).GetPoint();
			}
			// The loop is rejected when kchk_naigai returns true for the click.
			if (GlobalObjects.kchk_naigai(mx, my, array2, num, 0))
			{
				array2 = null;
				return 0;
			}
			array2 = null;
			return num;
		}

		private void DelBlock(int bn, int BKind)
		{
			if (BKind == 0)
			{
				modBlock.DelBlock(bn);
				return;
			}
			if (BKind == 1)
			{
				// Shifts the parallel souBlock data down one slot. The bound uses the count before
				// souBlock.DelBlock, so this must run first.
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
			// Any BKind other than 0 or 1 goes to kidBlock.
			kidBlock.DelBlock(bn);
		}
	}
}
