/*
 * Drives the dialogs through MainFrm as a user would: NewMain gives a shown MainFrm with a system
 * folder under the temp path, a test presets MainFrm's data, opens the dialog from its button with
 * ModalCloser.WithDialog, types into its grids and ends with OK or キャンセル, then checks MainFrm's
 * fields. Each pair of runs shows that OK writes the typed values back and キャンセル leaves what OK
 * wrote. The last test calls Dialog11's closing handler directly to see it refuse an empty cell.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WATU_TIN;
using Xunit;

namespace WATU.Tests
{
    /// <summary>
    /// The editing dialogs, each opened as the user opens it: MainFrm's tool button, then the
    /// dialog's own OK or キャンセル.
    /// </summary>
    public class DialogTests
    {
        // A MainFrm as the program shows it, with its start-up data; its system folder is a
        // fresh one.
        static MainFrm NewMain()
        {
            // Every test shares the one folder watu_dlg; CreateDirectory returns it when it
            // already exists.
            GlobalObjects.gSysPath = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "watu_dlg")).FullName;
            MainFrm f = new MainFrm();
            f.Show();
            return f;
        }


        /// <summary>
        /// Finds the designer's private button field by name and clicks it, for buttons the dialog
        /// keeps private.
        /// </summary>
        static void Click(Form dlg, string button)
        {
            ((Button)dlg.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).PerformClick();
        }

        static CBlockZokusei Block(string name, double yj)
        {
            CBlockZokusei z = new CBlockZokusei();
            z.SetName(name);
            z.SetYJ(yj);
            return z;
        }

        [Fact]
        public void Dialog1_OkWritesFillBlocks_CancelKeepsThem()
        {
            MainFrm f = NewMain();
            f.modBlock.AddBlock(Block("盛土A", 18));
            f.Tsb_04.PerformClick();

            // As used here, WithDialog opens the dialog through the given click, runs the edits on
            // it and closes it with the given result.
            ModalCloser.WithDialog<Dialog1>(f.Btn_05.PerformClick, d =>
            {
                // The grid indexer takes column then row: columns 0, 1 and 2 carry name, unit
                // weight and d_sw.
                d.AeC_GRID1[0, 0].Value = "盛土B";
                d.AeC_GRID1[1, 0].Value = "19.500";
                d.AeC_GRID1[2, 0].Value = "3";
            }, DialogResult.OK);
            ModalCloser.WithDialog<Dialog1>(f.Btn_05.PerformClick, d => d.AeC_GRID1[1, 0].Value = "1.000", DialogResult.Cancel);

            CBlockZokusei z = f.modBlock.GetZokusei(0);
            Assert.Equal(("盛土B", 19.5, 3), (z.GetName(), z.GetYJ(), z.Getd_sw()));
            f.Dispose();
        }

        [Fact]
        public void Dialog4_OkWritesSoilLayers_CancelKeepsThem()
        {
            MainFrm f = NewMain();
            f.souBlock.AddBlock(Block("粘土", 16));
            f.Tsb_04.PerformClick();

            ModalCloser.WithDialog<Dialog4>(f.Btn_06.PerformClick, d =>
            {
                // In column order: name, unit weight, d_sw, nn, cc1, cc2, pc, tcal and h_sw, as
                // the asserts below read them back.
                string[] row = { "粘土1", "15.000", "1", "4.0", "0.500", "0.300", "80.000", "2", "1" };
                for (int j = 0; j < row.Length; j++) d.AeC_GRID1[j, 0].Value = row[j];
            }, DialogResult.OK);
            ModalCloser.WithDialog<Dialog4>(f.Btn_06.PerformClick, d => d.AeC_GRID1[2, 0].Value = "0", DialogResult.Cancel);

            // The row-0 values land in d_tnk[0], apart from name and unit weight, which go to the
            // block.
            CTNK t = f.d_tnk[0];
            Assert.Equal(("粘土1", 15.0), (f.souBlock.GetZokusei(0).GetName(), f.souBlock.GetZokusei(0).GetYJ()));
            Assert.Equal((1, 4.0, 0.5, 0.3, 80.0, 2, 1), (t.d_sw, t.nn, t.cc1, t.cc2, t.pc, t.tcal, t.h_sw));
            f.Dispose();
        }

        [Fact]
        public void Dialog10_OkWritesCutBlocks_CancelKeepsThem()
        {
            MainFrm f = NewMain();
            f.kidBlock.AddBlock(Block("切土A", 17));
            f.Tsb_07.PerformClick();

            ModalCloser.WithDialog<Dialog10>(f.Btn_06.PerformClick, d =>
            {
                d.AeC_GRID1[0, 0].Value = "切土B";
                d.AeC_GRID1[1, 0].Value = "18.250";
            }, DialogResult.OK);
            ModalCloser.WithDialog<Dialog10>(f.Btn_06.PerformClick, d => d.AeC_GRID1[0, 0].Value = "X", DialogResult.Cancel);

            Assert.Equal(("切土B", 18.25), (f.kidBlock.GetZokusei(0).GetName(), f.kidBlock.GetZokusei(0).GetYJ()));
            f.Dispose();
        }

        [Fact]
        public void Dialog5_EditsEachLayersCurves_CancelRestoresEveryLayer()
        {
            MainFrm f = NewMain();
            f.souBlock.AddBlock(Block("S1", 16));
            f.souBlock.AddBlock(Block("S2", 17));
            f.d_ep[0].Nd = 1;
            f.d_ep[0].xy[0] = new CPointD(10, 2.5);
            f.Tsb_04.PerformClick();

            // Switching layers writes the shown layer into MainFrm; キャンセル puts back the
            // copies MainFrm took.
            ModalCloser.WithDialog<Dialog5>(f.Btn_07.PerformClick, d =>
            {
                d.AeC_GRID1[0, 0].Value = "20.000";
                d.cmbBlock.SelectedIndex = 1;
                // The switch to layer 1 has already stored 20 in d_ep[0] before any OK.
                Assert.Equal(20, f.d_ep[0].xy[0].x);
                d.AeC_GRID2[0, 0].Value = "1.000";
                d.AeC_GRID2[1, 0].Value = "0.001000";
            }, DialogResult.Cancel);
            // After キャンセル, d_ep[0] is back to its one point at x 10 and layer 1 has no d_mvp
            // points.
            Assert.Equal((1, 10.0, 0), (f.d_ep[0].Nd, f.d_ep[0].xy[0].x, f.d_mvp[1].Nd));

            // OK keeps the edits of both layers; rows left empty are skipped.
            ModalCloser.WithDialog<Dialog5>(f.Btn_07.PerformClick, d =>
            {
                // Row 1 stays empty, so row 2 becomes the second point and Nd is 2.
                d.AeC_GRID1[0, 2].Value = "40.000";
                d.AeC_GRID1[1, 2].Value = "2.0000";
                d.cmbBlock.SelectedIndex = 1;
                d.AeC_GRID3[0, 0].Value = "5.000";
                d.AeC_GRID3[1, 0].Value = "100.000";
            }, DialogResult.OK);
            Assert.Equal((2, 40.0, 2.0), (f.d_ep[0].Nd, f.d_ep[0].xy[1].x, f.d_ep[0].xy[1].y));
            Assert.Equal((1, 5.0, 100.0), (f.d_cvp[1].Nd, f.d_cvp[1].xy[0].x, f.d_cvp[1].xy[0].y));
            f.Dispose();
        }

        [Fact]
        public void Dialog12_AddsAndRemovesLoads_CancelKeepsThem()
        {
            MainFrm f = NewMain();
            f.d_cnt.obi = 2;
            f.d_obi[0].kj = 10;
            f.d_obi[1].sp = new CPointD(1, 2);
            f.d_obi[1].ep = new CPointD(3, 4);
            f.d_obi[1].kj = 20;
            f.d_obi[0].d_sw = f.d_obi[1].d_sw = 2;

            ModalCloser.WithDialog<Dialog12>(f.Tsb_05.PerformClick, d =>
            {
                // btnAdd1 adds a row to the first grid, giving one d_syu entry; the new entry
                // reads d_sw 1.
                Click(d, "btnAdd1");
                d.AeC_GRID1[0, 0].Value = "5.000";
                d.AeC_GRID1[1, 0].Value = "6.000";
                d.AeC_GRID1[2, 0].Value = "50.000";
                // Selecting row 0 of the third grid makes btnDel3 delete d_obi[0], so the entry
                // that was d_obi[1] moves to index 0.
                d.AeC_GRID3.CurrentCell = d.AeC_GRID3[0, 0];
                Click(d, "btnDel3");
            }, DialogResult.OK);
            // btnAdd2 under キャンセル leaves sen at 0.
            ModalCloser.WithDialog<Dialog12>(f.Tsb_05.PerformClick, d => Click(d, "btnAdd2"), DialogResult.Cancel);

            Assert.Equal((1, 0, 1), (f.d_cnt.syu, f.d_cnt.sen, f.d_cnt.obi));
            Assert.Equal((5.0, 6.0, 50.0, 1), (f.d_syu[0].sp.x, f.d_syu[0].sp.y, f.d_syu[0].kj, f.d_syu[0].d_sw));
            Assert.Equal((1.0, 4.0, 20.0, 2), (f.d_obi[0].sp.x, f.d_obi[0].ep.y, f.d_obi[0].kj, f.d_obi[0].d_sw));
            f.Dispose();
        }

        [Fact]
        public void Dialog11_OkWritesDrainsAndB_CancelKeepsThem()
        {
            MainFrm f = NewMain();
            for (int i = 0; i < 3; i++) f.souBlock.AddBlock(Block("S" + i, 16));
            f.Tsb_04.PerformClick();

            // b = 1 / (1 + (n - 1) As) below As 0.5, 1 - As from 0.5, and 1 again under 0.001.
            string[][] rows =
            {
                new[] { "ドレーン工法(三角形)", "1.000", "0.050", "1.000", "0.000000", "3.000", "0.200" },
                new[] { "ドレーン工法(四角形)", "1.000", "0.050", "1.000", "0.000000", "3.000", "0.600" },
                new[] { "ドレーン工法(三角形)", "1.000", "0.050", "1.000", "0.000000", "3.000", "1.000" },
            };
            // With the 3.000 as n, row 0 gives 1 / (1 + 2 × 0.2) = 0.714, row 1 gives 1 - 0.6 =
            // 0.4, and row 2 gives 1 - 1 = 0, which falls under 0.001 and becomes 1.
            ModalCloser.WithDialog<Dialog11>(f.Btn_08.PerformClick, d =>
            {
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 7; j++) d.AeC_GRID1[j, i].Value = rows[i][j];
            }, DialogResult.OK);
            ModalCloser.WithDialog<Dialog11>(f.Btn_08.PerformClick, d => d.AeC_GRID1[0, 0].Value = "無処理", DialogResult.Cancel);

            // ks is 1 for the triangular and 2 for the square layout.
            Assert.Equal(new[] { 1, 2, 1 }, f.d_skh.Take(3).Select(s => s.ks));
            Assert.Equal(new[] { 0.714, 0.4, 1 }, f.d_skh.Take(3).Select(s => s.b));
            f.Dispose();
        }

        [Fact]
        public void Dialog11_EmptyCellCancelsTheCloseAndWritesNothing()
        {
            MainFrm f = NewMain();
            f.souBlock.AddBlock(Block("S1", 16));
            // Shown modeless with MainFrm as Owner, so the closing handler can be called directly
            // with OK already set as the result.
            Dialog11 d = new Dialog11 { Owner = f };
            d.Show();
            // Column 6 is emptied while column 5 gets 9.000, so a write would be visible in n.
            d.AeC_GRID1[6, 0].Value = "";
            d.AeC_GRID1[5, 0].Value = "9.000";
            d.DialogResult = DialogResult.OK;

            FormClosingEventArgs args = new FormClosingEventArgs(CloseReason.UserClosing, false);
            using (ModalCloser boxes = new ModalCloser())
            {
                // The handler is called with a fresh FormClosingEventArgs whose Cancel it can set.
                typeof(Dialog11).GetMethod("Dialog11_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { d, args });
                Assert.Equal(new[] { "入力されていない項目があります。" }, boxes.Texts);
            }

            // Cancel keeps the dialog open, the current cell moves to the empty one, and n is
            // still 0 because nothing was written.
            Assert.True(args.Cancel);
            Assert.Equal(d.AeC_GRID1[6, 0], d.AeC_GRID1.CurrentCell);
            Assert.Equal(0, f.d_skh[0].n);
            d.Dispose();
            f.Dispose();
        }
    }
}
