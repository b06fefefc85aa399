/*
 * Filter dialog that collects a fiscal year and begin/end ranges for product, customer, major
 * class and region, then hides so the caller can read its public fields. Cancel, OK and activation
 * each set IsOk, which tells the caller how the dialog was left. OK saves the group box's control
 * values under the form's Name, and the first timer tick reads them back into the same controls.
 * Each picker button fills a begin or end text box; picking a begin value also copies it into the
 * matching end box when that box is empty.
 */
using System;
using System.Windows.Forms;
using DBUtility;
using Model;
using BLL;
using DAL;
using CRM;
using SelM;
using System.Data.OleDb;

namespace SelM
{
    public partial class Xs_SellOutBill_Mx2_TeeChartDlg : Form
    {
        /// <summary>
        /// 0 while the dialog is active, 1 after OK, 2 after Cancel.
        /// </summary>
        public int IsOk;
        public Xs_SellOutBill_Mx2_TeeChartDlg()
        {
            InitializeComponent();
            Xs_SellOutBill_Mx2_TeeChartDlg_Load(null, null);   //会计年先有选项，调用者设的年份才选得上
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.IsOk = 2;
            // Hidden rather than closed, so the instance and the values entered stay readable by
            // the caller.
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Stores the group box values keyed by this form's Name; timer1_Tick reads them back
            // with the same key.
            Gy_BaseFun.SaveControlInfo(this.groupBox2,this.Name);
            
            this.IsOk = 1;
            this.Visible = false;
        }

        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            this.IsOk =0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off first so the saved values are restored only once; the designer enables
            // the timer, so this runs on the first tick after creation.
            timer1.Enabled = false;
  
            Gy_BaseFun.GetControlInfo(this.groupBox2,this.Name);
        }

        private void Xs_SellOutBill_Mx2_TeeChartDlg_Load(object sender, EventArgs e)
        {
            string sYear = this.cmbYear.Text;   //调用者设的会计年
            this.cmbYear.Items.Clear();
            // Offers the current year and the three before it, newest first, so index 0 is the
            // current year.
            this.cmbYear.Items.Add(System.DateTime.Today.Year);
            this.cmbYear.Items.Add(System.DateTime.Today.Year-1);
            this.cmbYear.Items.Add(System.DateTime.Today.Year-2);
            this.cmbYear.Items.Add(System.DateTime.Today.Year-3);
            this.cmbYear.SelectedIndex=0;
            if (sYear != "") this.cmbYear.Text = sYear;
          
        }

        /// <summary>
        /// Wired to the begin region button. The picked region's item id goes into Tag as a string
        /// and its number into Text; if the picker returns false, Tag becomes "0" and Text is
        /// cleared.
        /// </summary>
        private void cmdHBMaterialID_Click(object sender, EventArgs e)
        {
            ClsK3_Region_View oBase = new ClsK3_Region_View();
            if (oBase.RefreshView(""))
            {
                this.txtHBRegionID.Tag = oBase.oModel.HItemID.ToString();
                this.txtHBRegionID.Text = oBase.oModel.HNumber;
                // Filling the end only when it is empty keeps an end value already chosen.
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

        /// <summary>
        /// Wired to the end region button; unlike the begin handler it never changes the begin box.
        /// </summary>
        private void cmdHEMaterialID_Click(object sender, EventArgs e)
        {
            ClsK3_Region_View oBase = new ClsK3_Region_View();
            if (oBase.RefreshView(""))
            {
                this.txtHERegionID.Tag = oBase.oModel.HItemID.ToString();
                this.txtHERegionID.Text = oBase.oModel.HNumber;
            }
            else
            {
                this.txtHERegionID.Tag = "0";
                this.txtHERegionID.Text = "";
            }
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            // The shared helper fills the begin product box; the end box is then filled from it
            // only if empty.
            ClsBaseSelect_K3.SetTextByMater_K3(this.txtHBMaterID);
            if (this.txtHEMaterID.Text.Trim() == "")
            {
                this.txtHEMaterID.Text = this.txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(this.txtHEMaterID);
        }

        /// <summary>
        /// Same pattern as the region handlers, using the customer picker.
        /// </summary>
        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            ClsK3_Customer_View oBase = new ClsK3_Customer_View();
            if (oBase.RefreshView(""))
            {
                this.txtHBCusID.Tag = oBase.oModel.HItemID.ToString();
                this.txtHBCusID.Text = oBase.oModel.HNumber;
                if (this.txtHECusID.Text.Trim() == "")
                {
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
            ClsK3_Customer_View oBase = new ClsK3_Customer_View();
            if (oBase.RefreshView(""))
            {
                this.txtHECusID.Tag = oBase.oModel.HItemID.ToString();
                this.txtHECusID.Text = oBase.oModel.HNumber;
            }
            else
            {
                this.txtHECusID.Tag = "0";
                this.txtHECusID.Text = "";
            }
        }

        /// <summary>
        /// Same pattern again, using the major class picker.
        /// </summary>
        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            ClsK3_MaterType_View oBase = new ClsK3_MaterType_View();
            if (oBase.RefreshView(""))
            {
                this.txtHBTypeID.Tag = oBase.oModel.HItemID.ToString();
                this.txtHBTypeID.Text = oBase.oModel.HNumber;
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
            ClsK3_MaterType_View oBase = new ClsK3_MaterType_View();
            if (oBase.RefreshView(""))
            {
                this.txtHETypeID.Tag = oBase.oModel.HItemID.ToString();
                this.txtHETypeID.Text = oBase.oModel.HNumber;

            }
            else
            {
                this.txtHETypeID.Tag = "0";
                this.txtHETypeID.Text = "";
            }
        }
    }
}
