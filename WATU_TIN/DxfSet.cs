/*
 * Lets the user set an origin shift and a scale for loaded DXF coordinates and previews the
 * resulting drawing extent. ZMIN and ZMAX must be set before the dialog is shown, because each
 * validation reads them. Validation rewrites the three inputs as formatted numbers and recomputes
 * the four extent boxes. Closing with OK runs the same validation once more.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// DXF読込設定ダイアログ（読み込んだ点数・線分数と図面の範囲を見て、原点の移動量と縮尺を決める）
    /// </summary>
    public partial class DxfSet : Form
    {
        /// <summary>
        /// DXFの図面の範囲（読み込んだままの座標）。DxfRead が入れる
        /// </summary>
        public CPointD ZMIN;
        public CPointD ZMAX;

        /// <summary>
        /// DxfSetのコンストラクタ
        /// </summary>
        public DxfSet()
        {
            InitializeComponent();
        }

        //コントロール入力制御：原点・縮尺を数値に整え、読込後の範囲を表示し直す
        private void txtOrg_Validating(object sender, CancelEventArgs e)
        {
            // DxfRead は OK のあと txtOrgX・txtOrgY を Convert.ToDouble で読むので、数値の文字列にしておく
            double ox = GlobalObjects.conv_stod(txtOrgX.Text);
            double oy = GlobalObjects.conv_stod(txtOrgY.Text);
            double scl = GlobalObjects.conv_stod(txtScale.Text);
            txtOrgX.Text = string.Format("{0:0.000}", ox);
            txtOrgY.Text = string.Format("{0:0.000}", oy);
            txtScale.Text = string.Format("{0:0.0#####}", scl);

            // DxfRead と同じ変換（縮尺を掛けて小数3桁に丸め、原点を足す）
            double x1 = ox + Math.Round(ZMIN.x * scl, 3, MidpointRounding.AwayFromZero);
            double x2 = ox + Math.Round(ZMAX.x * scl, 3, MidpointRounding.AwayFromZero);
            double y1 = oy + Math.Round(ZMIN.y * scl, 3, MidpointRounding.AwayFromZero);
            double y2 = oy + Math.Round(ZMAX.y * scl, 3, MidpointRounding.AwayFromZero);
            // Min and Max are needed because a negative scale or negative raw values can put x1
            // above x2. In the example above, Xmin shows 92.000 and Xmax shows 120.000.
            txtXmin.Text = string.Format("{0:0.000}", Math.Min(x1, x2));
            txtXmax.Text = string.Format("{0:0.000}", Math.Max(x1, x2));
            txtYmin.Text = string.Format("{0:0.000}", Math.Min(y1, y2));
            txtYmax.Text = string.Format("{0:0.000}", Math.Max(y1, y2));
        }

        //「OK」選択時：入力中の値も整えてから返す
        private void DxfSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A fresh CancelEventArgs is passed and its Cancel flag is never read, so closing
            // always goes ahead. On Cancel the boxes are left as typed.
            if (DialogResult == DialogResult.OK) txtOrg_Validating(this, new CancelEventArgs());
        }
    }
}
