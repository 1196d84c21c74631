// Stand-in for ViewAEC2007.exe, the maker's report viewer, which cannot be had. WATU_TIN's 帳票印刷
// starts it in gSysPath as "ViewAEC2007.exe /PDTOPEN" and waits for it to close. Given /PDTOPEN it
// shows TK_DATA.PDT, the plain-text report the CAL_ENT stand-in wrote in the working folder, in a
// read-only window whose 印刷 button prints it.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

static class ViewAEC2007
{
    [STAThread]
    static void Main(string[] args)
    {
        if (Array.IndexOf(args, "/PDTOPEN") < 0) return;
        if (!File.Exists("TK_DATA.PDT"))
        {
            MessageBox.Show("帳票ファイル(TK_DATA.PDT)がありません。", "帳票印刷", MessageBoxButtons.OK);
            return;
        }
        string[] lines = File.ReadAllLines("TK_DATA.PDT", Encoding.GetEncoding("Shift_JIS"));
        Font font = new Font(FontFamily.GenericMonospace, 10);
        Form form = new Form { Text = "帳票印刷 - TK_DATA.PDT", Width = 900, Height = 600 };
        TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = font, Lines = lines };
        Button print = new Button { Text = "印刷", Dock = DockStyle.Top };
        print.Click += (s, e) =>
        {
            int next = 0;
            PrintDocument doc = new PrintDocument { DocumentName = "TK_DATA.PDT" };
            doc.PrintPage += (ps, pe) =>
            {
                // 1ページに入るだけ行を印刷し、残りは次のページへ
                float y = pe.MarginBounds.Top, h = font.GetHeight(pe.Graphics);
                while (next < lines.Length && y + h <= pe.MarginBounds.Bottom)
                {
                    pe.Graphics.DrawString(lines[next++], font, Brushes.Black, pe.MarginBounds.Left, y);
                    y += h;
                }
                pe.HasMorePages = next < lines.Length;
            };
            using (PrintDialog dlg = new PrintDialog { Document = doc, UseEXDialog = true })
            {
                if (dlg.ShowDialog(form) != DialogResult.OK) return;
                try { doc.Print(); }
                catch (Exception ex) { MessageBox.Show(ex.Message, "印刷", MessageBoxButtons.OK); }
            }
        };
        form.Shown += (s, e) => text.Select(0, 0);
        form.Controls.Add(text);
        form.Controls.Add(print);
        Application.Run(form);
    }
}
