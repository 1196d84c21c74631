/*
 * Draws the drawing panel and manages the main window's life cycle. The paint handler turns the
 * two scroll-bar values into an offset (cntx, cnty) and passes it to each disp_* routine. Each
 * routine converts data coordinates to scrolled screen positions with Gamen.disp_xy, skips shapes
 * outside the visible area, and draws at position minus offset. The routines run in a fixed order,
 * so later layers paint over earlier ones. The Disp_Sw mode codes choose the extra guide lines,
 * and the load, close and move handlers restore and save window, settings and recent-file state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Reflection;				// 2013.11.27 追加 Assembly.GetExecutingAssembly()


namespace WATU_TIN {
	/// <summary>
	/// MainFrm の概要の説明です。
	/// </summary>
	///////////////////////////////////////////////////////////////////
	// 基本 関数群
	///////////////////////////////////////////////////////////////////
	public partial class MainFrm : System.Windows.Forms.Form {

		#region 図面描画 関数群
		/// <summary>
		/// 観測線設定画面 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_chkline(Graphics g,int cntx,int cnty) {
			// Measurement-line setup view: draws every d_Line segment in aqua, then marks each
			// survey point with a 10 px circle.
			CLineZokusei pLine;							// 線属性情報
			CSokutenZokusei pSoku;						// 測点属性情報
			CPointD pt1,pt2;							// 測点座標
			Pen p_pen;
			int sx,sy;
			int ex,ey;
			int i;

			// Called before any drawing, so whatever it prepares is in place for this paint.
			ChkLPInfo(0);

			for(i=0; i<d_Line.GetCount(); i++) {
				pLine = d_Line.GetZokusei(i);
				pSoku = Sokuten.GetZokusei(pLine.GetPnoSt());
				CSokutenZokusei pSokuEd = Sokuten.GetZokusei(pLine.GetPnoEd());
				pt1 = pSoku.GetPoint();
				pt2 = pSokuEd.GetPoint();
				Gamen.disp_xy(pt1.x, pt1.y, out sx, out sy);				// 座標値を表示位置に変換
				Gamen.disp_xy(pt2.x, pt2.y, out ex, out ey);				// 座標値を表示位置に変換
				// 表示エリアチェック
				if( (sx < cntx && ex < cntx) || (sy < cnty && ey < cnty) || (sx > cntx + picpanel.Width && ex > cntx + picpanel.Width)
					|| (sy > cnty + picpanel.Height && ey > cnty + picpanel.Height) ) continue;

				// Segments shorter than 11 px on screen are not drawn; the two calls below pass -5
				// from each end in turn, and such short segments are left out.
				if( Math.Sqrt(Math.Pow(sx - ex,2) + Math.Pow(sy - ey,2)) < 11 ) continue;
				GlobalObjects.jcal_hrz(sx,sy,ex,ey,-5,out pt1.x,out pt1.y);
				GlobalObjects.jcal_hrz(ex,ey,sx,sy,-5,out pt2.x,out pt2.y);
				// The -cntx/-cnty step turns scrolled positions into panel-local pixels; all the
				// drawing below does the same.
				g.DrawLine(Pens.Aqua,(int)pt1.x-cntx,(int)pt1.y-cnty,(int)pt2.x-cntx,(int)pt2.y-cnty);
			}

			for(i=0; i<Sokuten.GetCount(); i++) {
				pSoku = Sokuten.GetZokusei(i);
				Gamen.disp_xy(pSoku.GetPoint().x, pSoku.GetPoint().y, out sx, out sy);		// 座標値を表示位置に変換
				// 表示エリアチェック
				if( sx < cntx || sx > cntx + picpanel.Width) continue;
				if( sy < cnty || sy > cnty + picpanel.Height) continue;

				// A point used by at most one line is drawn red and the others aqua; the pen is
				// created and disposed for each point.
				if(pSoku.GetLineCnt() <= 1) p_pen = new Pen(Color.Red);
				else p_pen = new Pen(Color.Aqua);
				g.DrawEllipse(p_pen,sx - cntx - 5,sy - cnty - 5,10,10);
				p_pen.Dispose();
			}
		}
		/// <summary>
		/// 基本線図形 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_line1(Graphics g,int cntx,int cnty) {
			// Base-line figure in four passes: unselected d_Line (aqua), unselected O_Line (lime
			// dashed), selected d_Line (yellow), selected O_Line (yellow). Selected lines are
			// drawn last, so they stay on top.
			CLineZokusei pLine;							// 線属性情報
			CSokutenZokusei pSoku;						// 測点属性情報
			CPointD pt1,pt2;							// 測点座標
			CPointD wpt1,wpt2;
			Pen p_pen2 = new Pen(Color.Aqua);			// 座標なし線
			Pen p_pen3;									// 座標線（Yellow）
			Pen p_pen6;									// 座標線（Yellow）
			int sx,sy;
			int ex,ey;
			int i;

			// 最初に座標なし線を描画する
			for(i=0; i<d_Line.GetCount(); i++) {
				// Sels_dLno is indexed by line number and is sized from GetMaxCount in the
				// constructor, so GetCount must not exceed that size.
				if(Sels_dLno[i] != 1) {
					pLine = d_Line.GetZokusei(i);
					pSoku = Sokuten.GetZokusei(pLine.GetPnoSt());
					CSokutenZokusei pSokuEd = Sokuten.GetZokusei(pLine.GetPnoEd());
					pt1 = pSoku.GetPoint();
					pt2 = pSokuEd.GetPoint();
					Gamen.disp_xy(pt1.x, pt1.y, out sx, out sy);				// 座標値を表示位置に変換
					Gamen.disp_xy(pt2.x, pt2.y, out ex, out ey);				// 座標値を表示位置に変換
					// 表示エリアチェック
					if( (sx < cntx && ex < cntx) || (sy < cnty && ey < cnty) || (sx > cntx + picpanel.Width && ex > cntx + picpanel.Width)
						|| (sy > cnty + picpanel.Height && ey > cnty + picpanel.Height) ) continue;
					// The segment is drawn unclipped; GDI+ clips whatever falls outside the panel.
					g.DrawLine(p_pen2,sx - cntx,sy - cnty,ex - cntx,ey - cnty);
				}
			}
			p_pen2.Dispose();

			// The same variable is reused for a dashed lime pen (3 px on, 3 px off) after the aqua
			// pen is disposed.
			p_pen2 = new Pen(Color.Lime);
			p_pen2.DashPattern = new float[]{3f, 3f};
			for(i=0; i<O_Line.GetCount(); i++) {
				if(Sels_OLno[i] != 1) {
					pLine = O_Line.GetZokusei(i);
					pSoku = Sokuten.GetZokusei(pLine.GetPnoSt());
					CSokutenZokusei pSokuEd = Sokuten.GetZokusei(pLine.GetPnoEd());
					pt1 = pSoku.GetPoint();
					pt2 = pSokuEd.GetPoint();
					Gamen.disp_xy(pt1.x, pt1.y, out sx, out sy);				// 座標値を表示位置に変換
					Gamen.disp_xy(pt2.x, pt2.y, out ex, out ey);				// 座標値を表示位置に変換
					// 表示エリアチェック
					if( (sx < cntx && ex < cntx) || (sy < cnty && ey < cnty) || (sx > cntx + picpanel.Width && ex > cntx + picpanel.Width)
						|| (sy > cnty + picpanel.Height && ey > cnty + picpanel.Height) ) continue;
					g.DrawLine(p_pen2,sx - cntx,sy - cnty,ex - cntx,ey - cnty);
				}
			}
			p_pen2.Dispose();

			p_pen3 = new Pen(Color.Yellow);
			p_pen6 = new Pen(Color.Yellow);
			p_pen6.DashPattern = new float[]{3f, 3f};

			for(i=0; i<d_Line.GetCount(); i++) {
				// Any value other than 0 counts as selected here, while the first pass skipped
				// only the value 1.
				if(Sels_dLno[i] != 0) {
					pLine = d_Line.GetZokusei(i);
					pSoku = Sokuten.GetZokusei(pLine.GetPnoSt());
					CSokutenZokusei pSokuEd = Sokuten.GetZokusei(pLine.GetPnoEd());
					pt1 = pSoku.GetPoint();
					pt2 = pSokuEd.GetPoint();
					Gamen.disp_xy(pt1.x, pt1.y, out sx, out sy);				// 座標値を表示位置に変換
					Gamen.disp_xy(pt2.x, pt2.y, out ex, out ey);				// 座標値を表示位置に変換
					// 表示エリアチェック
					if( (sx < cntx && ex < cntx) || (sy < cnty && ey < cnty) || (sx > cntx + picpanel.Width && ex > cntx + picpanel.Width)
						|| (sy > cnty + picpanel.Height && ey > cnty + picpanel.Height) ) continue;
					// 延伸線を引く（図面の始点や終点を変更する線→）
					if( Disp_Sw[0] == 601 || Disp_Sw[1] == 601 || Disp_Sw[0] == 603 || Disp_Sw[1] == 603 || Disp_Sw[0] == 605 || Disp_Sw[1] == 605 || Disp_Sw[0] == 607 || Disp_Sw[1] == 607 ) {
						// In modes 601/603/605/607, both ends are passed to jcal_hrz with twice
						// the larger panel side, and a dashed line is drawn between the two
						// results, under the solid line that follows.
						GlobalObjects.jcal_hrz(sx,sy,ex,ey,(double)Math.Max(picpanel.Width,picpanel.Height)*2,out wpt1.x,out wpt1.y);
						GlobalObjects.jcal_hrz(ex,ey,sx,sy,(double)Math.Max(picpanel.Width,picpanel.Height)*2,out wpt2.x,out wpt2.y);
						g.DrawLine(p_pen6,(int)wpt1.x-cntx,(int)wpt1.y-cnty,(int)wpt2.x-cntx,(int)wpt2.y-cnty);
					}
					// 通常の描画
					g.DrawLine(p_pen3,sx - cntx,sy - cnty,ex - cntx,ey - cnty);
				}
			}

			for(i=0; i<O_Line.GetCount(); i++) {
				if(Sels_OLno[i] != 0) {
					pLine = O_Line.GetZokusei(i);
					pSoku = Sokuten.GetZokusei(pLine.GetPnoSt());
					CSokutenZokusei pSokuEd = Sokuten.GetZokusei(pLine.GetPnoEd());
					pt1 = pSoku.GetPoint();
					pt2 = pSokuEd.GetPoint();
					Gamen.disp_xy(pt1.x, pt1.y, out sx, out sy);				// 座標値を表示位置に変換
					Gamen.disp_xy(pt2.x, pt2.y, out ex, out ey);				// 座標値を表示位置に変換
					// 表示エリアチェック
					if( (sx < cntx && ex < cntx) || (sy < cnty && ey < cnty) || (sx > cntx + picpanel.Width && ex > cntx + picpanel.Width)
						|| (sy > cnty + picpanel.Height && ey > cnty + picpanel.Height) ) continue;
					// Selected O_Line segments get the solid yellow pen only, never the extension.
					g.DrawLine(p_pen3,sx - cntx,sy - cnty,ex - cntx,ey - cnty);
				}
			}

			p_pen3.Dispose();
			p_pen6.Dispose();
		}
		/// <summary>
		/// 基本点図形 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_point1(Graphics g,int cntx,int cnty) {
			// Survey points: a 6 px circle per visible point plus its 1-based number 6 px to the
			// right, in yellow when Sels_Pno marks it as 1 and in aqua otherwise.
			CSokutenZokusei pSoku;						// 測点属性情報
			CPointD pt;									// 測点座標
			Pen p_pen;
			Font fnt;
			SizeF size;
			SolidBrush brush;
			string buff;
			float kkeisu = 12;
			int sx,sy;
			int define_width = int.MaxValue;

			// Font size is in pixels, so the labels keep the same screen size whatever the drawing
			// scale.
			fnt = new Font("ＭＳ ゴシック", kkeisu, GraphicsUnit.Pixel);
			for(int i=0; i<Sokuten.GetCount(); i++) {
				pSoku = Sokuten.GetZokusei(i);
				pt = pSoku.GetPoint();
				Gamen.disp_xy(pt.x, pt.y, out sx, out sy);				// 座標値を表示位置に変換
				// 表示エリアチェック
				if( sx < cntx || sx > cntx + picpanel.Width) continue;
				if( sy < cnty || sy > cnty + picpanel.Height) continue;
				if(Sels_Pno[i] == 1) {
					p_pen = new Pen(Color.Yellow);
					brush = new SolidBrush(Color.Yellow);
				}
				else {
					p_pen = new Pen(Color.Aqua);
					brush = new SolidBrush(Color.Aqua);
				}
				g.DrawEllipse(p_pen,sx - cntx - 3,sy - cnty - 3,6,6);
				// Point labels are 1-based; point index 0 is shown as "1".
				buff = (i + 1).ToString();
				size = g.MeasureString(buff,fnt,define_width,StringFormat.GenericTypographic);
				g.DrawString(buff,fnt,brush,sx - cntx + 6,sy - cnty,StringFormat.GenericTypographic);

				p_pen.Dispose();
				brush.Dispose();
			}
			fnt.Dispose();
		}
		/// <summary>
		/// ブロック ラベル 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_block(Graphics g,int cntx,int cnty) {
			// Block labels from three collections in turn: j=0 modBlock ("M"), j=1 souBlock ("S"),
			// j=2 kidBlock ("K"), each numbered from 1.
			int i,cntBlock;
			CBlockZokusei pBlock;						// ブロック属性情報
			SolidBrush p_brush;
			Font mifnt;
			string buff;
			SizeF size;
			int define_width = int.MaxValue;
			int sx,sy;

			mifnt = new Font("ＭＳ ゴシック", 20.0F, FontStyle.Bold, GraphicsUnit.Pixel);

			for(int j=0; j<3; j++) {
				if(j == 0) cntBlock = modBlock.GetCount();					// ブロック数（本体）
				else if(j == 1) cntBlock = souBlock.GetCount();				// ブロック数（草付）
				else cntBlock = kidBlock.GetCount();							// ブロック数（基礎）
				for(i=0; i<cntBlock; i++) {
					if(j == 0) pBlock = modBlock.GetZokusei(i);				// 本体
					else if(j == 1) pBlock = souBlock.GetZokusei(i);		// 草付
					else pBlock = kidBlock.GetZokusei(i);					// 基礎
					
					// Only the block's reference point decides visibility, so a label near an edge
					// may be partly clipped.
					Gamen.disp_xy(pBlock.GetPoint().x, pBlock.GetPoint().y, out sx, out sy);		// 座標値を表示位置に変換
					// 表示エリアチェック
					if( sx < cntx || sx > cntx + picpanel.Width) continue;
					if( sy < cnty || sy > cnty + picpanel.Height) continue;
					
					// Sel_Bsw picks the collection and Sel_Bno the index; only the block matching
					// both is yellow. Otherwise S blocks are magenta and the rest lime.
					if( j == Sel_Bsw && i == Sel_Bno) p_brush = new SolidBrush(Color.Yellow);
					else {
						if(j == 1) p_brush = new SolidBrush(Color.Magenta);
						else p_brush = new SolidBrush(Color.Lime);
					}

					if(j == 0) buff = string.Format("M{0}",i + 1);
					else if(j == 1) buff = string.Format("S{0}",i + 1);
					else buff = string.Format("K{0}",i + 1);

					size = g.MeasureString(buff,mifnt,define_width,StringFormat.GenericTypographic);
					// Half the measured text size is subtracted, so the label is centred on the
					// block point; e.g. a 30×20 px text at (200,150) starts at (185,140).
					g.DrawString(buff,mifnt,p_brush,sx - cntx - size.Width * 0.5f,sy - cnty - size.Height * 0.5f,StringFormat.GenericTypographic);
					p_brush.Dispose();
				}
			}
			mifnt.Dispose();
		}
		/// <summary>
		/// 帯荷重 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_obi(Graphics g,int cntx,int cnty) {
			// Strip loads: each is a quadrilateral with sp and ep on the base and both raised by
			// kj*0.1 in data units, so kj=10 gives a height of 1.0. Hatched yellow, labelled with
			// kj.
			HatchBrush brush = new HatchBrush(HatchStyle.Vertical,Color.Yellow,Color.Transparent);
			Font fnt = new Font("ＭＳ ゴシック", 12, GraphicsUnit.Pixel);
			Point spt,ept;
			Point[] dpt = new Point[5];
			string buff;
			SizeF size;
			int define_width = int.MaxValue;
			int sx,sy;
			int i,j;

			for(i=0; i<d_cnt.obi; i++) {
				// Start values of ±9999 let the first corner set the bounding box through Min/Max.
				spt = new Point(9999,9999);
				ept = new Point(-9999,-9999);

				// Corner order sp, raised sp, raised ep, ep traces the outline without crossing.
				for(j=0; j<4; j++) {
					if(j == 0) Gamen.disp_xy(d_obi[i].sp.x,d_obi[i].sp.y,out sx,out sy);					// 座標値を表示位置に変換
					else if(j == 1) Gamen.disp_xy(d_obi[i].sp.x,d_obi[i].sp.y+d_obi[i].kj*0.1,out sx,out sy);
					else if(j == 2) Gamen.disp_xy(d_obi[i].ep.x,d_obi[i].ep.y+d_obi[i].kj*0.1,out sx,out sy);
					else Gamen.disp_xy(d_obi[i].ep.x,d_obi[i].ep.y,out sx,out sy);

					dpt[j] = new Point(sx - cntx,sy - cnty);
					spt = new Point(Math.Min(spt.X,sx - cntx), Math.Min(spt.Y,sy - cnty));
					ept = new Point(Math.Max(ept.X,sx - cntx), Math.Max(ept.Y,sy - cnty));
				}
				// 表示エリアチェック
				if(ept.X < 0 || spt.X > picpanel.Width) continue;
				if(ept.Y < 0 || spt.Y > picpanel.Height) continue;

				// The first corner is repeated in the fifth slot so DrawPolygon gets an explicitly
				// closed outline.
				dpt[4] = dpt[0];
				g.FillPolygon(brush,dpt);
				g.DrawPolygon(Pens.Yellow,dpt);
				buff = string.Format("{0:F3}kN/m2",d_obi[i].kj);
				size = g.MeasureString(buff,fnt,define_width,StringFormat.GenericTypographic);
				// The value is centred over the box and its bottom edge sits on the box's smallest
				// screen Y.
				g.DrawString(buff,fnt,Brushes.Yellow,(spt.X + ept.X) * 0.5f - size.Width * 0.5f,spt.Y - size.Height,StringFormat.GenericTypographic);
			}
			dpt = null;
			fnt.Dispose();
			brush.Dispose();
		}
		/// <summary>
		/// 集中荷重 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_syu(Graphics g,int cntx,int cnty) {
			// Point loads: a triangle with its apex at sp and a base one data unit either side of
			// sp.x, raised by kj*0.01; e.g. kj=50 gives a height of 0.5.
			HatchBrush brush = new HatchBrush(HatchStyle.Horizontal,Color.Yellow,Color.Transparent);
			Font fnt = new Font("ＭＳ ゴシック", 12, GraphicsUnit.Pixel);
			Point spt,ept;
			Point[] dpt = new Point[4];
			string buff;
			SizeF size;
			int define_width = int.MaxValue;
			int sx,sy;
			int i,j;

			for(i=0; i<d_cnt.syu; i++) {
				spt = new Point(9999,9999);
				ept = new Point(-9999,-9999);

				// Three corners fill slots 0..2 and slot 3 closes the triangle, matching the
				// 4-element array.
				for(j=0; j<3; j++) {
					if(j == 0) Gamen.disp_xy(d_syu[i].sp.x,d_syu[i].sp.y,out sx,out sy);						// 座標値を表示位置に変換
					else if(j == 1) Gamen.disp_xy(d_syu[i].sp.x-1,d_syu[i].sp.y+d_syu[i].kj*0.01,out sx,out sy);
					else Gamen.disp_xy(d_syu[i].sp.x+1,d_syu[i].sp.y+d_syu[i].kj*0.01,out sx,out sy);

					dpt[j] = new Point(sx - cntx,sy - cnty);
					spt = new Point(Math.Min(spt.X,sx - cntx), Math.Min(spt.Y,sy - cnty));
					ept = new Point(Math.Max(ept.X,sx - cntx), Math.Max(ept.Y,sy - cnty));
				}
				// 表示エリアチェック
				if(ept.X < 0 || spt.X > picpanel.Width) continue;
				if(ept.Y < 0 || spt.Y > picpanel.Height) continue;

				dpt[3] = dpt[0];
				g.FillPolygon(brush,dpt);
				g.DrawPolygon(Pens.Yellow,dpt);
				buff = string.Format("{0:F3}kN",d_syu[i].kj);
				size = g.MeasureString(buff,fnt,define_width,StringFormat.GenericTypographic);
				g.DrawString(buff,fnt,Brushes.Yellow,(spt.X + ept.X) * 0.5f - size.Width * 0.5f,spt.Y - size.Height,StringFormat.GenericTypographic);
			}
			dpt = null;
			fnt.Dispose();
			brush.Dispose();
		}
		/// <summary>
		/// 線荷重 表示
		/// </summary>
		/// <param name="g"></param>
		/// <param name="cntx"></param>
		/// <param name="cnty"></param>
		private void disp_sen(Graphics g,int cntx,int cnty) {
			// Line loads use the same triangle as point loads, but the height is scaled by kj*0.1
			// and the label unit is kN/m.
			HatchBrush brush = new HatchBrush(HatchStyle.Horizontal,Color.Yellow,Color.Transparent);
			Font fnt = new Font("ＭＳ ゴシック", 12, GraphicsUnit.Pixel);
			Point spt,ept;
			Point[] dpt = new Point[4];
			string buff;
			SizeF size;
			int define_width = int.MaxValue;
			int sx,sy;
			int i,j;

			for(i=0; i<d_cnt.sen; i++) {
				spt = new Point(9999,9999);
				ept = new Point(-9999,-9999);

				// Corners: apex at sp, then left and right base points at sp.x∓1.
				for(j=0; j<3; j++) {
					if(j == 0) Gamen.disp_xy(d_sen[i].sp.x,d_sen[i].sp.y,out sx,out sy);						// 座標値を表示位置に変換
					else if(j == 1) Gamen.disp_xy(d_sen[i].sp.x-1,d_sen[i].sp.y+d_sen[i].kj*0.1,out sx,out sy);
					else Gamen.disp_xy(d_sen[i].sp.x+1,d_sen[i].sp.y+d_sen[i].kj*0.1,out sx,out sy);
					
					dpt[j] = new Point(sx - cntx,sy - cnty);
					spt = new Point(Math.Min(spt.X,sx - cntx), Math.Min(spt.Y,sy - cnty));
					ept = new Point(Math.Max(ept.X,sx - cntx), Math.Max(ept.Y,sy - cnty));
				}
				// 表示エリアチェック
				if(ept.X < 0 || spt.X > picpanel.Width) continue;
				if(ept.Y < 0 || spt.Y > picpanel.Height) continue;

				dpt[3] = dpt[0];
				g.FillPolygon(brush,dpt);
				g.DrawPolygon(Pens.Yellow,dpt);
				buff = string.Format("{0:F3}kN/m",d_sen[i].kj);
				size = g.MeasureString(buff,fnt,define_width,StringFormat.GenericTypographic);
				// The label is centred above the triangle's bounding box.
				g.DrawString(buff,fnt,Brushes.Yellow,(spt.X + ept.X) * 0.5f - size.Width * 0.5f,spt.Y - size.Height,StringFormat.GenericTypographic);
			}
			dpt = null;
			fnt.Dispose();
			brush.Dispose();
		}
		/// <summary>
		/// Settlement display: first a 2 px red dot for each of the MAX_TINKA entries in tnk,
		/// placed at y minus z.
		/// </summary>
		private void disp_tinka(Graphics g,int cntx,int cnty) {
			Font fnt;
			string buff;
			float kk = 12;
			fnt = new Font("ＭＳ ゴシック", kk, GraphicsUnit.Pixel);
			int i,sx,sy;
			for(i=0; i<GlobalObjects.MAX_TINKA; i++) {
				Gamen.disp_xy(tnk[i].x,tnk[i].y-tnk[i].z,out sx,out sy);						// 座標値を表示位置に変換
				// 表示エリアチェック
				if(sx < cntx || sx > cntx + picpanel.Width) continue;
				if(sy < cnty || sy > cnty + picpanel.Height) continue;
				g.DrawEllipse(Pens.Red,sx - cntx - 1,sy - cnty - 1,2,2);
			}
			// For each of the d_cnt.ans X stations in d_jkn.xx, tnk_c is searched for entries
			// whose x matches within 0.001 and whose z exceeds 0.0005. So a z of 0.0004 gets no
			// label, and several matches give overlapping labels.
			for(i=0; i<d_cnt.ans; i++) {
				for(int j=0; j<GlobalObjects.MAX_CALX; j++) {
					if(Math.Abs(tnk_c[j].x - d_jkn.xx[i]) < 0.001 && tnk_c[j].z > 0.0005) {
						// Y=0 is passed only to get the screen X; the label's vertical position
						// comes from the panel height.
						Gamen.disp_xy(d_jkn.xx[i],0,out sx,out sy);						// 座標値を表示位置に変換
						// 表示エリアチェック
						if(sx < cntx || sx > cntx + picpanel.Width) continue;
						buff = string.Format("{0:F3}",tnk_c[j].z);
						// Labels sit two font heights (24 px) above the panel's bottom, 5 px right
						// of the station, so they stay in view while scrolling vertically.
						g.DrawString(buff,fnt,Brushes.Red,sx - cntx + 5,(float)picpanel.Height - kk - kk,System.Drawing.StringFormat.GenericTypographic);
					}
				}
			}
			fnt.Dispose();
		}

		#endregion

		#region 基本 メソッド
		/// <summary>
		/// 最近使ったファイル 表示
		/// </summary>
		private void DispRecent() {
			// The separator is shown only when there is at least one recent file.
			if(GlobalObjects.recentcnt > 0) toolStripSeparatorRecent.Visible = true;
			else toolStripSeparatorRecent.Visible = false;

			// All four items are hidden first, so slots beyond recentcnt stay hidden after the
			// list shrinks.
			最近使ったファイル1ToolStripMenuItem.Visible = false;
			最近使ったファイル2ToolStripMenuItem.Visible = false;
			最近使ったファイル3ToolStripMenuItem.Visible = false;
			最近使ったファイル4ToolStripMenuItem.Visible = false;

			for(int i=0; i<GlobalObjects.recentcnt; i++) {
				if(i == 0) {
					最近使ったファイル1ToolStripMenuItem.Visible = true;
					最近使ったファイル1ToolStripMenuItem.Text = GlobalObjects.recentfile[i];
				}
				else if(i == 1) {
					最近使ったファイル2ToolStripMenuItem.Visible = true;
					最近使ったファイル2ToolStripMenuItem.Text = GlobalObjects.recentfile[i];
				}
				else if(i == 2) {
					最近使ったファイル3ToolStripMenuItem.Visible = true;
					最近使ったファイル3ToolStripMenuItem.Text = GlobalObjects.recentfile[i];
				}
				else {
					最近使ったファイル4ToolStripMenuItem.Visible = true;
					最近使ったファイル4ToolStripMenuItem.Text = GlobalObjects.recentfile[i];
				}
			}
		}
		/// <summary>
		/// ステータスバー 作成
		/// </summary>
		private void CreateMyStatusBar() {
			// Panel 1 springs to take up the free width; panel 2 sizes to its contents.
			s_panel1.BorderStyle = StatusBarPanelBorderStyle.Sunken;
			s_panel1.Text = "Ready...";
			s_panel1.AutoSize = StatusBarPanelAutoSize.Spring;

			s_panel2.BorderStyle = StatusBarPanelBorderStyle.Raised;
			// This placeholder text sets panel 2's initial width before real values replace it.
			s_panel2.Text = "99999999.999/99999999.999";
			s_panel2.AutoSize = StatusBarPanelAutoSize.Contents;

			statusBar1.ShowPanels = true;
			statusBar1.Panels.Add(s_panel1);
			statusBar1.Panels.Add(s_panel2);
			// The status bar is added to the form's controls here; the designer does not add it.
			this.Controls.Add(statusBar1);
		}

		/// <summary>
		/// The status bar objects are created before CreateMyStatusBar, which sets them up and
		/// would fail on nulls.
		/// </summary>
		public MainFrm() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// ステータスバーの初期化
			statusBar1 = new System.Windows.Forms.StatusBar();
			s_panel1 = new System.Windows.Forms.StatusBarPanel();
			s_panel2 = new System.Windows.Forms.StatusBarPanel();
			CreateMyStatusBar();

			//////////////////////////////////////////////////////
			// 各クラスのインスタンス生成
			//////////////////////////////////////////////////////
			d_jkn		= new CJKN();								// 入力諸元
			Gamen		= new CGamen();								// 画面制御
			Sokuten		= new CSokuten();							// 測点データ
			d_Line		= new CLine();								// 線（基本線図形）
			O_Line		= new CLine();								// 線（非突き当て）
			modBlock	= new CBlock();								// ブロック（本体）
			souBlock	= new CBlock();								// 草付き
			kidBlock	= new CBlock();								// 基礎
			d_cnt		= new CCNT();								// 行列数

			// The fixed-size arrays are filled with fresh instances, so every slot up to
			// MAX_BLOCK/MAX_JSK can be read without a null check.
			d_ep		= new CGRF[GlobalObjects.MAX_BLOCK];		// ブロック境界
			for(int i=0; i<GlobalObjects.MAX_BLOCK; i++) {
				d_ep[i] = new CGRF();
			}
			d_mvp		= new CGRF[GlobalObjects.MAX_BLOCK];		// ブロック打継長さ（本体）
			for(int i=0; i<GlobalObjects.MAX_BLOCK; i++) {
				d_mvp[i] = new CGRF();
			}
			d_cvp		= new CGRF[GlobalObjects.MAX_BLOCK];		// ブロック打継長さ（基礎）
			for(int i=0; i<GlobalObjects.MAX_BLOCK; i++) {
				d_cvp[i] = new CGRF();
			}
			d_eps		= new CGRF[5];								// ブロック提体境界線
			for(int i=0; i<5; i++) {
				d_eps[i] = new CGRF();
			}

			d_tnk		= new CTNK[GlobalObjects.MAX_BLOCK];		// 沈下計算結果
			for(int i=0; i<GlobalObjects.MAX_BLOCK; i++) {
				d_tnk[i] = new CTNK();
			}
			d_kjy		= new CKJY();								// 基本条件
			d_obi		= new CJSK[GlobalObjects.MAX_JSK];			// 帯状荷重
			for(int i=0; i<GlobalObjects.MAX_JSK; i++) {
				d_obi[i] = new CJSK();
			}
			d_syu		= new CJSK[GlobalObjects.MAX_JSK];		// 集中状荷重
			for(int i=0; i<GlobalObjects.MAX_JSK; i++) {
				d_syu[i] = new CJSK();
			}
			d_sen		= new CJSK[GlobalObjects.MAX_JSK];		// 分布状荷重
			for(int i=0; i<GlobalObjects.MAX_JSK; i++) {
				d_sen[i] = new CJSK();
			}
			d_skh		= new CSKH[GlobalObjects.MAX_BLOCK];		// ブロック傾斜値
			for(int i=0; i<GlobalObjects.MAX_BLOCK; i++) {
				d_skh[i] = new CSKH();
			}

			// tnk and tnk_c are sized here but their elements are not created in the constructor.
			tnk			= new CPoint3D[GlobalObjects.MAX_TINKA];	// 沈下前の地盤
			tnk_c		= new CPoint3D[GlobalObjects.MAX_CALX];		// 沈下後の地盤

			//////////////////////////////////////////////////////
			// 各配列の初期化
			//////////////////////////////////////////////////////
			Disp_Sw		= new int[2];									// 画面表示制御スイッチ
			// The selection arrays are sized from GetMaxCount, so they must be created after
			// Sokuten, d_Line and O_Line.
			Sels_Pno	= new int[Sokuten.GetMaxCount()];				// 選択点リスト
			Sels_dLno	= new int[d_Line.GetMaxCount()];				// 選択線（基本図形）リスト
			Sels_OLno	= new int[O_Line.GetMaxCount()];				// 選択線（非突き当て）リスト

			XYDlg		= new XYTBL();
			XYDlg.StartPosition = FormStartPosition.CenterParent;
			// Setting Owner keeps the coordinate-table dialog above the main form and lets
			// CenterParent position it.
			XYDlg.Owner = this;
		}

		#endregion

		private void MainFrm_Load(object sender, System.EventArgs e) {

			// Settings are read first, then the recent list is loaded, then shown; DispRecent
			// depends on recentcnt that LoadRecent has set.
			MenuProtect();

			IniRead();
			LoadRecent();
			DispRecent();
			
			// メイン画面の大きさの復元＆自動実行オプションの反映
			if(MainFormStyle != (int)FormWindowState.Maximized) MainFormStyle = (int)FormWindowState.Normal;
			WindowState = (FormWindowState)MainFormStyle;
			StartPosition = FormStartPosition.WindowsDefaultBounds;
			// Saved bounds are applied only when both width and height are positive; otherwise the
			// default position stays.
			if(MainFormPosition.Width > 0 && MainFormPosition.Height > 0 ) {
				StartPosition = FormStartPosition.Manual;
				SetBounds(MainFormPosition.X,MainFormPosition.Y,MainFormPosition.Width,MainFormPosition.Height);
			}

			// Data setup runs after the window geometry is restored.
			DataInitial1();
			DataInitial2();

			// Checked by default, so the paint handler draws the settlement overlay from the first
			// paint.
			this.沈下後の地表面ToolStripMenuItem.Checked = true;
		}

		/// <summary>
		/// Scroll-bar values are the offset from the full drawing to the visible panel; every
		/// routine subtracts them.
		/// </summary>
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			int cntx = hScrollBar1.Value;
			int cnty = vScrollBar1.Value;
			Pen p_pen;
			int sx,sy;
			CPointD pt;
			Pen p_pen2;
			int x1,y1,x2,y2;
			CPointD wpt1 = new CPointD(),wpt2 = new CPointD();

			// Any exception in a drawing step is written to the console, and the rest of this
			// paint is skipped.
			try {

			// 観測点設定画面へ
			if(Disp_Sw[0] == 112 || Disp_Sw[1] == 112) {						// 測点設定
				disp_chkline(e.Graphics,cntx,cnty);
				return;
			}

			// 図面の表示【P6】
			fill_block(e.Graphics,cntx,cnty);
			disp_grid(e.Graphics,cntx,cnty);
			disp_calx(e.Graphics,cntx,cnty);
			disp_line1(e.Graphics,cntx,cnty);
			disp_point1(e.Graphics,cntx,cnty);
			disp_obi(e.Graphics,cntx,cnty);
			disp_syu(e.Graphics,cntx,cnty);
			disp_sen(e.Graphics,cntx,cnty);
			disp_block(e.Graphics,cntx,cnty);
			if(沈下後の地表面ToolStripMenuItem.Checked == true) disp_tinka(e.Graphics,cntx,cnty);
			
			// In modes 51/53, the coordinates of the selected point are kept in oldPnt when a
			// point is selected.
			if(Disp_Sw[0] == 51 || Disp_Sw[1] == 51 || Disp_Sw[0] == 53 || Disp_Sw[1] == 53) {
				// 測点追加・作業前オフセット
				if(Sel_Pno >= 0) oldPnt = Sokuten.GetZokusei(Sel_Pno).GetPoint();	// 最後に追加した測点座標取得
			}
			// && binds tighter than ||, so "Sel_Lno < 0" limits only the 607 case; 603 and 605
			// draw whatever line is selected.
			if(Disp_Sw[0] == 603 || Disp_Sw[1] == 603 || Disp_Sw[0] == 605 || Disp_Sw[1] == 605
					|| (Disp_Sw[0] == 607 || Disp_Sw[1] == 607) && Sel_Lno < 0) {
				// 座標入力・X座標入力・Y座標入力・Ｘ値変更・Ｙ値変更
				p_pen = new Pen(Color.Yellow);
				p_pen.DashPattern = new float[]{3f, 3f};
				pt = Sokuten.GetZokusei(Sel_Pno).GetPoint();
				Gamen.disp_xy(pt.x, pt.y, out sx, out sy);			// 座標値を表示位置に変換
				// 603 and 607 draw a full-height vertical dashed line through the selected point;
				// 605 and 607 draw a full-width horizontal one.
				if(Disp_Sw[0] == 603 || Disp_Sw[1] == 603 || Disp_Sw[0] == 607 || Disp_Sw[1] == 607) {
					// 表示エリアチェック
					if(sx >= cntx && sx <= cntx + picpanel.Width) e.Graphics.DrawLine(p_pen,sx - cntx,0,sx - cntx,picpanel.Height);
				}
				if(Disp_Sw[0] == 605 || Disp_Sw[1] == 605 || Disp_Sw[0] == 607 || Disp_Sw[1] == 607) {
					// 表示エリアチェック
					if(sy >= cnty && sy <= cnty + picpanel.Height) e.Graphics.DrawLine(p_pen,0,sy - cnty,picpanel.Width,sy - cnty);
				}
				p_pen.Dispose();
			}
			// Both slots are tested, as in the checks above, so the guide stays while zooming or panning.
			if((Disp_Sw[0] == 607 || Disp_Sw[1] == 607) && Sel_Lno >= 0) {
				// Ｘ値変更の場合 延伸線を描く
				p_pen2 = new Pen(Color.Yellow);
				p_pen2.DashPattern = new float[]{3f, 3f};
				// Mode 607 with a line selected: dcal_asi gets the line's end points and the
				// selected point, and returns wpt1.
				CLineZokusei pLine = d_Line.GetZokusei(Sel_Lno);
				int pno_st = pLine.GetPnoSt();
				int pno_ed = pLine.GetPnoEd();
				CPointD s_pnt = Sokuten.GetZokusei(pno_st).GetPoint();
				CPointD e_pnt = Sokuten.GetZokusei(pno_ed).GetPoint();
				pt = Sokuten.GetZokusei(Sel_Pno).GetPoint();
				GlobalObjects.dcal_asi(s_pnt.x, s_pnt.y, e_pnt.x, e_pnt.y, pt.x, pt.y, out wpt1.x, out wpt1.y);
				Gamen.disp_xy(pt.x, pt.y, out x1, out y1);			// 座標値を表示位置に変換
				Gamen.disp_xy(wpt1.x, wpt1.y, out x2, out y2);		// 座標値を表示位置に変換
				// 表示エリアチェック
				if((x1 < cntx && x2 < cntx) || (y1 < cnty && y2 < cnty) || (x1 > cntx + picpanel.Width && x2 > cntx + picpanel.Width)
					|| (y1 > cnty + picpanel.Height && y2 > cnty + picpanel.Height)) {
					p_pen2.Dispose();
					return;
				}
				// Each end is passed with the other to jcal_hrz using twice the larger panel side;
				// the dashed line runs between the two results.
				GlobalObjects.jcal_hrz(x1,y1,x2,y2,(double)Math.Max(picpanel.Width,picpanel.Height)*2,out wpt1.x,out wpt1.y);
				GlobalObjects.jcal_hrz(x2,y2,x1,y1,(double)Math.Max(picpanel.Width,picpanel.Height)*2,out wpt2.x,out wpt2.y);
				e.Graphics.DrawLine(p_pen2,(int)wpt1.x-cntx,(int)wpt1.y-cnty,(int)wpt2.x-cntx,(int)wpt2.y-cnty);
				p_pen2.Dispose();
			}

			}catch(Exception ex){
				Console.WriteLine(ex);
			}

		}

		#region アプリケーション終了時処理

		/// <summary>
		/// Returns true when closing may go on and false to cancel it.
		/// </summary>
		private bool DataSaveConfirm() {
			DialogResult iAyn;

			// DataFlag false means nothing is marked as changed, so closing goes on without a
			// prompt.
			if(!DataFlag) return true;				// データが保存されていない場合

			// テンポラリに保存後
			SaveDocument1("EDT",1);
			if(!Chk_Data("EDT","ORG")) return true;

			iAyn = MessageBox.Show("データが変更されています。保存しますか？",
				Application.ProductName,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question);
			// Cancel keeps the form open, Yes closes only if AtuSave succeeds, and No closes
			// without saving.
			if(iAyn == DialogResult.Cancel) return false;
			if(iAyn == DialogResult.Yes) {
				if(!AtuSave()) return false;
			}
			return true;	
		}

		/// <summary>
		/// フォーム閉じる際の処理
		/// </summary>
		private void MainFrm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {

			// ファイルの保存
			if(!DataSaveConfirm()) {
				// Setting Cancel stops the close, and the settings and recent list are not
				// written.
				e.Cancel = true;
				return;
			}

			IniWrite();
			SaveRecent();

			// The working directory is reset to gSysPath before prt_delfile, so relative paths
			// from here on resolve against the system path.
			Environment.CurrentDirectory = GlobalObjects.gSysPath;
			prt_delfile();

		}
		private void MainFrm_Move(object sender, System.EventArgs e) {
			// The window state is recorded on every move, but position only in the Normal state,
			// so a maximized or minimized window does not overwrite the saved position.
			MainFormStyle = (int)WindowState;
			if(MainFormStyle == (int)FormWindowState.Normal ) {
				MainFormPosition.X = Left;
				MainFormPosition.Y = Top;
			}
		}
		#endregion
	}
}
