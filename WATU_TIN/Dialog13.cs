/*
 * Edits the settlement-prediction settings held in the owner MainFrm's d_jkn. Load copies each
 * value into a control, and FormClosing writes them back only when the dialog closes with OK.
 * Integer flags become check boxes (nonzero means checked) or radio pairs (0 selects the first
 * button), and combo indexes pass through unchanged. The dialog must be shown with a MainFrm
 * owner, since every handler casts Owner.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WATU_TIN
{
    /// <summary>
    /// 沈下量・沈下時間の予測ダイアログ
    /// </summary>
    public partial class Dialog13 : Form
    {
        /// <summary>
        /// Dialog13のコンストラクタ
        /// </summary>
        public Dialog13()
        {
            InitializeComponent();
        }

        //コントロールの初期化
        private void Dialog13_Load(object sender, EventArgs e)
        {

            chkCal_ka.Checked = ((MainFrm)Owner).d_jkn.cal_ka != 0;
            if (((MainFrm)Owner).d_jkn.cal_ko == 0) rdoCal_ko0.Checked = true;
            else rdoCal_ko1.Checked = true;
            chkCal_sa.Checked = ((MainFrm)Owner).d_jkn.cal_sa != 0;
            // cal_mv must be 0 or 1 here, or -1 for no selection, because the list holds two
            // formulas; any other value makes the setter throw.
            cmbCal_mv.SelectedIndex = ((MainFrm)Owner).d_jkn.cal_mv;
            if (((MainFrm)Owner).d_jkn.cal_zh == 0) rdoCal_zh0.Checked = true;
            else rdoCal_zh1.Checked = true;
            txtCals.Text = String.Format("{0:0}", ((MainFrm)Owner).d_jkn.cals);
            txtCal_zt.Text = String.Format("{0:0.000}", ((MainFrm)Owner).d_jkn.cal_zt);
            cmbCal_cv.SelectedIndex = ((MainFrm)Owner).d_jkn.cal_cv;
            chkPrn_scl.Checked = ((MainFrm)Owner).d_jkn.prn_scl != 0;
            chkDnm_sw.Checked = ((MainFrm)Owner).d_jkn.dnm_sw != 0;
            chkKnm_sw.Checked = ((MainFrm)Owner).d_jkn.knm_sw != 0;

        }

        //「OK」選択時
        private void Dialog13_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other result, such as Cancel, leaves d_jkn untouched; btnOk's DialogResult is
            // what sets OK.
            if (this.DialogResult == DialogResult.OK)
            {
                //MainFrmに返す値
                ((MainFrm)Owner).d_jkn.cal_ka = chkCal_ka.Checked ? 1 : 0;
                ((MainFrm)Owner).d_jkn.cal_ko = rdoCal_ko0.Checked ? 0 : 1;
                ((MainFrm)Owner).d_jkn.cal_sa = chkCal_sa.Checked ? 1 : 0;
                ((MainFrm)Owner).d_jkn.cal_mv = cmbCal_mv.SelectedIndex;
                ((MainFrm)Owner).d_jkn.cal_zh = rdoCal_zh0.Checked ? 0 : 1;
                ((MainFrm)Owner).d_jkn.cals = Convert.ToInt32(txtCals.Text);
                ((MainFrm)Owner).d_jkn.cal_zt = Convert.ToDouble(txtCal_zt.Text);
                ((MainFrm)Owner).d_jkn.cal_cv = cmbCal_cv.SelectedIndex;
                ((MainFrm)Owner).d_jkn.prn_scl = chkPrn_scl.Checked ? 1 : 0;
                ((MainFrm)Owner).d_jkn.dnm_sw = chkDnm_sw.Checked ? 1 : 0;
                ((MainFrm)Owner).d_jkn.knm_sw = chkKnm_sw.Checked ? 1 : 0;
            }
        }

        //コントロール入力制御
        private void txtCals_Validating(object sender, CancelEventArgs e)
        {
            // e.Cancel is never set, so focus always moves on. If conv_stod returns 12.6, the text
            // becomes "13", the whole-number form that FormClosing passes to Convert.ToInt32.
            double d = GlobalObjects.conv_stod(((TextBox)sender).Text);
            ((TextBox)sender).Text = String.Format("{0:0}", d);
        }

        //コントロール入力制御
        private void txtCal_zt_Validating(object sender, CancelEventArgs e)
        {
            // Uses the same three-decimal format as Load, so a value of 0.5 shows as "0.500".
            double d = GlobalObjects.conv_stod(((TextBox)sender).Text);
            ((TextBox)sender).Text = String.Format("{0:0.000}", d);
        }
    }
}
