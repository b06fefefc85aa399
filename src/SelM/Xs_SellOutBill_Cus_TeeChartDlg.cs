/*
 * Collects sales-chart filter criteria: an accounting year, a level, a subtotal flag, and
 * begin/end ranges for product, customer, category and region, all left in public controls for the
 * caller to read. The dialog never closes itself; OK and Cancel only hide it and set IsOk. OK
 * saves the group box's values under the form's name, and the self-disabling timer restores them
 * once through Gy_BaseFun.GetControlInfo.
 */
using System;
using System.Windows.Forms;

using DAL;
using BLL;
using DBUtility;

namespace SelM
{
    public partial class Xs_SellOutBill_Cus_TeeChartDlg : Form
    {

        /// <summary>
        /// Result code: 0 while shown (reset on each activation), 1 after OK, 2 after Cancel.
        /// </summary>
        public Int32 IsOk = 0;


        public Xs_SellOutBill_Cus_TeeChartDlg()
        {
            InitializeComponent();
            Xs_SellOutBill_Cus_TeeChartDlg_Load(null, null);   //会计年先有选项，调用者设的年份才选得上
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            // Hiding rather than closing keeps the instance and its control values available to
            // the caller.
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Saved before hiding so the next dialog built with this Name can have these values
            // restored by the timer.
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;

            this.Visible = false;
        }

        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            // A reshown dialog therefore reports 0 until OK or Cancel is pressed again.
            IsOk = 0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the restore runs only on the first tick.
            this.timer1.Enabled = false;
            Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        /// <summary>
        /// Runs twice, from the constructor and again through the Load event; the second run keeps
        /// whatever year is selected at that point.
        /// </summary>
        private void Xs_SellOutBill_Cus_TeeChartDlg_Load(object sender, EventArgs e)
        {

            // Read before Items.Clear, which would otherwise lose the selection.
            string sYear = this.cmbYear.Text;   //调用者设的会计年
            this.cmbYear.Items.Clear();

            // For current year Y the list is Y, Y-1, Y-2, Y-3, with Y preselected below.
            this.cmbYear.Items.Add(DateTime.Today.Year);
            this.cmbYear.Items.Add(DateTime.Today.Year - 1);
            this.cmbYear.Items.Add(DateTime.Today.Year - 2);
            this.cmbYear.Items.Add(DateTime.Today.Year - 3);


            this.cmbYear.SelectedIndex = 0;
            if (sYear != "") this.cmbYear.Text = sYear;
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {


            // When the end box is blank, the begin value is copied so a single pick yields a
            // one-item range.
            ClsBaseSelect_K3.SetTextByMater_K3(this.txtHBMaterID);
            if (this.txtHEMaterID.Text.Trim() == "")
            {
                this.txtHEMaterID.Text =this.txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(this.txtHEMaterID);
        }

        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            // Tag gets the picked item's HItemID as text and Text its HNumber; a cancelled lookup
            // resets Tag to "0" and clears Text.
            ClsK3_Customer_View oView = new ClsK3_Customer_View();
            if (oView.RefreshView(""))
            {
                this.txtHBCusID.Tag = oView.oModel.HItemID.ToString();
                this.txtHBCusID.Text = oView.oModel.HNumber;
                if (this.txtHECusID.Text.Trim() == "")
                {
                    // Only Text is copied, so the end box's Tag is left as it was.
                    this.txtHECusID.Text = this.txtHBCusID.Text;
                }
            }
            else
            {
                this.txtHBCusID.Tag = "0";
                this.txtHBCusID.Text = "";
            }
        }

        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            // Same pattern as the begin picker, without copying into the other box.
            ClsK3_Customer_View oView = new ClsK3_Customer_View();
            if (oView.RefreshView(""))
            {
                this.txtHECusID.Tag = oView.oModel.HItemID.ToString();
                this.txtHECusID.Text = oView.oModel.HNumber;
            }
            else
            {
                this.txtHECusID.Tag = "0";
                this.txtHECusID.Text = "";
            }
        }

        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            // Category lookup; same Tag/Text handling and blank-end copy as the customer begin
            // picker.
            ClsK3_MaterType_View oView = new ClsK3_MaterType_View();
            if (oView.RefreshView(""))
            {
                this.txtHBTypeID.Tag = oView.oModel.HItemID.ToString();
                this.txtHBTypeID.Text = oView.oModel.HNumber;

                if (this.txtHETypeID.Text.Trim() == "")
                {
                    this.txtHETypeID.Text = this.txtHBTypeID.Text;
                }
            }
            else
            {
                this.txtHBTypeID.Tag = "0";
                this.txtHBTypeID.Text = "";
            }
        }

        private void cmdHETypeID_Click(object sender, EventArgs e)
        {
            ClsK3_MaterType_View oView = new ClsK3_MaterType_View();
            if (oView.RefreshView(""))
            {
                this.txtHETypeID.Tag = oView.oModel.HItemID.ToString();
                this.txtHETypeID.Text = oView.oModel.HNumber;
            }
            else
            {
                this.txtHETypeID.Tag = "0";
                this.txtHETypeID.Text = "";
            }
        }

        private void cmdHBRegionID_Click(object sender, EventArgs e)
        {
            // Region lookup following the same begin/end pattern as customer and category.
            ClsK3_Region_View oView = new ClsK3_Region_View();
            if (oView.RefreshView(""))
            {
                this.txtHBRegionID.Tag = oView.oModel.HItemID.ToString();
                this.txtHBRegionID.Text = oView.oModel.HNumber;
                if (this.txtHERegionID.Text.Trim() == "")
                {
                    this.txtHERegionID.Text = this.txtHBRegionID.Text;
                }
            }
            else
            {
                this.txtHBRegionID.Tag = "0";
                this.txtHBRegionID.Text = "";
            }
        }

        private void cmdHERegionID_Click(object sender, EventArgs e)
        {
            ClsK3_Region_View oView = new ClsK3_Region_View();
            if (oView.RefreshView(""))
            {
                this.txtHERegionID.Tag = oView.oModel.HItemID.ToString();
                this.txtHERegionID.Text = oView.oModel.HNumber;
            }
            else
            {
                this.txtHERegionID.Tag = "0";
                this.txtHERegionID.Text = "";
            }
        }
    }
}
