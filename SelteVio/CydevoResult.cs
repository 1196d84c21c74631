/*
 * Loads a text result file of coloured block outlines and a grid of X, Y, Z points, turns it into
 * OpenGL buffers and draws them in 2D. ReadFile fills blk and cydevo. SetVBO then flags grid
 * points without a value, triangulates the grid, colours each vertex from its Z, builds outline
 * segments, computes the model bounds and uploads three buffers. Draw renders those buffers, so
 * the calls must run as ReadFile, SetVBO, Draw, with SetVBO and Draw under a current OpenGL
 * context. ReadFile_OLD reads the same layout, places grid points by coordinate and builds the
 * same arrays without uploading them.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Media.Media3D;

namespace SelteVio
{
    /// <summary>
    /// Interleaved vertex: two doubles for X and Y (16 bytes), then three floats for colour, 28
    /// bytes under the default sequential struct layout. Draw reads X and Y as two doubles at
    /// offset 0 and the colour as three floats at offset 16, so field order and types must change
    /// together with Draw.
    /// </summary>
    struct stPointColor
    {
        public double pX;
        public double pY;
        public float R;
        public float G;
        public float B;
    };

    /// <summary>
    /// Holds one loaded result: its blocks, its grid, the vertex and index arrays built from them,
    /// their GPU buffer ids and the view bounds. An instance can be reused across reads.
    /// </summary>
    class CydevoResult
    {
        /// <summary>
        /// Number taken from the header line after ORYKRESULT; nothing here checks it.
        /// </summary>
        public int DataVersion;
        public List<CydevoBlock> blk;
        public Cydevo cydevo;

        /// <summary>
        /// Buffer id for VerticesBlk. It is 0 until SetVBO runs and is deleted and regenerated on
        /// each later SetVBO call.
        /// </summary>
        int VboIdBlk;
        /// <summary>
        /// Line-segment vertices, two per block point, so a block with k points adds 2k entries.
        /// </summary>
        stPointColor[] VerticesBlk;

        int VboIdCydevo;
        /// <summary>
        /// One coloured vertex per grid point in cydevo.pnt order, so a grid index is also the
        /// vertex index that IndicesCydevo refers to.
        /// </summary>
        stPointColor[] VerticesCydevo;
        int IboIdCydevo;
        /// <summary>
        /// Triangle list into VerticesCydevo, three ints per triangle, uploaded and drawn as
        /// unsigned ints.
        /// </summary>
        int[] IndicesCydevo;

        /// <summary>
        /// Bounds in the XY plane, recomputed by CheckMinMax. The constructor seeds a 0 to 10 box
        /// so the values exist before any file is read.
        /// </summary>
        public Vector3d ModelMin;
        public Vector3d ModelMax;
        public Vector3d ModelCenter;
        public double ModelLength;

        /// <summary>
        /// Colour-scale limits set by SetVBO from the range of valued Z, rounded outward to
        /// multiples of 10.
        /// </summary>
        public double SigmaMax;
        public double SigmaMin;

        public CydevoResult()
        {
            DataVersion = 0;
            blk = new List<CydevoBlock>();
            blk.Clear();
            cydevo = new Cydevo();
            ModelMin.X = 0;
            ModelMin.Y = 0;
            ModelMin.Z = 0;
            ModelMax.X = 10;
            ModelMax.Y = 10;
            ModelMax.Z = 0;
            ModelCenter.X = 0;
            ModelCenter.Y = 0;
            ModelCenter.Z = 0;
            // The seed box diagonal is sqrt(10² + 10² + 0²) ≈ 14.142. ModelCenter stays at the
            // origin rather than the box centre (5, 5).
            ModelLength = Math.Sqrt(Math.Pow((ModelMax.X - ModelMin.X), 2) + Math.Pow((ModelMax.Y - ModelMin.Y), 2) + Math.Pow((ModelMax.Z - ModelMin.Z), 2));
        }
        /// <summary>
        /// File layout: a first line of ORYKRESULT and a version, then sections. A BLOCK line
        /// carries a block count. Each block has a header line (type, point count, R, G, B, A,
        /// name, mx, my) followed by that many x, y lines. An CYDEVO line carries xcnt, ycnt, pitch,
        /// xmin and ymin, followed by xcnt * ycnt lines of x, y, z. Other lines are skipped.
        /// Returns 1 when the first line is not ORYKRESULT and 0 otherwise.
        /// </summary>
        public int ReadFile(string openfilename, char sepaChr)
        {
            // Text is decoded as Shift_JIS. The using block disposes the reader even when a parse
            // throws part way through.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(openfilename, Encoding.GetEncoding("Shift_JIS")))
            {
                string[] stCSV = sr.ReadLine().Split(sepaChr);
                // The keyword is compared after ToUpper, so any letter case passes. A header line
                // with no second field makes stCSV[1] throw.
                if (stCSV[0].ToUpper() == "ORYKRESULT")
                {
                    DataVersion = Convert.ToInt32(stCSV[1]);
                }
                else
                {
                    sr.Close();
                    return 1;
                }
                // Blocks from a previous read are dropped. cydevo keeps its previous grid if the file
                // has no CYDEVO section.
                blk.Clear();
                // Each pass reads one line and looks only at its first field. Section bodies are
                // consumed inside the branches, so a line reaching this point is treated as a
                // keyword, and skipped if it matches none.
                while (!sr.EndOfStream)
                {
                    stCSV = sr.ReadLine().Split(sepaChr);
                    if (stCSV[0].ToUpper() == "BLOCK")
                    {
                        // The n block headers are read back to back, each followed directly by its
                        // points, so the counts must match the file or later lines are parsed as
                        // the wrong kind. Example: BLOCK,2 with point counts 4 and 3 consumes 2 +
                        // 4 + 3 = 9 lines.
                        int n = Convert.ToInt32(stCSV[1]);
                        for (int i = 0; i < n; i++)
                        {
                            CydevoBlock temp = new CydevoBlock();
                            stCSV = sr.ReadLine().Split(sepaChr);
                            temp.type = Convert.ToInt32(stCSV[0]);
                            int np = Convert.ToInt32(stCSV[1]);
                            temp.cR = Convert.ToInt32(stCSV[2]);
                            temp.cG = Convert.ToInt32(stCSV[3]);
                            temp.cB = Convert.ToInt32(stCSV[4]);
                            // Alpha is parsed as a float. The three colour fields are integers
                            // that SetVBO divides by 255.
                            temp.cA = Convert.ToSingle(stCSV[5]);
                            temp.name = stCSV[6];
                            temp.mx = Convert.ToDouble(stCSV[7]);
                            temp.my = Convert.ToDouble(stCSV[8]);
                            for (int j = 0; j < np; j++)
                            {
                                stCSV = sr.ReadLine().Split(sepaChr);
                                double tempX = Convert.ToDouble(stCSV[0]);
                                double tempY = Convert.ToDouble(stCSV[1]);
                                temp.p.Add(new Vector2d(tempX, tempY));
                            }
                            blk.Add(temp);
                        }

                    }
                    else if (stCSV[0].ToUpper() == "CYDEVO")
                    {
                        // The grid header replaces pnt with a new array. pntsw is left as it was
                        // here and is rebuilt by SetVBO.
                        cydevo.xcnt = Convert.ToInt32(stCSV[1]);
                        cydevo.ycnt = Convert.ToInt32(stCSV[2]);
                        cydevo.pitch = Convert.ToDouble(stCSV[3]);
                        cydevo.xmin = Convert.ToDouble(stCSV[4]);
                        cydevo.ymin = Convert.ToDouble(stCSV[5]);
                        cydevo.pnt = new OpenTK.Vector3d[cydevo.xcnt * cydevo.ycnt];
                        // Points are stored in file order. SetVBO triangulates by index, so the
                        // file must list the grid row by row with xcnt points per row. Example:
                        // xcnt 3 and ycnt 2 read 6 lines into pnt[0] to pnt[5].
                        for (int i = 0; i < (cydevo.xcnt * cydevo.ycnt); i++)
                        {
                            stCSV = sr.ReadLine().Split(sepaChr);
                            double tempX = Convert.ToDouble(stCSV[0]);
                            double tempY = Convert.ToDouble(stCSV[1]);
                            double tempZ = Convert.ToDouble(stCSV[2]);
                            cydevo.pnt[i].X = tempX;
                            cydevo.pnt[i].Y = tempY;
                            cydevo.pnt[i].Z = tempZ;
                        }
                    }
                }
                sr.Close();
                sr.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Bounding box over mesh vertices and block outline points, in X and Y only. Z is pinned
        /// to 0 because the view is 2D. Example: min (0,0) and max (30,40) give centre (15,20) and
        /// ModelLength 50, the box diagonal. VerticesCydevo must be built first.
        /// </summary>
        private void CheckMinMax()
        {
            //最大、最小値の検索
            ModelMin.X = double.MaxValue;
            ModelMin.Y = double.MaxValue;
            ModelMin.Z = double.MaxValue;
            ModelMax.X = double.MinValue;
            ModelMax.Y = double.MinValue;
            ModelMax.Z = double.MinValue;

            // Mesh vertices and then block points widen one running box, so an outline lying
            // beyond the grid enlarges the view too.
            for (int i = 0; i < VerticesCydevo.Length; i++)
            {
                if (VerticesCydevo[i].pX < ModelMin.X)
                {
                    ModelMin.X = VerticesCydevo[i].pX;
                }
                if (VerticesCydevo[i].pX > ModelMax.X)
                {
                    ModelMax.X = VerticesCydevo[i].pX;
                }
                if (VerticesCydevo[i].pY < ModelMin.Y)
                {
                    ModelMin.Y = VerticesCydevo[i].pY;
                }
                if (VerticesCydevo[i].pY > ModelMax.Y)
                {
                    ModelMax.Y = VerticesCydevo[i].pY;
                }
            }
            for (int i = 0; i < blk.Count; i++)
            {
                for (int j = 0; j < blk[i].p.Count; j++)
                {
                    if (blk[i].p[j].X < ModelMin.X)
                    {
                        ModelMin.X = blk[i].p[j].X;
                    }
                    if (blk[i].p[j].X > ModelMax.X)
                    {
                        ModelMax.X = blk[i].p[j].X;
                    }
                    if (blk[i].p[j].Y < ModelMin.Y)
                    {
                        ModelMin.Y = blk[i].p[j].Y;
                    }
                    if (blk[i].p[j].Y > ModelMax.Y)
                    {
                        ModelMax.Y = blk[i].p[j].Y;
                    }
                }
            }
            // Neither scan touches Z, so the Z bounds are overwritten here after both.
            ModelMin.Z = 0.0;
            ModelMax.Z = 0.0;

            //中心位置を求める
            ModelCenter = (ModelMax + ModelMin) / 2.0;

            //モデル長さの計算
            ModelLength = (Vector3d.Subtract(ModelMax, ModelMin)).Length;
        }

        /// <summary>
        /// Reads the same layout as ReadFile but skips the block type, mx and my fields, and
        /// appends blocks to whatever blk already holds. It then builds the colours, indices,
        /// outline segments and bounds itself, without creating any OpenGL buffers.
        /// </summary>
        public int ReadFile_OLD(string openfilename, char sepaChr)
        {
            using (System.IO.StreamReader sr = new System.IO.StreamReader(openfilename, Encoding.GetEncoding("Shift_JIS")))
            {
                string[] stCSV = sr.ReadLine().Split(sepaChr);
                if (stCSV[0].ToUpper() == "ORYKRESULT")
                {
                    DataVersion = Convert.ToInt32(stCSV[1]);
                }
                else
                {
                    sr.Close();
                    return 1;
                }
                while (!sr.EndOfStream)
                {
                    stCSV = sr.ReadLine().Split(sepaChr);
                    if (stCSV[0].ToUpper() == "BLOCK")
                    {
                        int n = Convert.ToInt32(stCSV[1]);
                        for (int i = 0; i < n; i++)
                        {
                            CydevoBlock temp = new CydevoBlock();
                            stCSV = sr.ReadLine().Split(sepaChr);
                            int np = Convert.ToInt32(stCSV[1]);
                            temp.cR = Convert.ToInt32(stCSV[2]);
                            temp.cG = Convert.ToInt32(stCSV[3]);
                            temp.cB = Convert.ToInt32(stCSV[4]);
                            temp.cA = Convert.ToSingle(stCSV[5]);
                            temp.name = stCSV[6];
                            for (int j = 0; j < np; j++)
                            {
                                stCSV = sr.ReadLine().Split(sepaChr);
                                double tempX = Convert.ToDouble(stCSV[0]);
                                double tempY = Convert.ToDouble(stCSV[1]);
                                temp.p.Add(new Vector2d(tempX, tempY));
                            }
                            blk.Add(temp);
                        }

                    }
                    else if (stCSV[0].ToUpper() == "CYDEVO")
                    {
                        cydevo.xcnt = Convert.ToInt32(stCSV[1]);
                        cydevo.ycnt = Convert.ToInt32(stCSV[2]);
                        cydevo.pitch = Convert.ToDouble(stCSV[3]);
                        cydevo.xmin = Convert.ToDouble(stCSV[4]);
                        cydevo.ymin = Convert.ToDouble(stCSV[5]);
                        cydevo.pnt = new OpenTK.Vector3d[cydevo.xcnt * cydevo.ycnt];
                        cydevo.pntsw = new int[cydevo.xcnt * cydevo.ycnt];
                        for (int i = 0; i < (cydevo.xcnt * cydevo.ycnt); i++)
                        {
                            // Every slot starts flagged as -1, so a grid position that no file
                            // line lands on stays out of the triangulation.
                            cydevo.pntsw[i] = -1;
                        }
                        int xnum, ynum;
                        double Zmin = double.MaxValue;
                        double Zmax = double.MinValue;
                        for (int i = 0; i < (cydevo.xcnt * cydevo.ycnt); i++)
                        {
                            stCSV = sr.ReadLine().Split(sepaChr);
                            double tempX = Convert.ToDouble(stCSV[0]);
                            double tempY = Convert.ToDouble(stCSV[1]);
                            double tempZ = Convert.ToDouble(stCSV[2]);
                            // Each point is placed by its coordinates, not by file order, and rows
                            // are flipped so the highest Y comes first. Example: xcnt 4, ycnt 3,
                            // pitch 0.5, xmin and ymin 0, point (1.0, 0.0) gives xnum 2, row 0,
                            // slot (3 - 0 - 1) * 4 + 2 = 10.
                            xnum = (int)Math.Round((tempX - cydevo.xmin) / cydevo.pitch);
                            ynum = (cydevo.ycnt - (int)Math.Round((tempY - cydevo.ymin) / cydevo.pitch) - 1) * cydevo.xcnt + xnum;

                            cydevo.pnt[ynum].X = tempX;
                            cydevo.pnt[ynum].Y = tempY;
                            // A Z within 0.0001 of -999.999 flags the point: its Z is stored as 0,
                            // its slot stays -1 and it is left out of Zmin and Zmax.
                            if (Math.Abs(tempZ - -999.999) < 0.0001)
                            {
                                cydevo.pnt[ynum].Z = 0;
                                cydevo.pntsw[ynum] = -1;
                            }
                            else
                            {
                                cydevo.pnt[ynum].Z = tempZ;
                                // Valued slots store the file line index, so any value of 0 or
                                // more means the point has a value.
                                cydevo.pntsw[ynum] = i;
                                if (tempZ < Zmin)
                                    Zmin = tempZ;
                                if (tempZ > Zmax)
                                    Zmax = tempZ;
                            }
                        }
                        float R, G, B;
                        R = 0f;
                        G = 0f;
                        B = 0f;
                        VerticesCydevo = new stPointColor[cydevo.xcnt * cydevo.ycnt];
                        for (int i = 0; i < (cydevo.xcnt * cydevo.ycnt); i++)
                        {
                            VerticesCydevo[i].pX = cydevo.pnt[i].X;
                            VerticesCydevo[i].pY = cydevo.pnt[i].Y;
                            // Colours here span the raw Zmin to Zmax range, not the bounds rounded
                            // to multiples of 10 that SetVBO uses.
                            CalTool.SetGradationColor(cydevo.pnt[i].Z, Zmax, Zmin, ref R, ref G, ref B);
                            VerticesCydevo[i].R = R;
                            VerticesCydevo[i].G = G;
                            VerticesCydevo[i].B = B;
                        }

                    }
                }
                sr.Close();
                sr.Dispose();
            }

            List<int> I = new List<int>();
            I.Clear();

            int n0, n1, n2, n3;
            // The cell rules match those in SetVBO, described there.
            for (int i = 0; i < cydevo.ycnt - 1; i++)
            {
                for (int j = 0; j < cydevo.xcnt - 1; j++)
                {
                    n0 = i * cydevo.xcnt + j;
                    n1 = n0 + 1;
                    n2 = n0 + cydevo.xcnt;
                    n3 = n2 + 1;
                    if ((cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0) ||
                        (cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] == -1 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0)
                        )
                    {
                        I.Add(n0);
                        I.Add(n2);
                        I.Add(n3);
                    }

                    if ((cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0) ||
                        (cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] == -1 && cydevo.pntsw[n3] >= 0)
                        )
                    {
                        I.Add(n0);
                        I.Add(n3);
                        I.Add(n1);
                    }
                    if (cydevo.pntsw[n0] == -1 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0)
                    {
                        I.Add(n2);
                        I.Add(n3);
                        I.Add(n1);
                    }
                    if (cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] == -1)
                    {
                        I.Add(n0);
                        I.Add(n2);
                        I.Add(n1);
                    }
                }
            }

            IndicesCydevo = I.ToArray();

            //ブロック境界座標
            int nn = 0;
            for (int i = 0; i < blk.Count; i++)
            {
                nn += blk[i].p.Count;
            }

            int index = 0;
            // Each point adds a segment to the next point, and the last point closes back to point
            // 0, so there are two vertices per point.
            VerticesBlk = new stPointColor[nn * 2];
            for (int i = 0; i < blk.Count; i++)
            {
                for (int j = 0; j < blk[i].p.Count; j++)
                {
                    VerticesBlk[index].pX = blk[i].p[j].X;
                    VerticesBlk[index].pY = blk[i].p[j].Y;
                    if (j < blk[i].p.Count - 1)
                    {
                        VerticesBlk[index + 1].pX = blk[i].p[j + 1].X;
                        VerticesBlk[index + 1].pY = blk[i].p[j + 1].Y;
                    }
                    else
                    {
                        VerticesBlk[index + 1].pX = blk[i].p[0].X;
                        VerticesBlk[index + 1].pY = blk[i].p[0].Y;
                    }
                    VerticesBlk[index].R = blk[i].cR / 255.0f;
                    VerticesBlk[index].G = blk[i].cG / 255.0f;
                    VerticesBlk[index].B = blk[i].cB / 255.0f;

                    VerticesBlk[index + 1].R = blk[i].cR / 255.0f;
                    VerticesBlk[index + 1].G = blk[i].cG / 255.0f;
                    VerticesBlk[index + 1].B = blk[i].cB / 255.0f;
                    index += 2;
                }
            }

            //最大、最小値の検索
            CheckMinMax();
            return 0;
        }

        /// <summary>
        /// Builds colours, triangle indices and outline segments from what ReadFile loaded, then
        /// uploads them to new OpenGL buffers. cydevo.pnt must hold xcnt * ycnt points. Returns 0.
        /// </summary>
        public int SetVBO()
        {
            double Zmin = double.MaxValue;
            double Zmax = double.MinValue;
            // pntsw is rebuilt from Z on every call. A Z within 0.0001 of -999.999 gives -1, and
            // any other Z gives the point's own index. Only Z values that are not flagged set Zmin
            // and Zmax.
            cydevo.pntsw = new int[cydevo.xcnt * cydevo.ycnt];
            for (int i = 0; i < (cydevo.xcnt * cydevo.ycnt); i++)
            {
                if (Math.Abs(cydevo.pnt[i].Z - -999.999) < 0.0001)
                {
                    cydevo.pntsw[i] = -1;
                }
                else
                {
                    cydevo.pntsw[i] = i;
                    if (cydevo.pnt[i].Z < Zmin) Zmin = cydevo.pnt[i].Z;
                    if (cydevo.pnt[i].Z > Zmax) Zmax = cydevo.pnt[i].Z;
                }
            }


            List<int> I = new List<int>();
            I.Clear();

            int n0, n1, n2, n3;
            // Each cell has corners n0 (row i, column j), n1 to its right, n2 one row on and n3
            // diagonal. Example: xcnt 4, i 1, j 2 gives n0 6, n1 7, n2 10, n3 11. A full cell
            // gives triangles n0-n2-n3 and n0-n3-n1. With one corner flagged, the three valued
            // corners form one triangle, and with two or more flagged the cell adds nothing, so
            // every index refers to a valued point.
            for (int i = 0; i < cydevo.ycnt - 1; i++)
            {
                for (int j = 0; j < cydevo.xcnt - 1; j++)
                {
                    n0 = i * cydevo.xcnt + j;
                    n1 = n0 + 1;
                    n2 = n0 + cydevo.xcnt;
                    n3 = n2 + 1;
                    // The first triangle needs n0, n2 and n3. It is also the only triangle when
                    // just n1 is flagged.
                    if ((cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0) ||
                        (cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] == -1 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0)
                        )
                    {
                        I.Add(n0);
                        I.Add(n2);
                        I.Add(n3);
                    }

                    // The second triangle, which is also the only one when just n2 is flagged.
                    if ((cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0) ||
                        (cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] == -1 && cydevo.pntsw[n3] >= 0)
                        )
                    {
                        I.Add(n0);
                        I.Add(n3);
                        I.Add(n1);
                    }
                    // Only n0 is flagged, so the remaining three corners form the single triangle.
                    if (cydevo.pntsw[n0] == -1 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] >= 0)
                    {
                        I.Add(n2);
                        I.Add(n3);
                        I.Add(n1);
                    }
                    // Only n3 is flagged, so n0, n2 and n1 form the single triangle.
                    if (cydevo.pntsw[n0] >= 0 && cydevo.pntsw[n1] >= 0 && cydevo.pntsw[n2] >= 0 && cydevo.pntsw[n3] == -1)
                    {
                        I.Add(n0);
                        I.Add(n2);
                        I.Add(n1);
                    }
                }
            }

            // The colour bounds round out to multiples of 10, so they hold every Z: Zmax 123.4 gives
            // 130 and Zmin -17.5 gives -20.
            SigmaMax = Math.Ceiling(Zmax / 10.0) * 10.0;
            SigmaMin = Math.Floor(Zmin / 10.0) * 10.0;
            // Writes the raw Z maximum and its rounded colour bound to the console.
            Console.WriteLine("σmax\t" + Zmax.ToString() + "\t" + SigmaMax.ToString());


            float R, G, B;
            R = 0f;
            G = 0f;
            B = 0f;
            VerticesCydevo = new stPointColor[cydevo.xcnt * cydevo.ycnt];
            // Flagged points are coloured too, from their stored Z, but no triangle uses them, so
            // their colour never shows.
            for (int i = 0; i < (cydevo.xcnt * cydevo.ycnt); i++)
            {
                VerticesCydevo[i].pX = cydevo.pnt[i].X;
                VerticesCydevo[i].pY = cydevo.pnt[i].Y;
                CalTool.SetGradationColor(cydevo.pnt[i].Z, SigmaMax, SigmaMin, ref R, ref G, ref B);
                VerticesCydevo[i].R = R;
                VerticesCydevo[i].G = G;
                VerticesCydevo[i].B = B;
            }

            IndicesCydevo = I.ToArray();

            //ブロック境界座標
            int nn = 0;
            for (int i = 0; i < blk.Count; i++)
            {
                nn += blk[i].p.Count;
            }

            int index = 0;
            // Each point j opens a segment to point j + 1, and the last point closes back to point
            // 0, so drawing as Lines gives closed outlines. Example: a block with points A, B and
            // C gives A-B, B-C and C-A, six vertices.
            VerticesBlk = new stPointColor[nn * 2];
            for (int i = 0; i < blk.Count; i++)
            {
                for (int j = 0; j < blk[i].p.Count; j++)
                {
                    VerticesBlk[index].pX = blk[i].p[j].X;
                    VerticesBlk[index].pY = blk[i].p[j].Y;
                    if (j < blk[i].p.Count - 1)
                    {
                        VerticesBlk[index + 1].pX = blk[i].p[j + 1].X;
                        VerticesBlk[index + 1].pY = blk[i].p[j + 1].Y;
                    }
                    else
                    {
                        VerticesBlk[index + 1].pX = blk[i].p[0].X;
                        VerticesBlk[index + 1].pY = blk[i].p[0].Y;
                    }
                    // The integer colour is scaled to a 0 to 1 float: 255 gives 1.0 and 128 about
                    // 0.502. Both ends of a segment share the block colour.
                    VerticesBlk[index].R = blk[i].cR / 255.0f;
                    VerticesBlk[index].G = blk[i].cG / 255.0f;
                    VerticesBlk[index].B = blk[i].cB / 255.0f;

                    VerticesBlk[index + 1].R = blk[i].cR / 255.0f;
                    VerticesBlk[index + 1].G = blk[i].cG / 255.0f;
                    VerticesBlk[index + 1].B = blk[i].cB / 255.0f;
                    index += 2;
                }
            }

            //最大、最小値の検索
            CheckMinMax();

            // Needs a current OpenGL context. This uploads the arrays built above, so they must be
            // complete by here. Buffers from an earlier call are freed first (0 is ignored).
            GL.DeleteBuffer(VboIdCydevo);
            GL.DeleteBuffer(IboIdCydevo);
            GL.DeleteBuffer(VboIdBlk);
            VboIdCydevo = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, VboIdCydevo);
            // The byte size is the vertex count times the 28-byte struct size.
            GL.BufferData(target: BufferTarget.ArrayBuffer, size: (IntPtr)(VerticesCydevo.Length * Marshal.SizeOf(typeof(stPointColor))), data: VerticesCydevo, usage: BufferUsageHint.StaticDraw);

            IboIdCydevo = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, IboIdCydevo);
            // Four bytes per int, matching DrawElementsType.UnsignedInt in Draw.
            GL.BufferData(target: BufferTarget.ElementArrayBuffer, size: (IntPtr)(IndicesCydevo.Length * 4), data: IndicesCydevo, usage: BufferUsageHint.StaticDraw);

            VboIdBlk = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, VboIdBlk);
            GL.BufferData(target: BufferTarget.ArrayBuffer, size: (IntPtr)(VerticesBlk.Length * Marshal.SizeOf(typeof(stPointColor))), data: VerticesBlk, usage: BufferUsageHint.StaticDraw);

            return 0;
        }

        /// <summary>
        /// Each layer is drawn only when its array exists and its switch is exactly 1: block
        /// outlines as separate line segments first, then the grid triangles through the index
        /// buffer. It uses the buffer ids stored by SetVBO.
        /// </summary>
        public void Draw(int resSw, int meshSw, int blkSw)
        {
            if (VerticesBlk != null && blkSw == 1)
            {
                GL.EnableClientState(ArrayCap.VertexArray);
                GL.EnableClientState(ArrayCap.ColorArray);

                GL.BindBuffer(BufferTarget.ArrayBuffer, VboIdBlk);
                // Each pointer is taken from the buffer bound at the time of the call, so
                // unbinding afterwards keeps it in VboIdBlk. Offset 0 is X and Y, and offset 16 is
                // the colour after the two doubles.
                GL.VertexPointer(2, VertexPointerType.Double, Marshal.SizeOf(typeof(stPointColor)), 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, VboIdBlk);
                GL.ColorPointer(3, ColorPointerType.Float, Marshal.SizeOf(typeof(stPointColor)), 16);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

                // The full vertex count is passed, and each consecutive pair forms one segment.
                GL.DrawArrays(PrimitiveType.Lines, 0, VerticesBlk.Length);

                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.DisableClientState(ArrayCap.VertexArray);
                GL.DisableClientState(ArrayCap.ColorArray);
            }

            if (VerticesCydevo != null && resSw == 1)
            {
                GL.EnableClientState(ArrayCap.VertexArray);
                GL.EnableClientState(ArrayCap.ColorArray);

                GL.BindBuffer(BufferTarget.ArrayBuffer, VboIdCydevo);
                GL.VertexPointer(2, VertexPointerType.Double, Marshal.SizeOf(typeof(stPointColor)), 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, VboIdCydevo);
                GL.ColorPointer(3, ColorPointerType.Float, Marshal.SizeOf(typeof(stPointColor)), 16);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                // The index buffer stays bound for DrawElements, whose last argument is a byte
                // offset into it.
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, IboIdCydevo);
                GL.DrawElements(PrimitiveType.Triangles, IndicesCydevo.Length, DrawElementsType.UnsignedInt, 0);

                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.DisableClientState(ArrayCap.VertexArray);
                GL.DisableClientState(ArrayCap.ColorArray);
            }
        }
    }

    /// <summary>
    /// One block outline: its points in drawing order, an integer RGB colour, an alpha, and the
    /// header values read from the file. The constructor starts it with an empty point list and
    /// alpha 1.0.
    /// </summary>
    class CydevoBlock
    {
        public int type;
        public string name;
        public List<OpenTK.Vector2d> p;
        public int cR;//カラー値
        public int cG;
        public int cB;
        public float cA;
        public float cRf;
        public float cGf;
        public float cBf;
        public double mx;
        public double my;

        public CydevoBlock()
        {
            p = new List<Vector2d>();
            p.Clear();
            cR = 0;
            cG = 0;
            cB = 0;
            cRf = 0;
            cGf = 0;
            cBf = 0;
            cA = 1.0f;
            type = 0;
            name = "";
            mx = 0;
            my = 0;
        }
    }

    /// <summary>
    /// Grid of xcnt by ycnt points with spacing pitch and lower corner xmin, ymin. The readers
    /// allocate pnt, and SetVBO or ReadFile_OLD fills pntsw with the same length, one flag per
    /// point.
    /// </summary>
    class Cydevo
    {
        public int xcnt;
        public int ycnt;
        public double pitch;
        public double xmin;
        public double ymin;
        public Vector3d[] pnt;
        public int[] pntsw;
        public Cydevo()
        {
            xcnt = 0;
            ycnt = 0;
            // The spacing is 0.5 until a CYDEVO header line sets it.
            pitch = 0.5;
            xmin = 0;
            ymin = 0;
        }
    }
}
