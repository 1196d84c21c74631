/*
 * Handles resizing and all mouse input for a scrolled picture box, acting on the mode value held
 * in Disp_Sw[0]. Each pointer handler first adds the scroll-bar Values to the client position and
 * converts the result with Gamen.mouse_xy, so the picture box behaves as a window onto a canvas
 * WindArea pixels square. A first successful pick usually moves the mode up by one, and a right
 * click steps it back or clears everything. MouseDown stores drag anchors (startPoint, movePoint),
 * MouseMove draws XOR rubber bands from them plus M_Move and oldPnt, and MouseUp applies the zoom
 * or pan. Selections live in the Sel_* indexes and the Sels_* 0/1 flag arrays.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
namespace WATU_TIN
{
    public partial class MainFrm : Form
    {
        private void MainFrm_Resize(object sender, EventArgs e)
        {
            // WindowState cast to int gives 0 for Normal, 1 for Minimized and 2 for Maximized. The
            // bounds are saved only in the Normal state, so a maximized or minimized size never
            // replaces the last normal placement.
            this.MainFormStyle = (int)this.WindowState;
            if (this.MainFormStyle == 0)
            {
                this.MainFormPosition.X = this.Left;
                this.MainFormPosition.Y = this.Top;
                this.MainFormPosition.Width = this.Width;
                this.MainFormPosition.Height = this.Height;
            }
            // The scroll ranges depend on picpanel's new size, so they are recomputed before the
            // picture box is sized to match.
            this.ScrollBar_SizeChange();
            this.PictureBox_SizeChange();
        }

        private void ScrollBar_SizeChange()
        {
            // The horizontal bar is shortened by the vertical panel's width so that the two bars
            // do not overlap in the corner.
            this.hScrollBar1.Width = this.hpanel.Width - this.vpanel.Width;
            this.vScrollBar1.Height = this.vpanel.Height;
            // The canvas is WindArea pixels wide and tall, and the scroll Value is the canvas
            // pixel shown at the panel's left or top edge, so the largest useful Value is WindArea
            // minus the panel size.
            this.hScrollBar1.Maximum = GlobalObjects.WindArea - this.picpanel.Width;
            this.vScrollBar1.Maximum = GlobalObjects.WindArea - this.picpanel.Height;
            // A WinForms scroll bar lets the user reach only Maximum − LargeChange + 1. Adding
            // LargeChange therefore makes the far edge reachable: with WindArea 4000, a panel 800
            // wide and LargeChange 100, Maximum becomes 3300 and the user can drag to 3201.
            this.hScrollBar1.Maximum += this.hScrollBar1.LargeChange;
            this.vScrollBar1.Maximum += this.vScrollBar1.LargeChange;
        }

        private void PictureBox_SizeChange()
        {
            // The picture box only ever covers the visible panel, not the whole canvas. Scrolling
            // is applied by offsetting coordinates with the scroll Values, not by moving the box.
            this.pictureBox1.Width = this.picpanel.Width;
            this.pictureBox1.Height = this.picpanel.Height;
            this.pictureBox1.Refresh();
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // cntx and cnty are the scroll offsets. mx and my are the pointer position on the full
            // canvas, which is the form mouse_xy expects.
            int cntx = this.hScrollBar1.Value;
            int cnty = this.vScrollBar1.Value;
            int mx = cntx + e.X;
            int my = cnty + e.Y;
            this.Gamen.mouse_xy(mx, my, out double x, out double y);
            // In a .NET numeric format, '/' is not a special character, so it is printed
            // literally. The first value, including the slash, is right-aligned in 12 characters.
            // For example, x = 1234.5 and y = -6.25 give "   1234.500/-6.250".
            this.s_panel2.Text = string.Format("{0,12:0.000/}{1:0.000}", x, y);
            if (this.Disp_Sw[0] == 16)
            {
                // Panning starts only after the pointer has moved more than sqrt(250), about 15.8
                // pixels, from where the button went down. For example, a 10×10 move (200) does
                // nothing, and a 12×12 move (288) pans. movePoint and mx/my both include the scroll
                // offsets.
                if (Math.Pow(this.movePoint.X - mx, 2.0) + Math.Pow(this.movePoint.Y - my, 2.0) > 250.0)
                {
                    // movePoint holds canvas pixels and e.X/e.Y are client pixels. With a scroll
                    // Value of 100, a press at client 50 stores 150, and a pointer now at client
                    // 80 passes 70. MouseUp passes the same expression when the drag ends.
                    this.gmn_idou(this.movePoint.X - e.X, this.movePoint.Y - e.Y);
                }
            }
            else if (this.Disp_Sw[0] == 11 || this.Disp_Sw[0] == 21)
            {
                // Modes 11 and 21 are the rubber-band drags that MouseDown starts from modes 10
                // and 20.
                Graphics g = this.pictureBox1.CreateGraphics();
                // Outside the panel the frame is neither erased nor redrawn, so M_Move keeps the
                // last frame drawn inside. The Graphics object is still disposed before returning.
                if (e.X < 0 || e.X > this.picpanel.Width || e.Y < 0 || e.Y > this.picpanel.Height)
                {
                    g.Dispose();
                    return;
                }
                // GetHdc locks the Graphics for raw GDI calls until ReleaseHdc. That is why the
                // handle is released before Dispose at the end of this block.
                IntPtr hdc = g.GetHdc();
                // With the default opaque background mode, the gaps of a dotted pen are painted in
                // the background colour and combined with the screen through the same ROP. Black
                // XOR leaves pixels unchanged, so only the dots show and only the dots need
                // undoing.
                int oldBkColor = GDI.SetBkColor(hdc, GDI.RGB(0, 0, 0));
                // With XOR, drawing the same shape twice restores the original pixels. This is
                // what lets the frame be erased without repainting the picture.
                int oldRop = GDI.SetROP2(hdc, drawingMode.R2_XORPEN);
                // A white pen under XOR inverts every pixel it touches, so the frame stays visible
                // on any background.
                IntPtr hPen = GDI.CreatePen(PenStyles.PS_DOT, 1, GDI.RGB(255, 255, 255));
                IntPtr oldPen = GDI.SelectObject(hdc, hPen);
                // The hollow stock brush makes Rectangle draw only the outline. A filled interior
                // would XOR the whole area.
                IntPtr oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(BrushStyles.NULL_BRUSH));
                // This XOR pass redraws the previous rubber-band frame, which erases it. Only
                // after that is M_Move replaced and the new frame drawn just below. If M_Move
                // were updated first, the old frame would stay on screen. Min/Max normalise
                // the corners, because Width and Height turn negative when the drag goes up or
                // to the left.
                GDI.Rectangle(hdc, Math.Min(this.M_Move.X, this.M_Move.X + this.M_Move.Width), Math.Min(this.M_Move.Y, this.M_Move.Y + this.M_Move.Height), Math.Max(this.M_Move.X, this.M_Move.X + this.M_Move.Width), Math.Max(this.M_Move.Y, this.M_Move.Y + this.M_Move.Height));
                Point endPoint = new Point(e.X, e.Y);
                // startPoint and M_Move are in client pixels, unlike movePoint. The width and
                // height are signed, so a drag up and to the left gives negative values.
                this.M_Move = new Rectangle(this.startPoint.X, this.startPoint.Y, endPoint.X - this.startPoint.X, endPoint.Y - this.startPoint.Y);
                GDI.Rectangle(hdc, Math.Min(this.M_Move.X, this.M_Move.X + this.M_Move.Width), Math.Min(this.M_Move.Y, this.M_Move.Y + this.M_Move.Height), Math.Max(this.M_Move.X, this.M_Move.X + this.M_Move.Width), Math.Max(this.M_Move.Y, this.M_Move.Y + this.M_Move.Height));
                // The previous brush and pen are selected back before DeleteObject, because a GDI
                // object must not be deleted while it is still selected into a device context. The
                // ROP and background colour are then restored for later painting on the same
                // control.
                GDI.SelectObject(hdc, oldBrush);
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(hPen);
                GDI.SetROP2(hdc, (drawingMode)oldRop);
                GDI.SetBkColor(hdc, oldBkColor);
                g.ReleaseHdc(hdc);
                g.Dispose();
            }
            // Modes 51 and 53 follow MouseDown picking a first point in modes 50 and 52. The
            // rubber line runs from that point to the pointer.
            if (this.Disp_Sw[0] == 51 || this.Disp_Sw[0] == 53)
            {
                Graphics g = this.pictureBox1.CreateGraphics();
                CPointD pt = this.Sokuten.GetZokusei(this.Sel_Pno).GetPoint();
                // disp_xy gives canvas pixels. Subtracting cntx and cnty below turns them into
                // client pixels for drawing on the picture box.
                this.Gamen.disp_xy(pt.x, pt.y, out int x1, out int y1);
                this.Gamen.disp_xy(this.oldPnt.x, this.oldPnt.y, out int x2, out int y2);
                IntPtr hdc = g.GetHdc();
                int oldRop = GDI.SetROP2(hdc, drawingMode.R2_XORPEN);
                IntPtr hPen = GDI.CreatePen(PenStyles.PS_SOLID, 1, GDI.RGB(255, 255, 0));
                IntPtr oldPen = GDI.SelectObject(hdc, hPen);
                // The first XOR line is drawn from the selected point to the previous pointer
                // position stored in oldPnt, which erases it. The second line draws the new one to
                // the current pointer.
                GDI.MoveToEx(hdc, x1 - cntx, y1 - cnty, 0);
                GDI.LineTo(hdc, x2 - cntx, y2 - cnty);
                GDI.MoveToEx(hdc, x1 - cntx, y1 - cnty, 0);
                GDI.LineTo(hdc, e.X, e.Y);
                GDI.SelectObject(hdc, oldPen);
                GDI.DeleteObject(hPen);
                GDI.SetROP2(hdc, (drawingMode)oldRop);
                g.ReleaseHdc(hdc);
                // oldPnt is stored in the coordinates returned by mouse_xy, not in pixels, and is
                // re-converted on the next move. This lets it stay valid even if the scroll
                // offsets change in between.
                this.oldPnt = new CPointD(x, y);
                g.Dispose();
            }
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks use the same canvas-pixel conversion as MouseMove, so x and y are the clicked
            // position as returned by mouse_xy.
            int mx = this.hScrollBar1.Value + e.X;
            int my = this.vScrollBar1.Value + e.Y;
            this.Gamen.mouse_xy(mx, my, out double x, out double y);
            if (e.Button == MouseButtons.Left)
            {
                // Mode 0 is plain selection. The flag of the old point is cleared before the new
                // pick, so at most one point is flagged here, and a miss leaves nothing selected.
                if (this.Disp_Sw[0] == 0)
                {
                    if (this.Sel_Pno >= 0)
                    {
                        this.Sels_Pno[this.Sel_Pno] = 0;
                        this.Sel_Pno = -1;
                    }
                    this.Sel_Pno = this.Sokuten.SelSokuten(x, y);
                    if (this.Sel_Pno >= 0)
                    {
                        this.Sels_Pno[this.Sel_Pno] = 1;
                    }
                    this.StatusMessage();
                    this.pictureBox1.Refresh();
                }
                else if (this.Disp_Sw[0] == 600)
                {
                    // In Sel_Line_Sw the last argument 0 goes with d_Line and the Sels_dLno flags,
                    // while 1 (mode 71) goes with O_Line and Sels_OLno. A result ≥ 0 is a hit and
                    // moves the mode to 601.
                    this.Sel_Lno = this.Sel_Line_Sw(x, y, 0);
                    if (this.Sel_Lno >= 0)
                    {
                        this.Sels_dLno[this.Sel_Lno] = 1;
                        this.Disp_Sw[0] += 1;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 601)
                {
                    // Mode 601 intersects the first line with each further line that is clicked.
                    // The mode stays at 601 afterwards, so several lines can be tried against the
                    // same first line.
                    int lno = this.Sel_Line_Sw(x, y, 0);
                    if (lno >= 0)
                    {
                        if (lno != this.Sel_Lno)
                        {
                            CLineZokusei pLine1 = this.d_Line.GetZokusei(this.Sel_Lno);
                            CLineZokusei pLine2 = this.d_Line.GetZokusei(lno);
                            int pnoSt1 = pLine1.GetPnoSt();
                            int pnoEd1 = pLine1.GetPnoEd();
                            int pnoSt2 = pLine2.GetPnoSt();
                            int pnoEd2 = pLine2.GetPnoEd();
                            // Lines that share an end point are skipped, since any crossing
                            // between them would be at that shared point.
                            if (pnoSt1 != pnoSt2 && pnoSt1 != pnoEd2 && pnoEd1 != pnoSt2 && pnoEd1 != pnoEd2)
                            {
                                CPointD s_pnt1 = this.Sokuten.GetZokusei(pnoSt1).GetPoint();
                                CPointD e_pnt1 = this.Sokuten.GetZokusei(pnoEd1).GetPoint();
                                CPointD s_pnt2 = this.Sokuten.GetZokusei(pnoSt2).GetPoint();
                                CPointD e_pnt2 = this.Sokuten.GetZokusei(pnoEd2).GetPoint();
                                CPointD ktn = default(CPointD);
                                // dcal_ktn receives the start and end of both lines and writes the
                                // crossing into ktn. A negative result means no point is offered.
                                int ret = GlobalObjects.dcal_ktn(s_pnt1.x, s_pnt1.y, e_pnt1.x, e_pnt1.y, s_pnt2.x, s_pnt2.y, e_pnt2.x, e_pnt2.y, out ktn.x, out ktn.y);
                                if (ret >= 0)
                                {
                                    // The crossing is rounded to three decimals, away from zero on
                                    // a tie (12.34567 becomes 12.346). The duplicate test and the
                                    // stored point therefore use the same values.
                                    ktn.x = Math.Round(ktn.x, 3, MidpointRounding.AwayFromZero);
                                    ktn.y = Math.Round(ktn.y, 3, MidpointRounding.AwayFromZero);
                                    // GosaSokuten is called with a tolerance of 0.0001, and only a
                                    // negative result leads on to the prompt.
                                    if (this.Sokuten.GosaSokuten(ktn.x, ktn.y, 0.0001) < 0)
                                    {
                                        // The second line is flagged only for the prompt: the
                                        // picture is refreshed to show it while the modal box is
                                        // open, and the flag is cleared whichever button is
                                        // chosen.
                                        this.Sels_dLno[lno] = 1;
                                        this.pictureBox1.Refresh();
                                        DialogResult dialogResult = MessageBox.Show("交点を追加しますか？", "確認", MessageBoxButtons.YesNo);
                                        this.Sels_dLno[lno] = 0;
                                        if (dialogResult == DialogResult.Yes)
                                        {
                                            CSokutenZokusei d_WS = new CSokutenZokusei();
                                            d_WS.SetPoint(new CPointD(ktn.x, ktn.y));
                                            // If AddSokuten fails, the handler returns before the
                                            // final Refresh.
                                            if (this.Sokuten.AddSokuten(d_WS) < 0)
                                            {
                                                return;
                                            }
                                        }
                                        this.pictureBox1.Refresh();
                                    }
                                }
                            }
                        }
                    }
                }
                else if (this.Disp_Sw[0] == 602 || this.Disp_Sw[0] == 604 || this.Disp_Sw[0] == 606)
                {
                    // Modes 602, 604 and 606 pick the base point and move on to 603, 605 and 607.
                    // A miss keeps the mode unchanged.
                    this.Sel_Pno = this.Sokuten.SelSokuten(x, y);
                    if (this.Sel_Pno >= 0)
                    {
                        this.Sels_Pno[this.Sel_Pno] = 1;
                        this.Disp_Sw[0] += 1;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 603 || this.Disp_Sw[0] == 605 || this.Disp_Sw[0] == 607)
                {
                    // With the point fixed, each clicked line gives a candidate new point. The
                    // mode does not change, so more lines can be clicked against the same point.
                    int lno = this.Sel_Line_Sw(x, y, 0);
                    if (lno >= 0)
                    {
                        CLineZokusei pLine = this.d_Line.GetZokusei(lno);
                        int pnoSt = pLine.GetPnoSt();
                        int pnoEd = pLine.GetPnoEd();
                        CPointD s_pnt = this.Sokuten.GetZokusei(pnoSt).GetPoint();
                        CPointD e_pnt = this.Sokuten.GetZokusei(pnoEd).GetPoint();
                        CPointD pt = this.Sokuten.GetZokusei(this.Sel_Pno).GetPoint();
                        CPointD ktn = default(CPointD);
                        int ret;
                        if (this.Disp_Sw[0] == 603)
                        {
                            // Mode 603 intersects the clicked line with a vertical line through
                            // the chosen point, spanning y from −9.999999999E+06 to
                            // +9.999999999E+06.
                            ret = GlobalObjects.dcal_ktn(pt.x, -9.999999999E+06, pt.x, 9.999999999E+06, s_pnt.x, s_pnt.y, e_pnt.x, e_pnt.y, out ktn.x, out ktn.y);
                        }
                        else if (this.Disp_Sw[0] == 605)
                        {
                            // Mode 605 does the same with a horizontal line through the point's y.
                            ret = GlobalObjects.dcal_ktn(-9.999999999E+06, pt.y, 9.999999999E+06, pt.y, s_pnt.x, s_pnt.y, e_pnt.x, e_pnt.y, out ktn.x, out ktn.y);
                        }
                        else
                        {
                            // Mode 607 instead passes the line's ends and the chosen point to
                            // dcal_asi.
                            ret = GlobalObjects.dcal_asi(s_pnt.x, s_pnt.y, e_pnt.x, e_pnt.y, pt.x, pt.y, out ktn.x, out ktn.y);
                        }
                        if (ret >= 0)
                        {
                            ktn.x = Math.Round(ktn.x, 3, MidpointRounding.AwayFromZero);
                            ktn.y = Math.Round(ktn.y, 3, MidpointRounding.AwayFromZero);
                            if (this.Sokuten.GosaSokuten(ktn.x, ktn.y, 0.0001) < 0)
                            {
                                this.Sels_dLno[lno] = 1;
                                // In mode 607 Sel_Lno is set to the clicked line only while the
                                // prompt is open and is set back to −1 afterwards. The other two
                                // modes leave it unchanged.
                                if (this.Disp_Sw[0] == 607)
                                {
                                    this.Sel_Lno = lno;
                                }
                                this.pictureBox1.Refresh();
                                DialogResult dialogResult = MessageBox.Show("交点を追加しますか？", "確認", MessageBoxButtons.YesNo);
                                this.Sels_dLno[lno] = 0;
                                if (this.Disp_Sw[0] == 607)
                                {
                                    this.Sel_Lno = -1;
                                }
                                if (dialogResult == DialogResult.Yes)
                                {
                                    CSokutenZokusei d_WS = new CSokutenZokusei();
                                    d_WS.SetPoint(new CPointD(ktn.x, ktn.y));
                                    if (this.Sokuten.AddSokuten(d_WS) < 0)
                                    {
                                        return;
                                    }
                                }
                                this.pictureBox1.Refresh();
                            }
                        }
                    }
                }
                else if (this.Disp_Sw[0] == 70)
                {
                    // Mode 70 toggles the clicked line's flag, so clicking it twice removes it
                    // from the set. A right click in this mode deletes every flagged line.
                    this.Sel_Lno = this.Sel_Line_Sw(x, y, 0);
                    if (this.Sel_Lno >= 0)
                    {
                        if (this.Sels_dLno[this.Sel_Lno] == 0)
                        {
                            this.Sels_dLno[this.Sel_Lno] = 1;
                        }
                        else
                        {
                            this.Sels_dLno[this.Sel_Lno] = 0;
                        }
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 71)
                {
                    // Mode 71 is the same toggle for O_Line, using selector 1 and the Sels_OLno
                    // flags.
                    this.Sel_Lno = this.Sel_Line_Sw(x, y, 1);
                    if (this.Sel_Lno >= 0)
                    {
                        if (this.Sels_OLno[this.Sel_Lno] == 0)
                        {
                            this.Sels_OLno[this.Sel_Lno] = 1;
                        }
                        else
                        {
                            this.Sels_OLno[this.Sel_Lno] = 0;
                        }
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 30 || this.Disp_Sw[0] == 35 || this.Disp_Sw[0] == 40)
                {
                    // Modes 30, 35 and 40 add a block at the click. Mode 30 adds to modBlock and
                    // 35 to souBlock, both measured against d_Line (dsw 0), while 40 adds to
                    // kidBlock measured against O_Line (dsw 1).
                    int dsw;
                    int lcnt;
                    if (this.Disp_Sw[0] == 30 || this.Disp_Sw[0] == 35)
                    {
                        dsw = 0;
                        lcnt = this.d_Line.GetCount();
                    }
                    else
                    {
                        dsw = 1;
                        lcnt = this.O_Line.GetCount();
                    }
                    int[] buf_pn = new int[this.Sokuten.GetCount() + 1];
                    int[] buf_ln = new int[lcnt];
                    // ChkLPInfo runs before get_BlkArea each time. The
                    // first array holds one entry per point plus one,
                    // and the second holds one entry per line of the
                    // chosen set: d_Line when dsw is 0, O_Line when
                    // it is 1.
                    this.ChkLPInfo(dsw);
                    int ret = this.get_BlkArea(buf_pn, buf_ln, x, y, dsw);
                    // get_BlkArea returning 0 means it found nothing around the click, so no block
                    // is added. Clearing the arrays only drops the local references.
                    if (ret == 0)
                    {
                        buf_ln = null;
                        buf_pn = null;
                    }
                    else
                    {
                        CBlockZokusei d_blk = new CBlockZokusei();
                        d_blk.SetPoint(new CPointD(x, y));
                        if (this.Disp_Sw[0] == 30)
                        {
                            ret = this.modBlock.AddBlock(d_blk);
                        }
                        else if (this.Disp_Sw[0] == 35)
                        {
                            ret = this.souBlock.AddBlock(d_blk);
                        }
                        else
                        {
                            ret = this.kidBlock.AddBlock(d_blk);
                        }
                        // The picture is refreshed only when AddBlock reports success (≥ 0).
                        if (ret >= 0)
                        {
                            buf_ln = null;
                            buf_pn = null;
                            this.pictureBox1.Refresh();
                        }
                    }
                }
                else if (this.Disp_Sw[0] == 31 || this.Disp_Sw[0] == 41)
                {
                    // Modes 31 and 41 select an existing block and show its outline. Sel_Block_Sw
                    // reports in Sel_Bsw which set was hit, with 0 for modBlock, 1 for souBlock
                    // and anything else for kidBlock. Mode 41 searches only kidBlock and fixes
                    // Sel_Bsw at 2.
                    int i;
                    int dsw;
                    int lcnt;
                    if (this.Disp_Sw[0] == 31)
                    {
                        this.Sel_Bno = this.Sel_Block_Sw(x, y, out this.Sel_Bsw);
                        dsw = 0;
                        lcnt = this.d_Line.GetCount();
                    }
                    else
                    {
                        this.Sel_Bno = this.kidBlock.SelBlock(x, y, out _);
                        this.Sel_Bsw = 2;
                        dsw = 1;
                        lcnt = this.O_Line.GetCount();
                    }
                    if (this.Sel_Bno >= 0)
                    {
                        CBlockZokusei d_blk;
                        if (this.Sel_Bsw == 0)
                        {
                            d_blk = this.modBlock.GetZokusei(this.Sel_Bno);
                        }
                        else if (this.Sel_Bsw == 1)
                        {
                            d_blk = this.souBlock.GetZokusei(this.Sel_Bno);
                        }
                        else
                        {
                            d_blk = this.kidBlock.GetZokusei(this.Sel_Bno);
                        }
                        int[] buf_pn = new int[this.Sokuten.GetCount() + 1];
                        int[] buf_ln = new int[lcnt];
                        this.ChkLPInfo(dsw);
                        // The outline is recomputed from the block's own stored point, not from
                        // the click, and its first cpsn entries in buf_ln are line indexes. These
                        // are flagged for display.
                        int cpsn = this.get_BlkArea(buf_pn, buf_ln, d_blk.GetPoint().x, d_blk.GetPoint().y, dsw);
                        if (dsw == 0)
                        {
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_dLno[buf_ln[i]] = 1;
                            }
                        }
                        else
                        {
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_OLno[buf_ln[i]] = 1;
                            }
                        }
                        buf_ln = null;
                        buf_pn = null;
                        // The mode moves to 32 or 42, which use the Sel_Bno and Sel_Bsw chosen
                        // here.
                        this.Disp_Sw[0] += 1;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 32 || this.Disp_Sw[0] == 42)
                {
                    // Modes 32 and 42 move the selected block's point to the click. This happens
                    // only if the click lies inside some area, and the mode stays so it can be
                    // moved again.
                    int cpsn;
                    int i;
                    int dsw;
                    int lcnt;
                    if (this.Disp_Sw[0] == 32)
                    {
                        dsw = 0;
                        lcnt = this.d_Line.GetCount();
                    }
                    else
                    {
                        dsw = 1;
                        lcnt = this.O_Line.GetCount();
                    }
                    int[] buf_pn = new int[this.Sokuten.GetCount() + 1];
                    int[] buf_ln = new int[lcnt];
                    this.ChkLPInfo(dsw);
                    cpsn = this.get_BlkArea(buf_pn, buf_ln, x, y, dsw);
                    if (cpsn == 0)
                    {
                        buf_ln = null;
                        buf_pn = null;
                    }
                    else
                    {
                        if (dsw == 0)
                        {
                            // All flags up to GetMaxCount are cleared before the new area's lines
                            // are flagged, so the old outline does not stay highlighted.
                            for (i = 0; i < this.d_Line.GetMaxCount(); i++)
                            {
                                this.Sels_dLno[i] = 0;
                            }
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_dLno[buf_ln[i]] = 1;
                            }
                        }
                        else
                        {
                            for (i = 0; i < this.O_Line.GetMaxCount(); i++)
                            {
                                this.Sels_OLno[i] = 0;
                            }
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_OLno[buf_ln[i]] = 1;
                            }
                        }
                        CBlockZokusei d_blk;
                        // The block is found again through Sel_Bno and Sel_Bsw as set in mode 31
                        // or 41. Those stay valid here because only a right click in this mode
                        // resets them.
                        if (this.Sel_Bsw == 0)
                        {
                            d_blk = this.modBlock.GetZokusei(this.Sel_Bno);
                        }
                        else if (this.Sel_Bsw == 1)
                        {
                            d_blk = this.souBlock.GetZokusei(this.Sel_Bno);
                        }
                        else
                        {
                            d_blk = this.kidBlock.GetZokusei(this.Sel_Bno);
                        }
                        d_blk.SetPoint(new CPointD(x, y));
                        buf_ln = null;
                        buf_pn = null;
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 33 || this.Disp_Sw[0] == 43)
                {
                    // Modes 33 and 43 pick a block the same way as 31 and 41, highlight its
                    // outline, and ask before calling DelBlock.
                    int cpsn;
                    int dsw;
                    int i;
                    int lcnt;
                    if (this.Disp_Sw[0] == 33)
                    {
                        this.Sel_Bno = this.Sel_Block_Sw(x, y, out this.Sel_Bsw);
                        dsw = 0;
                        lcnt = this.d_Line.GetCount();
                    }
                    else
                    {
                        this.Sel_Bno = this.kidBlock.SelBlock(x, y, out _);
                        this.Sel_Bsw = 2;
                        dsw = 1;
                        lcnt = this.O_Line.GetCount();
                    }
                    if (this.Sel_Bno >= 0)
                    {
                        CBlockZokusei d_blk;
                        if (this.Sel_Bsw == 0)
                        {
                            d_blk = this.modBlock.GetZokusei(this.Sel_Bno);
                        }
                        else if (this.Sel_Bsw == 1)
                        {
                            d_blk = this.souBlock.GetZokusei(this.Sel_Bno);
                        }
                        else
                        {
                            d_blk = this.kidBlock.GetZokusei(this.Sel_Bno);
                        }
                        int[] buf_pn = new int[this.Sokuten.GetCount() + 1];
                        int[] buf_ln = new int[lcnt];
                        this.ChkLPInfo(dsw);
                        cpsn = this.get_BlkArea(buf_pn, buf_ln, d_blk.GetPoint().x, d_blk.GetPoint().y, dsw);
                        if (dsw == 0)
                        {
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_dLno[buf_ln[i]] = 1;
                            }
                        }
                        else
                        {
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_OLno[buf_ln[i]] = 1;
                            }
                        }
                        this.pictureBox1.Refresh();
                        if (DialogResult.Yes == MessageBox.Show("ブロックを削除します。", "確認", MessageBoxButtons.YesNo))
                        {
                            this.DelBlock(this.Sel_Bno, this.Sel_Bsw);
                        }
                        // The flags are cleared from the buf_ln indexes collected before the
                        // prompt, whichever button was chosen. Sel_Bno and Sel_Bsw go back to −1,
                        // but the mode stays, so another block can be picked.
                        if (dsw == 0)
                        {
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_dLno[buf_ln[i]] = 0;
                            }
                        }
                        else
                        {
                            for (i = 0; i < cpsn; i++)
                            {
                                this.Sels_OLno[buf_ln[i]] = 0;
                            }
                        }
                        this.Sel_Bno = this.Sel_Bsw = -1;
                        buf_ln = null;
                        buf_pn = null;
                        this.pictureBox1.Refresh();
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (this.Disp_Sw[0] == 0)
                {
                    // In mode 0 a right click on a valid, flagged selection does nothing. The
                    // bounds check runs before Sels_Pno is indexed. With no such selection it
                    // falls through to the full reset at the end.
                    if (this.Sel_Pno >= 0 && this.Sel_Pno < this.Sokuten.GetCount() && this.Sels_Pno[this.Sel_Pno] == 1)
                    {
                        return;
                    }
                }
                else
                {
                    // Modes 10, 20 and 15 are the idle zoom and pan modes. Right click returns to
                    // the mode saved in Disp_Sw[1] and clears it. The mid-drag modes 11, 21 and 16
                    // are not listed and end in the full reset instead.
                    if (this.Disp_Sw[0] == 10 || this.Disp_Sw[0] == 20 || this.Disp_Sw[0] == 15)
                    {
                        this.Disp_Sw[0] = this.Disp_Sw[1];
                        this.Disp_Sw[1] = 0;
                        this.StatusMessage();
                        return;
                    }
                    // These modes each hold one chosen point, so right click unflags it and steps
                    // back one mode (51 to 50, 607 to 606) to pick again.
                    if (this.Disp_Sw[0] == 51 || this.Disp_Sw[0] == 53 || this.Disp_Sw[0] == 603 || this.Disp_Sw[0] == 605 || this.Disp_Sw[0] == 607)
                    {
                        this.Sels_Pno[this.Sel_Pno] = 0;
                        this.Sel_Pno = -1;
                        this.Disp_Sw[0]--;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                        return;
                    }
                    // Mode 601 steps back to 600 after unflagging the first line.
                    if (this.Disp_Sw[0] == 601)
                    {
                        this.Sels_dLno[this.Sel_Lno] = 0;
                        this.Sel_Lno = -1;
                        this.Disp_Sw[0]--;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                        return;
                    }
                    if (this.Disp_Sw[0] == 70)
                    {
                        int first;
                        // first is the lowest flagged line. If none is flagged, the code skips the
                        // block below and reaches the full reset, which leaves mode 70.
                        for (first = 0; first < this.d_Line.GetCount(); first++)
                        {
                            if (this.Sels_dLno[first] != 0)
                            {
                                break;
                            }
                        }
                        if (first < this.d_Line.GetCount())
                        {
                            if (MessageBox.Show("選択した要素を削除しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Flagged lines are marked by setting both end indexes to −1. The
                                // loop below then shifts every line with two non-negative ends
                                // down over the gaps.
                                for (int i = first; i < this.d_Line.GetCount(); i++)
                                {
                                    if (this.Sels_dLno[i] != 0)
                                    {
                                        CLineZokusei pLine = this.d_Line.GetZokusei(i);
                                        pLine.SetPnoSt(-1);
                                        pLine.SetPnoEd(-1);
                                    }
                                }
                                int cnt = first;
                                for (int i = first; i < this.d_Line.GetCount(); i++)
                                {
                                    CLineZokusei pLine = this.d_Line.GetZokusei(i);
                                    if (pLine.GetPnoSt() >= 0 && pLine.GetPnoEd() >= 0)
                                    {
                                        this.d_Line.SetCopy(cnt, this.d_Line.GetCopy(i));
                                        cnt++;
                                    }
                                }
                                this.d_Line.SetCount(cnt);
                            }
                            // Flags are cleared up to GetMaxCount whether the prompt was answered
                            // Yes or No. The return keeps mode 70 for further selection.
                            for (int i = 0; i < this.d_Line.GetMaxCount(); i++)
                            {
                                this.Sels_dLno[i] = 0;
                            }
                            this.pictureBox1.Refresh();
                            return;
                        }
                    }
                    else if (this.Disp_Sw[0] == 71)
                    {
                        // The same delete-and-compact sequence as mode 70, applied to O_Line and
                        // Sels_OLno.
                        int first;
                        for (first = 0; first < this.O_Line.GetCount(); first++)
                        {
                            if (this.Sels_OLno[first] != 0)
                            {
                                break;
                            }
                        }
                        if (first < this.O_Line.GetCount())
                        {
                            if (MessageBox.Show("選択した要素を削除しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                for (int i = first; i < this.O_Line.GetCount(); i++)
                                {
                                    if (this.Sels_OLno[i] != 0)
                                    {
                                        CLineZokusei pLine = this.O_Line.GetZokusei(i);
                                        pLine.SetPnoSt(-1);
                                        pLine.SetPnoEd(-1);
                                    }
                                }
                                int cnt = first;
                                for (int i = first; i < this.O_Line.GetCount(); i++)
                                {
                                    CLineZokusei pLine = this.O_Line.GetZokusei(i);
                                    if (pLine.GetPnoSt() >= 0 && pLine.GetPnoEd() >= 0)
                                    {
                                        this.O_Line.SetCopy(cnt, this.O_Line.GetCopy(i));
                                        cnt++;
                                    }
                                }
                                this.O_Line.SetCount(cnt);
                            }
                            for (int i = 0; i < this.O_Line.GetMaxCount(); i++)
                            {
                                this.Sels_OLno[i] = 0;
                            }
                            this.pictureBox1.Refresh();
                            return;
                        }
                    }
                    else if (this.Disp_Sw[0] == 32 || this.Disp_Sw[0] == 42)
                    {
                        // Leaving 32 or 42 clears the outline flags and the chosen block, and
                        // steps back to 31 or 41.
                        if (this.Disp_Sw[0] == 32)
                        {
                            for (int i = 0; i < this.d_Line.GetMaxCount(); i++)
                            {
                                this.Sels_dLno[i] = 0;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < this.O_Line.GetMaxCount(); i++)
                            {
                                this.Sels_OLno[i] = 0;
                            }
                        }
                        this.Sel_Bno = this.Sel_Bsw = -1;
                        this.Disp_Sw[0]--;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                        return;
                    }
                }
                // This is the full reset, reached from every mode without its own handling above.
                // Clearing ActiveControl takes focus off any control. Both mode slots go to 0,
                // every flag array is cleared up to its set's GetMaxCount, and all selection
                // indexes go to −1.
                this.ActiveControl = null;
                this.Disp_Sw[0] = this.Disp_Sw[1] = 0;
                for (int i = 0; i < this.Sokuten.GetMaxCount(); i++)
                {
                    this.Sels_Pno[i] = 0;
                }
                for (int i = 0; i < this.d_Line.GetMaxCount(); i++)
                {
                    this.Sels_dLno[i] = 0;
                }
                for (int i = 0; i < this.O_Line.GetMaxCount(); i++)
                {
                    this.Sels_OLno[i] = 0;
                }
                this.Sel_Pno = this.Sel_Lno = this.Sel_Bno = this.Sel_Bsw = -1;
                this.StatusMessage();
                this.pictureBox1.Refresh();
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            int mx = this.hScrollBar1.Value + e.X;
            int my = this.vScrollBar1.Value + e.Y;
            this.Gamen.mouse_xy(mx, my, out double x, out double y);
            // MouseDown acts only on the left button and never in mode 0, where selection happens
            // on click instead.
            if (e.Button == MouseButtons.Left && this.Disp_Sw[0] != 0)
            {
                if (this.Disp_Sw[0] == 10)
                {
                    // startPoint is kept in client pixels to match the e.X/e.Y values MouseMove
                    // compares with it. M_Move is emptied so the first erase pass does not target
                    // a frame left over from an earlier drag.
                    this.startPoint = new Point(e.X, e.Y);
                    this.M_Move = new Rectangle(0, 0, 0, 0);
                    this.Disp_Sw[0] = 11;
                    this.StatusMessage();
                }
                else if (this.Disp_Sw[0] == 20)
                {
                    this.startPoint = new Point(e.X, e.Y);
                    this.M_Move = new Rectangle(0, 0, 0, 0);
                    this.Disp_Sw[0] = 21;
                    this.StatusMessage();
                }
                else if (this.Disp_Sw[0] == 15)
                {
                    // movePoint includes the scroll offsets, unlike startPoint, because the pan
                    // threshold in MouseMove compares it with canvas positions.
                    this.movePoint = new Point(mx, my);
                    this.Disp_Sw[0] = 16;
                    this.StatusMessage();
                }
                else if (this.Disp_Sw[0] == 50 || this.Disp_Sw[0] == 52)
                {
                    // Modes 50 and 52 pick the start point and move to 51 or 53, where MouseMove
                    // draws the rubber line.
                    this.Sel_Pno = this.Sokuten.SelSokuten(x, y);
                    if (this.Sel_Pno >= 0)
                    {
                        this.Sels_Pno[this.Sel_Pno] = 1;
                        this.Disp_Sw[0]++;
                        this.StatusMessage();
                        this.pictureBox1.Refresh();
                    }
                }
                else if (this.Disp_Sw[0] == 51 || this.Disp_Sw[0] == 53)
                {
                    int pno = this.Sokuten.SelSokuten(x, y);
                    // Clicking the already chosen point, or empty space, does nothing.
                    if (pno >= 0 && pno != this.Sel_Pno)
                    {
                        if (this.Disp_Sw[0] == 51)
                        {
                            // A line is added only when ChkLine returns 0 for the pair. Mode 51
                            // adds to d_Line and mode 53 to O_Line.
                            if (this.d_Line.ChkLine(this.Sel_Pno, pno) == 0)
                            {
                                CLineZokusei d_WL = new CLineZokusei();
                                d_WL.SetPnoSt(this.Sel_Pno);
                                d_WL.SetPnoEd(pno);
                                if (this.d_Line.AddLine(d_WL) < 0)
                                {
                                    return;
                                }
                            }
                        }
                        else if (this.Disp_Sw[0] == 53)
                        {
                            if (this.O_Line.ChkLine(this.Sel_Pno, pno) == 0)
                            {
                                CLineZokusei d_WL = new CLineZokusei();
                                d_WL.SetPnoSt(this.Sel_Pno);
                                d_WL.SetPnoEd(pno);
                                if (this.O_Line.AddLine(d_WL) < 0)
                                {
                                    return;
                                }
                            }
                        }
                        // The end point becomes the new chosen point even when no line was added,
                        // so clicks continue as a chain of connected segments. An AddLine failure
                        // returns before this and keeps the old point.
                        this.Sels_Pno[this.Sel_Pno] = 0;
                        this.Sel_Pno = pno;
                        this.Sels_Pno[this.Sel_Pno] = 1;
                        this.pictureBox1.Refresh();
                    }
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            int cntx = this.hScrollBar1.Value;
            int cnty = this.vScrollBar1.Value;
            int mx = cntx + e.X;
            int my = cnty + e.Y;
            this.Gamen.mouse_xy(mx, my, out double x, out double y);
            if (e.Button == MouseButtons.Left && this.Disp_Sw[0] != 0)
            {
                // Ending a pan applies the final offset once more and returns to mode 15, ready
                // for another drag.
                if (this.Disp_Sw[0] == 16)
                {
                    this.gmn_idou(this.movePoint.X - e.X, this.movePoint.Y - e.Y);
                    this.Disp_Sw[0] = 15;
                    this.StatusMessage();
                }
                else if (this.Disp_Sw[0] == 11 || this.Disp_Sw[0] == 21)
                {
                    Rectangle box = this.M_Move;
                    // A box under 10 pixels on either side counts as a click. The view centre
                    // moves to the release point and the scale is multiplied by 1.2 in zoom-in
                    // mode 11 or 0.8 in mode 21.
                    if (Math.Abs(box.Width) < 10 || Math.Abs(box.Height) < 10)
                    {
                        this.Gamen.SetZxy(x, y);
                        if (this.Disp_Sw[0] == 11)
                        {
                            this.Gamen.SetScale(this.Gamen.GetScale() * 1.2);
                        }
                        else
                        {
                            this.Gamen.SetScale(this.Gamen.GetScale() * 0.8);
                        }
                    }
                    else
                    {
                        CPointD dif = new CPointD(0.0, 0.0);
                        double scale = this.Gamen.GetScale();
                        if (this.Disp_Sw[0] == 11)
                        {
                            CPointD dif2;
                            // Zoom in: the box corners are taken as canvas pixels. Their midpoint,
                            // converted by Cnv_G_to_K, becomes the new centre. The box size
                            // divided by the current scale is passed with the panel size to
                            // CalScale.
                            dif2.x = cntx + Math.Max(box.Left, box.Right);
                            dif2.y = cnty + Math.Max(box.Top, box.Bottom);
                            CPointD dif3;
                            dif3.x = cntx + Math.Min(box.Left, box.Right);
                            dif3.y = cnty + Math.Min(box.Top, box.Bottom);
                            CPointD dif4;
                            dif4.x = (dif2.x + dif3.x) * 0.5;
                            dif4.y = (dif2.y + dif3.y) * 0.5;
                            this.Gamen.Cnv_G_to_K(ref dif4.x, ref dif4.y);
                            dif2.x = (dif2.x - dif3.x) / scale;
                            dif2.y = (dif2.y - dif3.y) / scale;
                            CPointD zmin = new CPointD(0.0, 0.0);
                            CPointD dif5;
                            dif5.x = this.picpanel.Width;
                            dif5.y = this.picpanel.Height;
                            // CPointD is a struct and dif is passed without ref, so CalScale
                            // cannot change the caller's copy. It stays (0,0) here.
                            this.Gamen.CalScale(dif2, zmin, dif5, dif, 0);
                            this.Gamen.SetZxy(dif4.x, dif4.y);
                        }
                        else
                        {
                            CPointD dif2;
                            // Zoom out works the other way round: the whole visible panel is
                            // passed to CalScale as the extent and the drawn box as the target
                            // size.
                            dif2.x = Math.Abs((double)box.Width);
                            dif2.y = Math.Abs((double)box.Height);
                            CPointD dif3;
                            dif3.x = cntx + this.picpanel.Width;
                            CPointD vmin;
                            vmin.x = cntx;
                            dif3.y = cnty + this.picpanel.Height;
                            vmin.y = cnty;
                            CPointD dif4;
                            dif4.x = (dif3.x + vmin.x) * 0.5;
                            dif4.y = (dif3.y + vmin.y) * 0.5;
                            this.Gamen.Cnv_G_to_K(ref dif4.x, ref dif4.y);
                            dif3.x = (dif3.x - vmin.x) / scale;
                            dif3.y = (dif3.y - vmin.y) / scale;
                            CPointD zmin = new CPointD(0.0, 0.0);
                            this.Gamen.CalScale(dif3, zmin, dif2, dif, 1);
                            dif2.x = cntx + Math.Max(box.Left, box.Right);
                            dif2.y = cnty + Math.Max(box.Top, box.Bottom);
                            dif.x = cntx + Math.Min(box.Left, box.Right);
                            dif.y = cnty + Math.Min(box.Top, box.Bottom);
                            CPointD dif5;
                            dif5.x = (dif2.x + dif.x) * 0.5;
                            dif5.y = (dif2.y + dif.y) * 0.5;
                            this.Gamen.Cnv_G_to_K(ref dif5.x, ref dif5.y);
                            // The new centre reflects the box centre through the old view centre,
                            // 2·dif4 − dif5. With view centre (100,100) and box centre (110,90)
                            // the view moves to (90,110).
                            this.Gamen.SetZxy(dif4.x + dif4.x - dif5.x, dif4.y + dif4.y - dif5.y);
                        }
                    }
                    // After any zoom the scroll bars are put back to the middle of the canvas.
                    // With WindArea 4000 and a panel 800 wide, hScrollBar1.Value becomes 1600.
                    this.hScrollBar1.Value = (int)(GlobalObjects.WindArea * 0.5 - this.picpanel.Width * 0.5);
                    this.vScrollBar1.Value = (int)(GlobalObjects.WindArea * 0.5 - this.picpanel.Height * 0.5);
                    // Only 11 or 21 reach here, so this sends 21 back to 20 and 11 back to 10 for
                    // the next drag.
                    if (this.Disp_Sw[0] >= 20)
                    {
                        this.Disp_Sw[0] = 20;
                    }
                    else
                    {
                        this.Disp_Sw[0] = 10;
                    }
                    this.StatusMessage();
                    this.pictureBox1.Refresh();
                }
            }
        }

        private void MainFrm_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel event is the form's, so e.X and e.Y are relative to the form. Subtracting
            // picpanel.Location shifts them by the panel's offset before adding the scroll Values.
            int x = e.X - this.picpanel.Location.X;
            int y = e.Y - this.picpanel.Location.Y;
            double mx = (double)this.hScrollBar1.Value + x;
            double my = (double)this.vScrollBar1.Value + y;
            // The pointer's canvas position is converted with the old scale. It is converted back
            // below with the new scale, so the same spot can be kept under the pointer.
            this.Gamen.Cnv_G_to_K(ref mx, ref my);
            double scale = this.Gamen.GetScale();
            int delta = Math.Abs(e.Delta);
            // Each 120-unit wheel notch multiplies the scale by 0.8 or 1.2, so 240 gives 1.44. The
            // integer division turns a delta under 120 into a zero power, leaving the scale
            // unchanged.
            if (e.Delta < 0)
            {
                this.Gamen.SetScale(scale * Math.Pow(0.8, delta / 120));
            }
            else
            {
                this.Gamen.SetScale(scale * Math.Pow(1.2, delta / 120));
            }
            this.Gamen.Cnv_K_to_G(ref mx, ref my);
            // sx and sy are the scroll Values that put the converted spot back at the same client
            // position.
            int sx = (int)mx - x;
            int sy = (int)my - y;
            // If the needed offset falls outside 0..WindArea − panel size, the zoom is undone by
            // restoring the old scale. Values inside that range are within Maximum as set by
            // ScrollBar_SizeChange, so setting them cannot throw.
            if (sx < 0 || sy < 0 || sx > GlobalObjects.WindArea - this.picpanel.Width || sy > GlobalObjects.WindArea - this.picpanel.Height)
            {
                this.Gamen.SetScale(scale);
            }
            else
            {
                // The flag becomes 2 if the vertical Value is about to change, otherwise 1 if only
                // the horizontal one is. If neither changes, it keeps its previous value, and only
                // when that value is 0 is the picture refreshed directly here.
                if (Math.Abs(this.vScrollBar1.Value - sy) > 0)
                {
                    this.dWheelFlag = 2;
                }
                else if (Math.Abs(this.hScrollBar1.Value - sx) > 0)
                {
                    this.dWheelFlag = 1;
                }
                this.hScrollBar1.Value = sx;
                this.vScrollBar1.Value = sy;
                if (this.dWheelFlag == 0)
                {
                    this.pictureBox1.Refresh();
                }
            }
        }
    }
}
