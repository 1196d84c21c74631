/*
 * Loads and saves the form's ground-settlement condition data as a line-per-value Shift_JIS text
 * file (.ATU), and exports the same in-memory data as a labelled calculation input file named
 * CAL_TNK.DAT. OpenDocument1 and SaveDocument1 walk the sections in the same order, and each count
 * line is followed by that many records, so a change to one method's layout must be mirrored in
 * the other. All three methods share the form's fields: the condition record, the counters, the
 * boundary points, the line and block collections, the curve arrays and the load arrays. None of
 * them throws to the caller. Each shows a MessageBox and returns false on failure.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WATU_TIN
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Reads an .ATU file into the form's fields and returns true only when every section has
        /// been parsed. The first line holds the format version. It decides whether the file is
        /// rejected and which later fields are read from the file or given defaults.
        /// </summary>
        private Boolean OpenDocument1(string filename)
        {
            // Stays false on the version-rejection path and on any exception, so the caller can
            // tell a loaded document from a refused or broken one.
            Boolean bRet = false;
            try
            {
                int i, j, k, m, n;
                CBlockZokusei pBlock0;
                String str0 = "";
                String[] sta;
                // The encoding must match the one SaveDocument1 uses, or non-ASCII names will not
                // round-trip. The reader is closed in the finally block below, whichever way the
                // parse ends.
                StreamReader sr = new StreamReader(filename, Encoding.GetEncoding("Shift_JIS"));
                try
                {
                    str0 = sr.ReadLine();
                    // SaveDocument1 writes the version zero-padded to six digits, so "000005"
                    // parses to 5. That number is compared below against 3, 4 and 5 to decide
                    // which fields an older file lacks.
                    n = Convert.ToInt32(str0);
                    // A file from a newer format is refused before DataInitial1 runs, so the data
                    // already in memory is left untouched and false is returned.
                    if (n > GlobalObjects.VERSION_NUMBER)
                    {
                        MessageBox.Show("新しいシステムで作成したデータは読み込めません。", "ATU", MessageBoxButtons.OK);
                    }
                    else
                    {
                        //初期化
                        DataInitial1();

                        //条件データの読み込み
                        str0 = sr.ReadLine();
                        // DataInitial1 has already reset the fields at this point, so a failure
                        // anywhere below leaves a mix of reset values and values already loaded
                        // from this file.
                        d_jkn.name = str0;
                        // A name wrapped in double quotes loses them. For example, "\"Site A \""
                        // becomes "Site A " and then "Site A" after the Trim below. Exactly two
                        // quotes give an empty name. A lone quote character is length 1 and is
                        // kept as it is. An unquoted line, such as the run of spaces SaveDocument1
                        // writes for an empty name, is only trimmed.
                        if ((2 <= d_jkn.name.Length) && (d_jkn.name.StartsWith("\"") && d_jkn.name.EndsWith("\"")))
                        {
                            if (2 == d_jkn.name.Length)
                            {
                                d_jkn.name = "";
                            }
                            else
                            {
                                d_jkn.name = d_jkn.name.Substring(1, (d_jkn.name.Length - 2));
                            }
                        }
                        d_jkn.name = d_jkn.name.Trim();

                        str0 = sr.ReadLine();
                        // The condition fields come in a fixed order that must match the writes in
                        // SaveDocument1.
                        d_jkn.cals = Convert.ToInt32(str0);
                        str0 = sr.ReadLine();
                        // The number of calculation positions, with one "name,x" line read for
                        // each below.
                        d_cnt.ans = Convert.ToInt32(str0);
                        for (i = 0; i < d_cnt.ans; i++)
                        {
                            str0 = sr.ReadLine();
                            // Splitting "\"A,B\",12.5" gives three parts. The join below rebuilds
                            // "\"A,B\"" from all but the last part, and 12.5 becomes the x value.
                            sta = str0.Split(new Char[] { ',' });
                            // The position name is the text before the last comma (it may hold
                            // commas itself), and the x value follows it. It is unquoted and
                            // trimmed the same way as d_jkn.name.
                            d_jkn.cal_nm[i] = String.Join(",", sta, 0, sta.Length - 1);
                            if ((2 <= d_jkn.cal_nm[i].Length) && (d_jkn.cal_nm[i].StartsWith("\"") && d_jkn.cal_nm[i].EndsWith("\"")))
                            {
                                if (2 == d_jkn.cal_nm[i].Length)
                                {
                                    d_jkn.cal_nm[i] = "";
                                }
                                else
                                {
                                    d_jkn.cal_nm[i] = d_jkn.cal_nm[i].Substring(1, (d_jkn.cal_nm[i].Length - 2));
                                }
                            }
                            d_jkn.cal_nm[i] = d_jkn.cal_nm[i].Trim();
                            // If a line has no comma, the name join covers zero parts and yields
                            // "", and the whole line is parsed as the x value.
                            d_jkn.xx[i] = Convert.ToDouble(sta[sta.Length - 1]);
                        }
                        str0 = sr.ReadLine();
                        d_jkn.cal_mv = Convert.ToInt32(str0);
                        str0 = sr.ReadLine();
                        d_jkn.cal_cv = Convert.ToInt32(str0);
                        str0 = sr.ReadLine();
                        d_jkn.cal_ka = Convert.ToInt32(str0);
                        // Files older than version 4 have no cal_ko line, so it is set to 0 and
                        // the next line read is cal_sa.
                        if (n < 4) d_jkn.cal_ko = 0;
                        else
                        {
                            str0 = sr.ReadLine();
                            d_jkn.cal_ko = Convert.ToInt32(str0);
                        }
                        str0 = sr.ReadLine();
                        d_jkn.cal_sa = Convert.ToInt32(str0);
                        str0 = sr.ReadLine();
                        // cal_zt is read as a double, unlike the integer condition fields around
                        // it.
                        d_jkn.cal_zt = Convert.ToDouble(str0);
                        str0 = sr.ReadLine();
                        d_jkn.cal_zh = Convert.ToInt32(str0);
                        str0 = sr.ReadLine();
                        d_jkn.prn_scl = Convert.ToInt32(str0);
                        // Files older than version 5 lack both switch lines, and both switches
                        // default to 0.
                        if (n < 5)
                        {
                            d_jkn.dnm_sw = 0; //0:atu 1:g3
                            d_jkn.knm_sw = 0;
                        }
                        else
                        {
                            str0 = sr.ReadLine();
                            d_jkn.dnm_sw = Convert.ToInt32(str0);
                            str0 = sr.ReadLine();
                            d_jkn.knm_sw = Convert.ToInt32(str0);
                        }

                        //境界点
                        str0 = sr.ReadLine();
                        // Boundary points are filled by index before SetCount fixes the count. The
                        // line records and the block vertices refer to these points, and
                        // cal_file_make turns block vertices back into indexes of this list.
                        m = Convert.ToInt32(str0);
                        for (i = 0; i < m; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            Sokuten.GetZokusei(i).SetPoint(new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1])));
                        }
                        Sokuten.SetCount(m);

                        //土質線
                        str0 = sr.ReadLine();
                        // Each line record holds a start and an end point number, split from
                        // "start,end".
                        m = Convert.ToInt32(str0);
                        for (i = 0; i < m; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            CLineZokusei pLinez0 = d_Line.GetZokusei(i);
                            pLinez0.SetPnoSt(Convert.ToInt32(sta[0]));
                            pLinez0.SetPnoEd(Convert.ToInt32(sta[1]));
                        }
                        d_Line.SetCount(m);

                        // 線名の表示列
                        str0 = sr.ReadLine();
                        // Uses the same "start,end" record format as the lines above, but fills
                        // O_Line.
                        m = Convert.ToInt32(str0);
                        for (i = 0; i < m; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            CLineZokusei pLinez0 = O_Line.GetZokusei(i);
                            pLinez0.SetPnoSt(Convert.ToInt32(sta[0]));
                            pLinez0.SetPnoEd(Convert.ToInt32(sta[1]));
                        }
                        O_Line.SetCount(m);

                        //各ブロック
                        for (k = 0; k < 3; k++)
                        {
                            // Three block groups follow in a fixed order: k = 0 fills modBlock, 1
                            // fills souBlock and 2 fills kidBlock. SaveDocument1's j loop writes
                            // them in the same order.
                            str0 = sr.ReadLine();
                            m = Convert.ToInt32(str0);
                            for (i = 0; i < m; i++)
                            {
                                if (0 == k) pBlock0 = modBlock.GetZokusei(i);
                                else if (1 == k) pBlock0 = souBlock.GetZokusei(i);
                                else pBlock0 = kidBlock.GetZokusei(i);

                                str0 = sr.ReadLine();
                                // Block names are unquoted and trimmed with the same rule as the
                                // condition name.
                                pBlock0.SetName(str0);
                                if ((2 <= pBlock0.GetName().Length) && (pBlock0.GetName().StartsWith("\"") && pBlock0.GetName().EndsWith("\"")))
                                {
                                    if (2 == pBlock0.GetName().Length)
                                    {
                                        pBlock0.SetName("");
                                    }
                                    else
                                    {
                                        pBlock0.SetName(pBlock0.GetName().Substring(1, (pBlock0.GetName().Length - 2)));
                                    }
                                }
                                pBlock0.SetName(pBlock0.GetName().Trim());

                                str0 = sr.ReadLine();
                                sta = str0.Split(new Char[] { ',' });
                                // The block's center point, read from "x,y".
                                pBlock0.SetPoint(new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1])));

                                str0 = sr.ReadLine();
                                pBlock0.SetYJ(Convert.ToDouble(str0));		//有効重量

                                str0 = sr.ReadLine();
                                pBlock0.Setd_sw(Convert.ToInt32(str0));		//荷重盛土の段階

                                str0 = sr.ReadLine();
                                // Nd must be set before NewMemXY is called, so the XY array it
                                // prepares can take the Nd vertex lines read next.
                                pBlock0.Nd = Convert.ToInt32(str0);		//XY配列数
                                pBlock0.NewMemXY();
                                for (j = 0; j < pBlock0.Nd; j++)            //XY配列
                                {
                                    str0 = sr.ReadLine();
                                    sta = str0.Split(new Char[] { ',' });
                                    pBlock0.XY[j] = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                                }
                            }
                            // The group's count is set only after all m blocks are filled. A parse
                            // error before this point leaves the count at the value DataInitial1
                            // gave it.
                            if (0 == k) modBlock.SetCount(m);
                            else if (1 == k) souBlock.SetCount(m);
                            else kidBlock.SetCount(m);
                        }

                        //土質試験結果
                        str0 = sr.ReadLine();
                        // SaveDocument1 writes the soil-layer count here, so m normally equals
                        // souBlock's count. Each layer carries three curves in a fixed order:
                        // d_ep, then d_mvp, then d_cvp, each as a count line followed by "x,y"
                        // lines.
                        m = Convert.ToInt32(str0);
                        for (i = 0; i < m; i++)
                        {
                            str0 = sr.ReadLine();
                            d_ep[i].Nd = Convert.ToInt32(str0);
                            for (j = 0; j < d_ep[i].Nd; j++)
                            {
                                str0 = sr.ReadLine();
                                sta = str0.Split(new Char[] { ',' });
                                d_ep[i].xy[j] = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            }

                            str0 = sr.ReadLine();
                            d_mvp[i].Nd = Convert.ToInt32(str0);
                            for (j = 0; j < d_mvp[i].Nd; j++)
                            {
                                str0 = sr.ReadLine();
                                sta = str0.Split(new Char[] { ',' });
                                d_mvp[i].xy[j] = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            }

                            str0 = sr.ReadLine();
                            d_cvp[i].Nd = Convert.ToInt32(str0);
                            for (j = 0; j < d_cvp[i].Nd; j++)
                            {
                                str0 = sr.ReadLine();
                                sta = str0.Split(new Char[] { ',' });
                                d_cvp[i].xy[j] = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            }
                        }
                        // Exactly five d_eps curves are always read, independent of any count in
                        // the file, matching the fixed five that SaveDocument1 writes.
                        for (i = 0; i < 5; i++)
                        {
                            str0 = sr.ReadLine();
                            d_eps[i].Nd = Convert.ToInt32(str0);
                            for (j = 0; j < d_eps[i].Nd; j++)
                            {
                                str0 = sr.ReadLine();
                                sta = str0.Split(new Char[] { ',' });
                                d_eps[i].xy[j] = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            }
                        }

                        //土層沈下計算
                        str0 = sr.ReadLine();
                        // Each layer's record has five comma-separated fields. Other members of
                        // d_tnk, such as cc2 and pc that cal_file_make writes, are not stored in
                        // this file.
                        m = Convert.ToInt32(str0);
                        for (i = 0; i < m; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            d_tnk[i].d_sw = Convert.ToInt32(sta[0]);
                            d_tnk[i].tcal = Convert.ToInt32(sta[1]);
                            d_tnk[i].h_sw = Convert.ToInt32(sta[2]);
                            d_tnk[i].cc1 = Convert.ToDouble(sta[3]);
                            d_tnk[i].nn = Convert.ToDouble(sta[4]);
                        }

                        //荷重段階、開始日、日数
                        str0 = sr.ReadLine();
                        // The stage count comes from the file. SaveDocument1 writes
                        // GlobalObjects.MAX_KJY here, so a file it produced lists every stage
                        // slot.
                        d_kjy.Nd = Convert.ToInt32(str0);
                        for (i = 0; i < d_kjy.Nd; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            d_kjy.k_ns[i] = Convert.ToInt32(sta[0]);
                            d_kjy.s_ns[i] = Convert.ToInt32(sta[1]);
                        }

                        //集中荷重
                        str0 = sr.ReadLine();
                        // The concentrated, line and strip load counts go straight into d_cnt.
                        // Each record has six fields: start x,y, end x,y, load and stage number.
                        d_cnt.syu = Convert.ToInt32(str0);
                        for (i = 0; i < d_cnt.syu; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            d_syu[i].sp = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            d_syu[i].ep = new CPointD(Convert.ToDouble(sta[2]), Convert.ToDouble(sta[3]));
                            d_syu[i].kj = Convert.ToDouble(sta[4]);
                            d_syu[i].d_sw = Convert.ToInt32(sta[5]);
                        }

                        //線荷重
                        str0 = sr.ReadLine();
                        d_cnt.sen = Convert.ToInt32(str0);
                        for (i = 0; i < d_cnt.sen; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            d_sen[i].sp = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            d_sen[i].ep = new CPointD(Convert.ToDouble(sta[2]), Convert.ToDouble(sta[3]));
                            d_sen[i].kj = Convert.ToDouble(sta[4]);
                            d_sen[i].d_sw = Convert.ToInt32(sta[5]);
                        }

                        //帯状荷重
                        str0 = sr.ReadLine();
                        d_cnt.obi = Convert.ToInt32(str0);
                        for (i = 0; i < d_cnt.obi; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            d_obi[i].sp = new CPointD(Convert.ToDouble(sta[0]), Convert.ToDouble(sta[1]));
                            d_obi[i].ep = new CPointD(Convert.ToDouble(sta[2]), Convert.ToDouble(sta[3]));
                            d_obi[i].kj = Convert.ToDouble(sta[4]);
                            d_obi[i].d_sw = Convert.ToInt32(sta[5]);
                        }

                        //促進工法
                        str0 = sr.ReadLine();
                        // Older than version 3, only the first five fields are parsed, and n, As
                        // and b get the defaults 0, 0 and 1.
                        m = Convert.ToInt32(str0);
                        for (i = 0; i < m; i++)
                        {
                            str0 = sr.ReadLine();
                            sta = str0.Split(new Char[] { ',' });
                            d_skh[i].ks = Convert.ToInt32(sta[0]);
                            d_skh[i].d = Convert.ToDouble(sta[1]);
                            d_skh[i].dw = Convert.ToDouble(sta[2]);
                            d_skh[i].alf = Convert.ToDouble(sta[3]);
                            d_skh[i].wr = Convert.ToDouble(sta[4]);
                            if (n < 3)
                            {
                                d_skh[i].n = 0.0;
                                d_skh[i].As = 0.0;
                                d_skh[i].b = 1.0;
                            }
                            else
                            {
                                d_skh[i].n = Convert.ToDouble(sta[5]);
                                d_skh[i].As = Convert.ToDouble(sta[6]);
                                d_skh[i].b = Convert.ToDouble(sta[7]);
                            }
                        }

                        // SaveDocument1 writes yit as the last line, but this reader stops before
                        // that line and always resets yit to 0.
                        d_cnt.yit = 0;//矢板

                        // Reached only after the last section is parsed without an exception.
                        bRet = true;
                    }
                }
                finally
                {
                    // Closes the file even when a parse step throws, before the outer catch shows
                    // its message.
                    if (sr != null)
                        sr.Dispose();
                }
            }
            catch
            {
                // Catches any failure, including a number that will not convert, a short record
                // line or a missing line, and reports it with a single message. bRet stays false.
                MessageBox.Show("条件ファイル(.ATU)が読み込み出来ません。", "エラー", MessageBoxButtons.OK);
            }

            return bRet;
        }

        /// <summary>
        /// Writes the current data in the .ATU layout that OpenDocument1 reads. When sr is 0, the
        /// file goes to filename and a copy is then made as WATU_JKN.ORG. When sr is nonzero,
        /// filename is used as the extension of a WATU_JKN file in the system folder.
        /// </summary>
        private Boolean SaveDocument1(string filename, int sr)
        {
            Boolean bRet = false;
            int i, j, m, k;
            CSokutenZokusei pSoku0;
            CLineZokusei pLinez0;
            CBlockZokusei pBlock0;
            String path = GlobalObjects.gSysPath;

            // Makes sure the folder and file name are joined with a separator.
            if (!path.EndsWith("\\")) path += "\\";

            // For example, with a system path of "C:\\Sys" and filename "TMP", a nonzero sr writes
            // "C:\\Sys\\WATU_JKN.TMP".
            if (0 != sr) filename = path + "WATU_JKN." + filename;
            try
            {
                //ファイルの書き込みストリームを開く
                StreamWriter sw = new StreamWriter(filename, false, Encoding.GetEncoding("Shift_JIS"));
                try
                {
                    // The format "000000" pads the version to six digits. OpenDocument1 parses it
                    // back as an integer.
                    sw.WriteLine("{0:000000}", GlobalObjects.VERSION_NUMBER);
                    // The trim changes the stored name as well as the written one.
                    d_jkn.name = d_jkn.name.Trim();
                    if (0 == d_jkn.name.Length)
                    {
                        // An empty name is written as a line of spaces, not as "\"\"". The
                        // reader's Trim turns it back into "".
                        sw.WriteLine("                                                                ");
                    }
                    else
                    {
                        sw.WriteLine("\"" + d_jkn.name + "\"");
                    }
                    sw.WriteLine(d_jkn.cals);
                    sw.WriteLine(d_cnt.ans);
                    for (i = 0; i < d_cnt.ans; i++)
                    {
                        // The position name is quoted and the x value follows the last comma,
                        // where OpenDocument1 splits.
                        sw.WriteLine("\"" + d_jkn.cal_nm[i].Trim() + "\",{0}", d_jkn.xx[i]);
                    }
                    // Every optional field is always written, including cal_ko, dnm_sw and knm_sw,
                    // so the file carries this program's version number and OpenDocument1 reads
                    // every line.
                    sw.WriteLine(d_jkn.cal_mv);
                    sw.WriteLine(d_jkn.cal_cv);
                    sw.WriteLine(d_jkn.cal_ka);
                    sw.WriteLine(d_jkn.cal_ko);
                    sw.WriteLine(d_jkn.cal_sa);
                    sw.WriteLine(d_jkn.cal_zt);
                    sw.WriteLine(d_jkn.cal_zh);
                    sw.WriteLine(d_jkn.prn_scl);
                    sw.WriteLine(d_jkn.dnm_sw);
                    sw.WriteLine(d_jkn.knm_sw);

                    //境界点
                    sw.WriteLine(Sokuten.GetCount());
                    // Boundary points are written in index order, since line records and block
                    // vertices depend on their positions.
                    for (i = 0; i < Sokuten.GetCount(); i++)
                    {
                        pSoku0 = Sokuten.GetZokusei(i);
                        sw.WriteLine("{0},{1}", pSoku0.GetPoint().x, pSoku0.GetPoint().y);
                    }

                    //各土層線
                    sw.WriteLine(d_Line.GetCount());
                    // d_Line and then O_Line are written as "start,end" pairs, in the order the
                    // reader expects.
                    for (i = 0; i < d_Line.GetCount(); i++)
                    {
                        pLinez0 = d_Line.GetZokusei(i);
                        sw.WriteLine("{0},{1}", pLinez0.GetPnoSt(), pLinez0.GetPnoEd());
                    }
                    sw.WriteLine(O_Line.GetCount());
                    for (i = 0; i < O_Line.GetCount(); i++)
                    {
                        pLinez0 = O_Line.GetZokusei(i);
                        sw.WriteLine("{0},{1}", pLinez0.GetPnoSt(), pLinez0.GetPnoEd());
                    }

                    //各ブロック
                    for (j = 0; j < 3; j++)
                    {
                        // j selects the group in the reader's order: the fill blocks, then the
                        // soil layers, then the cut blocks.
                        if (0 == j) m = modBlock.GetCount();
                        else if (1 == j) m = souBlock.GetCount();
                        else m = kidBlock.GetCount();
                        sw.WriteLine(m);
                        for (i = 0; i < m; i++)
                        {
                            if (0 == j) pBlock0 = modBlock.GetZokusei(i);
                            else if (1 == j) pBlock0 = souBlock.GetZokusei(i);
                            else pBlock0 = kidBlock.GetZokusei(i);

                            // As with the condition name, trimming here also changes the name kept
                            // in memory.
                            pBlock0.SetName(pBlock0.GetName().Trim());
                            if (0 == pBlock0.GetName().Length)
                            {
                                // An empty block name becomes 30 spaces, which the reader trims
                                // back to "".
                                sw.WriteLine("                              ");//30
                            }
                            else
                            {
                                sw.WriteLine("\"" + pBlock0.GetName() + "\"");
                            }
                            sw.WriteLine("{0},{1}", pBlock0.GetPoint().x, pBlock0.GetPoint().y);
                            sw.WriteLine(pBlock0.GetYJ());
                            sw.WriteLine(pBlock0.Getd_sw());
                            // The vertex count is written before the vertices, because the reader
                            // sizes the XY array from it.
                            sw.WriteLine(pBlock0.Nd);
                            for (k = 0; k < pBlock0.Nd; k++)
                            {
                                sw.WriteLine("{0},{1}", pBlock0.XY[k].x, pBlock0.XY[k].y);
                            }
                        }
                    }

                    //土質試験結果
                    sw.WriteLine(souBlock.GetCount());
                    // The curve section is counted by soil layers, so d_ep, d_mvp and d_cvp are
                    // expected to have at least souBlock.GetCount() entries, one per layer index.
                    for (i = 0; i < souBlock.GetCount(); i++)
                    {
                        sw.WriteLine(d_ep[i].Nd);
                        for (k = 0; k < d_ep[i].Nd; k++)
                        {
                            sw.WriteLine("{0},{1}", d_ep[i].xy[k].x, d_ep[i].xy[k].y);
                        }

                        sw.WriteLine(d_mvp[i].Nd);
                        for (k = 0; k < d_mvp[i].Nd; k++)
                        {
                            sw.WriteLine("{0},{1}", d_mvp[i].xy[k].x, d_mvp[i].xy[k].y);
                        }

                        sw.WriteLine(d_cvp[i].Nd);
                        for (k = 0; k < d_cvp[i].Nd; k++)
                        {
                            sw.WriteLine("{0},{1}", d_cvp[i].xy[k].x, d_cvp[i].xy[k].y);
                        }
                    }
                    // Always five d_eps curves, matching the fixed loop in OpenDocument1.
                    for (i = 0; i < 5; i++)
                    {
                        sw.WriteLine(d_eps[i].Nd);
                        for (k = 0; k < d_eps[i].Nd; k++)
                        {
                            sw.WriteLine("{0},{1}", d_eps[i].xy[k].x, d_eps[i].xy[k].y);
                        }
                    }

                    //土層沈下計算
                    sw.WriteLine(souBlock.GetCount());
                    // One settlement record per soil layer, again indexed the same way as
                    // souBlock.
                    for (i = 0; i < souBlock.GetCount(); i++)
                    {
                        sw.WriteLine("{0},{1},{2},{3},{4}", d_tnk[i].d_sw, d_tnk[i].tcal, d_tnk[i].h_sw, d_tnk[i].cc1, d_tnk[i].nn);
                    }

                    //荷重段階、開始日、日数
                    sw.WriteLine(GlobalObjects.MAX_KJY);
                    // All MAX_KJY stage slots are written whatever d_kjy.Nd holds, so reloading a
                    // saved file sets Nd to MAX_KJY.
                    for (i = 0; i < GlobalObjects.MAX_KJY; i++)
                    {
                        sw.WriteLine("{0},{1}", d_kjy.k_ns[i], d_kjy.s_ns[i]);
                    }

                    //集中荷重
                    sw.WriteLine(d_cnt.syu);
                    for (i = 0; i < d_cnt.syu; i++)
                    {
                        // The record layout is the same six fields that the reader splits.
                        sw.WriteLine("{0},{1},{2},{3},{4},{5}", d_syu[i].sp.x, d_syu[i].sp.y, d_syu[i].ep.x, d_syu[i].ep.y, d_syu[i].kj, d_syu[i].d_sw);
                    }

                    //線荷重
                    sw.WriteLine(d_cnt.sen);
                    for (i = 0; i < d_cnt.sen; i++)
                    {
                        sw.WriteLine("{0},{1},{2},{3},{4},{5}", d_sen[i].sp.x, d_sen[i].sp.y, d_sen[i].ep.x, d_sen[i].ep.y, d_sen[i].kj, d_sen[i].d_sw);
                    }

                    //帯状荷重
                    sw.WriteLine(d_cnt.obi);
                    for (i = 0; i < d_cnt.obi; i++)
                    {
                        sw.WriteLine("{0},{1},{2},{3},{4},{5}", d_obi[i].sp.x, d_obi[i].sp.y, d_obi[i].ep.x, d_obi[i].ep.y, d_obi[i].kj, d_obi[i].d_sw);
                    }

                    //側方移動計算・促進工法
                    sw.WriteLine(souBlock.GetCount());
                    for (i = 0; i < souBlock.GetCount(); i++)
                    {
                        // All eight fields are always written, which the reader parses for any
                        // file of version 3 or later.
                        sw.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7}", d_skh[i].ks, d_skh[i].d, d_skh[i].dw, d_skh[i].alf, d_skh[i].wr, d_skh[i].n, d_skh[i].As, d_skh[i].b);
                    }

                    // The final yit line, which OpenDocument1 does not read.
                    sw.WriteLine(d_cnt.yit);
                    bRet = true;
                }
                finally
                {
                    if (sw != null)
                        sw.Dispose();
                }
            }
            catch
            {
                // The message names the file kind: the user's .ATU when sr is 0, and the WATU_JKN
                // work file otherwise.
                if (0 == sr) MessageBox.Show("条件ファイル(.ATU)に書き込み出来ません。", "エラー", MessageBoxButtons.OK);
                else MessageBox.Show("計算用条件ファイル(WATU_JKN)に書き込み出来ません。", "エラー", MessageBoxButtons.OK);
            }
            // Only a successful save of the user's own file (sr 0) is copied to WATU_JKN.ORG in
            // the system folder.
            if ((0 == sr) & (bRet == true))
            {
                String origpath = path + "WATU_JKN.ORG";
                try
                {
                    // Overwrites any earlier copy. A failed copy is ignored and the method still
                    // returns true.
                    System.IO.File.Copy(filename, origpath, true);
                }
                catch { }
            }
            return bRet;
        }

        /// <summary>
        /// Writes CAL_TNK.DAT in the system folder as the calculation input. Each line holds values
        /// followed by a quoted label, in an order that differs from the .ATU file. Block vertices
        /// are written as 1-based boundary-point numbers, not coordinates. It returns false if a
        /// vertex has no matching boundary point or if writing throws.
        /// </summary>
        Boolean cal_file_make()
        {
            Boolean bRet = false;
            int i, j, k;
            CSokutenZokusei pSoku0;
            CBlockZokusei pBlock0;
            String path = GlobalObjects.gSysPath;
            if (!path.EndsWith("\\")) path += "\\";
            // The output name is fixed, and each call overwrites the file.
            path += "CAL_TNK.DAT";
            try
            {
                //ファイルの書き込みストリームを開く
                StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding("Shift_JIS"));
                try
                {
                    // The name is quoted as it is, with no trim and no blank-line case, unlike
                    // SaveDocument1.
                    sw.WriteLine("\"" + d_jkn.name + "\"");		//工事名
                    sw.WriteLine(d_jkn.cals);									//計算区分
                    sw.WriteLine(d_jkn.cal_zt);									//荷重載荷時間
                    sw.WriteLine(d_jkn.cal_zh);									//荷重載荷時間(h)
                    sw.WriteLine(d_jkn.cal_sa);									//載荷時間刻み
                    sw.WriteLine(d_jkn.cal_ka);									//計算経過時間数
                    sw.WriteLine(d_jkn.cal_ko);									//荷重分散面
                    sw.WriteLine(d_jkn.cal_mv);									//圧密係数ＣＶの設定
                    sw.WriteLine(d_jkn.cal_cv);									//横方向排水距離
                    sw.WriteLine(d_jkn.prn_scl);								//印刷縮尺
                    sw.WriteLine(d_jkn.dnm_sw);
                    sw.WriteLine(d_jkn.knm_sw);
                    // Positions are written as "index,x,label" with a 1-based index, followed by a
                    // separate quoted name line.
                    sw.WriteLine("{0},\"計算位置数\"", d_cnt.ans);//計算位置数
                    for (i = 0; i < d_cnt.ans; i++)								//計算位置座標
                    {
                        sw.WriteLine("{0},{1},\"計算位置座標\"", i + 1, d_jkn.xx[i]);
                        sw.WriteLine("\"" + d_jkn.cal_nm[i] + "\"");
                    }

                    //境界点
                    sw.WriteLine("{0},\"境界点数\"", Sokuten.GetCount());
                    for (i = 0; i < Sokuten.GetCount(); i++)
                    {
                        pSoku0 = Sokuten.GetZokusei(i);
                        // F3 writes coordinates to three decimals, so 12.34567 becomes 12.346.
                        sw.WriteLine("{0},{1:F3},{2:F3},\"境界点座標\"", i + 1, pSoku0.GetPoint().x, pSoku0.GetPoint().y);
                    }

                    //土層
                    sw.WriteLine("{0},\"土層数\"", souBlock.GetCount());
                    for (i = 0; i < souBlock.GetCount(); i++)
                    {
                        pBlock0 = souBlock.GetZokusei(i);
                        // For each soil layer, a vertex count and then one line per vertex giving
                        // its boundary-point number.
                        sw.WriteLine("{0},{1},\"土層構成点数\"", i + 1, pBlock0.Nd);
                        for (j = 0; j < pBlock0.Nd; j++)
                        {
                            // Matches the vertex to a boundary point within a 0.0001 tolerance. A
                            // negative k is treated as no match, and k + 1 turns the 0-based index
                            // into the 1-based number written.
                            k = Sokuten.GosaSokuten(pBlock0.XY[j].x, pBlock0.XY[j].y, 0.0001);
                            if (k < 0)
                            {
                                MessageBox.Show(string.Format("[S{0}]ブロックの境界点({1:F3},{2:F3})がありません。", i + 1, pBlock0.XY[j].x, pBlock0.XY[j].y), "エラー", MessageBoxButtons.OK);
                                // Returning here still runs the finally block, so the writer is
                                // closed and CAL_TNK.DAT keeps only the lines written so far. The
                                // caller gets false. The [S], [M] and [K] tags in these messages
                                // name the group, with a 1-based block number.
                                return bRet;
                            }
                            sw.WriteLine("{0},{1},\"土層構成点番号\"", j + 1, k + 1);
                        }
                        sw.WriteLine("{0},{1},\"ブロック中心\"", pBlock0.GetPoint().x, pBlock0.GetPoint().y);
                        // d_tnk and d_skh are read at the same index i as the soil block, so these
                        // arrays run parallel to souBlock.
                        sw.WriteLine("{0},\"土質\"", d_tnk[i].d_sw);	//土質
                        sw.WriteLine("\"" + pBlock0.GetName() + "\"");
                        sw.WriteLine("{0},{1},\"有効重量,Ｎ値\"", pBlock0.GetYJ(), d_tnk[i].nn);	//有効重量とＮ値
                        // cc2 and pc are written here, though the .ATU file does not store them.
                        sw.WriteLine("{0},{1},{2},\"圧縮指数\"", d_tnk[i].cc1, d_tnk[i].cc2, d_tnk[i].pc);//圧縮指数
                        sw.WriteLine("{0},\"沈下計算方法\"", d_tnk[i].tcal);//沈下計算方法
                        sw.WriteLine("{0},\"排水条件\"", d_tnk[i].h_sw);		//排水条件
                        //促進工法
                        sw.WriteLine("{0},\"促進工法\"", d_skh[i].ks);
                        sw.WriteLine("{0},{1},{2},{3},{4},{5},{6},\"工法詳細\"", d_skh[i].d, d_skh[i].dw, d_skh[i].alf, d_skh[i].wr, d_skh[i].n, d_skh[i].As, d_skh[i].b);
                    }

                    //盛土
                    sw.WriteLine("{0},\"盛土数\"", modBlock.GetCount());
                    // Fill blocks use the same vertex-to-point mapping and also give their loading
                    // stage.
                    for (i = 0; i < modBlock.GetCount(); i++)
                    {
                        pBlock0 = modBlock.GetZokusei(i);
                        sw.WriteLine("{0},{1},\"盛土構成点数\"", i + 1, pBlock0.Nd);
                        for (j = 0; j < pBlock0.Nd; j++)
                        {
                            k = Sokuten.GosaSokuten(pBlock0.XY[j].x, pBlock0.XY[j].y, 0.0001);
                            if (k < 0)
                            {
                                MessageBox.Show(string.Format("[M{0}]ブロックの境界点({1:F3},{2:F3})がありません。", i + 1, pBlock0.XY[j].x, pBlock0.XY[j].y), "エラー", MessageBoxButtons.OK);
                                return bRet;
                            }
                            sw.WriteLine("{0},{1},\"盛土構成点番号\"", j + 1, k + 1);
                        }
                        sw.WriteLine("{0},{1},\"ブロック中心\"", pBlock0.GetPoint().x, pBlock0.GetPoint().y);
                        sw.WriteLine("{0},\"有効重量\"", pBlock0.GetYJ());	//有効重量
                        sw.WriteLine("\"" + pBlock0.GetName() + "\"");

                        // d_sw is a 1-based stage number. A value of 2 reads k_ns[1] and s_ns[1].
                        // The value must lie between 1 and the stage array length, or the indexing
                        // throws and the outer catch reports a write failure.
                        k = pBlock0.Getd_sw();
                        sw.WriteLine("{0},{1},{2},\"段階荷重番号,施工開始日,施工日数\"", k, d_kjy.k_ns[k - 1], d_kjy.s_ns[k - 1]);//段階荷重番号
                    }

                    //切土
                    sw.WriteLine("{0},\"切土数\"", kidBlock.GetCount());
                    // Cut blocks are written like fill blocks but without a stage line.
                    for (i = 0; i < kidBlock.GetCount(); i++)
                    {
                        pBlock0 = kidBlock.GetZokusei(i);
                        sw.WriteLine("{0},{1},\"切土構成点数\"", i + 1, pBlock0.Nd);
                        for (j = 0; j < pBlock0.Nd; j++)
                        {
                            k = Sokuten.GosaSokuten(pBlock0.XY[j].x, pBlock0.XY[j].y, 0.0001);
                            if (k < 0)
                            {
                                MessageBox.Show(string.Format("[K{0}]ブロックの境界点({1:F3},{2:F3})がありません。", i + 1, pBlock0.XY[j].x, pBlock0.XY[j].y), "エラー", MessageBoxButtons.OK);
                                return bRet;
                            }
                            sw.WriteLine("{0},{1},\"切土構成点番号\"", j + 1, k + 1);
                        }
                        sw.WriteLine("{0},{1},\"ブロック中心\"", pBlock0.GetPoint().x, pBlock0.GetPoint().y);
                        sw.WriteLine("{0},\"有効重量\"", pBlock0.GetYJ());	//有効重量
                        sw.WriteLine("\"" + pBlock0.GetName() + "\"");
                    }

                    //各層の圧密試験結果
                    sw.WriteLine("{0},\"土層数\"", souBlock.GetCount());
                    // The curves come after the blocks here, one set per soil layer, with 1-based
                    // layer and point numbers.
                    for (i = 0; i < souBlock.GetCount(); i++)
                    {
                        sw.WriteLine("{0},{1},\"e-LogP曲線要素数\"", i + 1, d_ep[i].Nd);
                        for (j = 0; j < d_ep[i].Nd; j++)
                        {
                            sw.WriteLine("{0},{1},{2},\"e-LogP\"", j + 1, d_ep[i].xy[j].x, d_ep[i].xy[j].y);
                        }

                        sw.WriteLine("{0},{1},\"LogMv-LogP曲線要素数\"", i + 1, d_mvp[i].Nd);
                        for (j = 0; j < d_mvp[i].Nd; j++)
                        {
                            sw.WriteLine("{0},{1},{2},\"LogMv-LogP\"", j + 1, d_mvp[i].xy[j].x, d_mvp[i].xy[j].y);
                        }

                        sw.WriteLine("{0},{1},\"LogCv-LogP曲線要素数\"", i + 1, d_cvp[i].Nd);
                        for (j = 0; j < d_cvp[i].Nd; j++)
                        {
                            sw.WriteLine("{0},{1},{2},\"LogCv-LogP\"", j + 1, d_cvp[i].xy[j].x, d_cvp[i].xy[j].y);
                        }
                    }
                    // The count is fixed at 5 to match the five d_eps curves.
                    sw.WriteLine("5,\"BKHough曲線数\"");
                    for (i = 0; i < 5; i++)
                    {
                        sw.WriteLine("{0},{1},\"BKHough曲線要素数\"", i + 1, d_eps[i].Nd);
                        // After the 1-based count line, each curve also gets a line with its
                        // 0-based index, so the first curve writes 1 and then 0.
                        sw.WriteLine("{0}", i);
                        for (j = 0; j < d_eps[i].Nd; j++)
                        {
                            sw.WriteLine("{0},{1},{2},\"e-LogP\"", j + 1, d_eps[i].xy[j].x, d_eps[i].xy[j].y);
                        }
                    }

                    //集中荷重
                    sw.WriteLine("{0},\"集中荷重数\"", d_cnt.syu);
                    for (i = 0; i < d_cnt.syu; i++)
                    {
                        // A concentrated load writes only its start point, while strip loads below
                        // also write an end point. Stage numbers follow the same 1-based rule as
                        // the fill blocks.
                        sw.WriteLine("{0},{1},\"荷重\"", i + 1, d_syu[i].kj);
                        sw.WriteLine("{0},{1},\"位置\"", d_syu[i].sp.x, d_syu[i].sp.y);
                        k = d_syu[i].d_sw;
                        sw.WriteLine("{0},{1},{2},\"段階荷重番号,施工開始日,施工日数\"", k, d_kjy.k_ns[k - 1], d_kjy.s_ns[k - 1]);//段階荷重番号
                    }

                    //線荷重
                    sw.WriteLine("{0},\"線荷重数\"", d_cnt.sen);
                    for (i = 0; i < d_cnt.sen; i++)
                    {
                        // Line loads also write only the start point.
                        sw.WriteLine("{0},{1},\"荷重\"", i + 1, d_sen[i].kj);
                        sw.WriteLine("{0},{1},\"位置\"", d_sen[i].sp.x, d_sen[i].sp.y);
                        k = d_sen[i].d_sw;
                        sw.WriteLine("{0},{1},{2},\"段階荷重番号,施工開始日,施工日数\"", k, d_kjy.k_ns[k - 1], d_kjy.s_ns[k - 1]);//段階荷重番号
                    }

                    //帯状荷重
                    sw.WriteLine("{0},\"帯状荷重数\"", d_cnt.obi);
                    for (i = 0; i < d_cnt.obi; i++)
                    {
                        sw.WriteLine("{0},{1},\"荷重\"", i + 1, d_obi[i].kj);
                        // Strip loads write both the start and the end position.
                        sw.WriteLine("{0},{1},\"開始位置\"", d_obi[i].sp.x, d_obi[i].sp.y);
                        sw.WriteLine("{0},{1},\"終了位置\"", d_obi[i].ep.x, d_obi[i].ep.y);
                        k = d_obi[i].d_sw;
                        sw.WriteLine("{0},{1},{2},\"段階荷重番号,施工開始日,施工日数\"", k, d_kjy.k_ns[k - 1], d_kjy.s_ns[k - 1]);//段階荷重番号
                    }

                    // The last line, holding the yit count.
                    sw.WriteLine("{0},\"矢板の数\"", d_cnt.yit);
                    bRet = true;
                }
                finally
                {
                    //ファイルの書き込みストリームを閉じる
                    if (sw != null)
                        sw.Dispose();
                }
            }
            catch
            {
                // Any exception while writing, including one from a bad stage index, ends up here
                // with a single message and a false result.
                MessageBox.Show("条件ﾌｧｲﾙ(CAL_TNK.DAT)に書き込み出来ません。", "CAL", MessageBoxButtons.OK);
            }

            // True only if every section was written.
            return bRet;
        }
    }
}
