/*
 * Dialog for choosing filter conditions: an accounting year plus from/to ranges for product,
 * customer, type and region. Each picker button fills its box with the chosen item's HNumber as
 * Text and, for the view-based pickers, its HItemID as Tag. OK saves the group's control values
 * under the form's Name and sets IsOk to 1, Cancel sets 2. Both only hide the form, so the caller
 * can read the public boxes afterwards. The timer's first tick reloads the saved values.
 */
using System;
using System.Windows.Forms;

namespace SelM
{
    public partial class Xs_SellOutBill_Mx_TeeChartDlg : Form
    {
        public Xs_SellOutBill_Mx_TeeChartDlg()
        {
            InitializeComponent();
            // Load still fires later when the form is shown, rebuilding the list again while
            // keeping whatever year text is current then.
            Xs_SellOutBill_Mx_TeeChartDlg_Load(null, null);   //会计年先有选项，调用者设的年份才选得上
        }

        /// <summary>
        /// 0 while the dialog is active, 1 after OK, 2 after Cancel.
        /// </summary>
        public int IsOk;

        #region "事件"
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            // Hiding rather than closing keeps the form and its public controls alive for the
            // caller to read and show again.
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Saved under this.Name so the timer tick can restore the same values the next time
            // this dialog is created.
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;
            this.Visible = false;
        }

        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the restore runs only once, on the first tick after the form is
            // created.
            timer1.Enabled = false;
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void Xs_SellOutBill_Mx_TeeChartDlg_Load(object sender, EventArgs e)
        {
            string sYear = cmbYear.Text;   //调用者设的会计年
            cmbYear.Items.Clear();
            // Only the current year and three before it are offered: in 2025 the items are 2025,
            // 2024, 2023, 2022, and index 0 selects 2025 before sYear is applied.
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.Items.Add(DateTime.Today.Year - 1);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.SelectedIndex = 0;
            if (sYear != "") cmbYear.Text = sYear;
        }

        /// <summary>
        /// Picks the starting region; wired to cmdHBRegionID.
        /// </summary>
        private void cmdHBMaterialID_Click(object sender, EventArgs e)
        {//区域
            DAL.ClsK3_Region_View o_View = new DAL.ClsK3_Region_View();
            // On a true result the view's oModel supplies the id and number; otherwise Tag becomes
            // "0" and the box is emptied.
            if (o_View.RefreshView(""))
            {
                txtHBRegionID.Tag = o_View.oModel.HItemID.ToString();
                txtHBRegionID.Text = o_View.oModel.HNumber;
                // Fills the end box only when empty, so a single pick gives a one-item range and
                // an end already chosen is kept.
                if (txtHERegionID.Text.Trim() == "") { txtHERegionID.Text = txtHBRegionID.Text; }
            }
            else
            {
                txtHBRegionID.Tag = "0";
                txtHBRegionID.Text = "";
            }
        }

        /// <summary>
        /// Picks the ending region; wired to cmdHERegionID, and never touches the start box.
        /// </summary>
        private void cmdHEMaterialID_Click(object sender, EventArgs e)
        {//区域
            DAL.ClsK3_Region_View o_View = new DAL.ClsK3_Region_View();
            if (o_View.RefreshView(""))
            {
                txtHERegionID.Tag = o_View.oModel.HItemID.ToString();
                txtHERegionID.Text = o_View.oModel.HNumber;
            }
            else
            {
                txtHERegionID.Tag = "0";
                txtHERegionID.Text = "";
            }
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            // The helper fills the start product box, then an empty end box gets the same value.
            BLL.ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            if (txtHEMaterID.Text.Trim() == "") { txtHEMaterID.Text = txtHBMaterID.Text; }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_K3.SetTextByMater_K3(txtHEMaterID);
        }

        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Customer_View o_View = new DAL.ClsK3_Customer_View();
            if (o_View.RefreshView(""))
            {
                txtHBCusID.Tag = o_View.oModel.HItemID.ToString();
                txtHBCusID.Text = o_View.oModel.HNumber;
                if (txtHECusID.Text.Trim() == "") { txtHECusID.Text = txtHBCusID.Text; }
            }
            else
            {
                txtHBCusID.Tag = "0";
                txtHBCusID.Text = "";
            }
        }

        /// <summary>
        /// End pickers set only their own box and its Tag.
        /// </summary>
        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Customer_View o_View = new DAL.ClsK3_Customer_View();
            if (o_View.RefreshView(""))
            {
                txtHECusID.Tag = o_View.oModel.HItemID.ToString();
                txtHECusID.Text = o_View.oModel.HNumber;
            }
            else
            {
                txtHECusID.Tag = "0";
                txtHECusID.Text = "";
            }
        }

        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            // Same start/end pattern as the region pickers, using the type view.
            DAL.ClsK3_MaterType_View o_View = new DAL.ClsK3_MaterType_View();
            if (o_View.RefreshView(""))
            {
                txtHBTypeID.Tag = o_View.oModel.HItemID.ToString();
                txtHBTypeID.Text = o_View.oModel.HNumber;
                if (txtHETypeID.Text.Trim() == "") { txtHETypeID.Text = txtHBTypeID.Text; }
            }
            else
            {
                txtHBTypeID.Tag = "0";
                txtHBTypeID.Text = "";
            }
        }

        private void cmdHETypeID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_MaterType_View o_View = new DAL.ClsK3_MaterType_View();
            if (o_View.RefreshView(""))
            {
                txtHETypeID.Tag = o_View.oModel.HItemID.ToString();
                txtHETypeID.Text = o_View.oModel.HNumber;
            }
            else
            {
                txtHETypeID.Tag = "0";
                txtHETypeID.Text = "";
            }
        }
        #endregion
    }
}
