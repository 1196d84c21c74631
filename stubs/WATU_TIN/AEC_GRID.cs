// Stand-in for Aec_Grid.AEC_GRID, the maker's grid control (a DataGridView with its own members),
// which no registry serves. Written from the callers in WATU_TIN's dialogs: only the members they
// call.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Aec_Grid
{
    public class AEC_GRID : DataGridView
    {
        // The flags below are set by the dialogs' designer files (and AEC_RowCount, AEC_EnterFlg,
        // AEC_LineMenuFlag by their Load code); the stand-in keeps them as plain properties.
        public bool AEC_Cell_Col_Flg { get; set; }
        public bool AEC_Cell_EditFlg { get; set; }
        public double AEC_Cell_MAX_Value { get; set; }
        public double AEC_Cell_MIN_Value { get; set; }
        public Color AEC_CellBackColorNotEdit { get; set; }
        public Color AEC_CellColorCheckOn { get; set; }
        public Color AEC_CellForeColorNotEdit { get; set; }
        public bool AEC_CellPst_ReadOnlyFlg { get; set; }
        public bool AEC_EnterFlg { get; set; }
        public string AEC_GridName { get; set; }
        public bool AEC_Gyo_CFlg { get; set; }
        public int AEC_Gyo_Nmax { get; set; }
        public Control AEC_HelpMsgCtl { get; set; }
        public bool AEC_HelpMsgFlag { get; set; }
        public bool Aec_Img_Click_Flg { get; set; }
        public int AEC_Img_Enb_Change { get; set; }
        public bool AEC_KeyCmdDelFlg { get; set; }
        public int AEC_LeaveEv_Flg { get; set; }
        public bool AEC_LineMenuFlag { get; set; }
        public bool AEC_LineNoFlag { get; set; }
        public bool AEC_ReadOnly_Flg { get; set; }
        public int AEC_RowCount { get; set; }
        public bool AEC_SelectCellColor_Flg { get; set; }
        public int AEC_Txt_Enb_Change { get; set; }

        // Column index -> numeric format given by Set_KetaMoji, and whether only number keys are
        // taken while typing.
        private readonly System.Collections.Generic.Dictionary<int, string> ketaFormat = new System.Collections.Generic.Dictionary<int, string>();
        private readonly System.Collections.Generic.Dictionary<int, bool> ketaNumOnly = new System.Collections.Generic.Dictionary<int, bool>();

        /// <summary>
        /// Gives the grid n text columns: columns a designer already added are kept (with their
        /// header, width and style) when they are text columns, others are replaced by text
        /// columns, missing ones are added and extra ones removed.
        /// </summary>
        public void Set_GridofRowCount_TxtAll(int n)
        {
            while (Columns.Count > n)
                Columns.RemoveAt(Columns.Count - 1);
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!(Columns[i] is DataGridViewTextBoxColumn))
                    ReplaceColumn(i, new DataGridViewTextBoxColumn());
            }
            while (Columns.Count < n)
                Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable });
        }

        /// <summary>
        /// Turns column col into a drop-down list of the "|"-separated items. The last argument
        /// (1 from the callers) is not needed by the stand-in.
        /// </summary>
        public void Set_GridofCol_ComboBox(int col, string items, int n)
        {
            DataGridViewComboBoxColumn cb = new DataGridViewComboBoxColumn();
            cb.Items.AddRange(items.Split('|'));
            cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            cb.FlatStyle = FlatStyle.Flat;
            ReplaceColumn(col, cb);
        }

        /// <summary>
        /// Formats what is typed into column col with the numeric format fmt (e.g. "#0.000"); an
        /// emptied cell stays empty. With numOnly, only digits, sign and point are taken while
        /// typing.
        /// </summary>
        public void Set_KetaMoji(int col, string fmt, bool numOnly)
        {
            ketaFormat[col] = fmt;
            ketaNumOnly[col] = numOnly;
        }

        // Puts nc in place of column i, keeping its header, name, width, style and cell values.
        private void ReplaceColumn(int i, DataGridViewColumn nc)
        {
            DataGridViewColumn oc = Columns[i];
            nc.HeaderText = oc.HeaderText;
            nc.Name = oc.Name;
            nc.Width = oc.Width;
            nc.DefaultCellStyle = oc.DefaultCellStyle;
            nc.SortMode = DataGridViewColumnSortMode.NotSortable;
            object[] vals = new object[Rows.Count];
            for (int r = 0; r < Rows.Count; r++)
                vals[r] = Rows[r].Cells[i].Value;
            Columns.RemoveAt(i);
            Columns.Insert(i, nc);
            for (int r = 0; r < Rows.Count; r++)
                Rows[r].Cells[i].Value = vals[r];
        }

        // Mono draws no text in a cell whose row is shorter than its font's height plus about 5
        // pixels, so a row is kept at least that tall.
        protected override void OnRowHeightChanged(DataGridViewRowEventArgs e)
        {
            int min = (DefaultCellStyle.Font ?? Font).Height + 5;
            if (e.Row.Height < min)
                e.Row.Height = min;
            base.OnRowHeightChanged(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            string fmt;
            if (e.RowIndex >= 0 && ketaFormat.TryGetValue(e.ColumnIndex, out fmt))
            {
                DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
                string s = Convert.ToString(cell.Value).Trim();
                if (s.Length > 0)
                {
                    double d;
                    if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                        d = 0;
                    cell.Value = d.ToString(fmt);
                }
            }
            base.OnCellEndEdit(e);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= NumKeyPress;
            bool numOnly;
            if (ketaNumOnly.TryGetValue(CurrentCell.ColumnIndex, out numOnly) && numOnly)
                e.Control.KeyPress += NumKeyPress;
            base.OnEditingControlShowing(e);
        }

        private void NumKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c) && !char.IsDigit(c) && c != '.' && c != '-' && c != '+')
                e.Handled = true;
        }
    }
}
