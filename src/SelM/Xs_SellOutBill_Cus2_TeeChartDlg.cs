/*
 * Collects filter values (a fiscal year, a level from 1 to 5, a summary check box, and begin/end
 * ranges for material, customer, material type and region), then hides itself rather than closing
 * and reports the result through IsOk, so the caller can still read the public controls. Load
 * fills the year list. A one-shot timer tick then passes the group box and form name to
 * GetControlInfo, and OK passes the same pair to SaveControlInfo. Each picker button fills its own
 * text box; the begin-side pickers also copy into the matching end box when it is blank.
 */
using System;
using System.Windows.Forms;
using Pub_Class;

namespace SelM
{
    public partial class Xs_SellOutBill_Cus2_TeeChartDlg : Form
    {
        /// <summary>
        /// 0 while the dialog is active, 1 after OK and 2 after Cancel; both buttons only hide the
        /// form, so the caller checks this value after the dialog returns.
        /// </summary>
        public int IsOk;

        public Xs_SellOutBill_Cus2_TeeChartDlg()
        {
            InitializeComponent();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2;
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Called before IsOk is set and the form hidden, with the same group box and form name
            // used by GetControlInfo in timer1_Tick.
            DBUtility.Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
           
            IsOk = 1;
            this.Visible = false;
        }

        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            // Reset on every activation, so a dialog shown again does not keep the previous OK or
            // Cancel result.
            IsOk = 0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is enabled in the designer; turning it off first makes GetControlInfo run
            // once, after the form has started.
            timer1.Enabled = false;
            DBUtility.Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void Xs_SellOutBill_Cus2_TeeChartDlg_Load(object sender, EventArgs e)
        {
            // Lists the current year and the three years before it, newest first, and selects the
            // current year.
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.Items.Add(DateTime.Today.Year-1);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.SelectedIndex = 0;
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            // An end box that already holds a value is kept; a blank one takes the begin value, so
            // a single pick gives a one-item range.
            if (txtHEMaterID.Text.Trim() == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect_K3.SetTextByMater_K3(txtHEMaterID);
        }

        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Customer_View o = new DAL.ClsK3_Customer_View();
            // When RefreshView returns true, Tag gets the selected HItemID as a string and Text
            // gets its HNumber.
            if (o.RefreshView(""))
            {
                txtHBCusID.Tag = o.oModel.HItemID.ToString();
                txtHBCusID.Text = o.oModel.HNumber;
                if (txtHECusID.Text.Trim() == "")
                {
                    txtHECusID.Text = txtHBCusID.Text;
                }
            }
            else
            {
                // On a false result only the begin box is reset, with Tag "0" and empty text; the
                // end box is left as it was.
                txtHBCusID.Tag = "0";
                txtHBCusID.Text = "";
            }
        }

        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            // Unlike the begin-side handler, this one never touches the begin box.
            DAL.ClsK3_Customer_View o = new DAL.ClsK3_Customer_View();
            if (o.RefreshView(""))
            {
                txtHECusID.Tag = o.oModel.HItemID.ToString();
                txtHECusID.Text = o.oModel.HNumber;
            }
            else
            {
                txtHECusID.Tag = "0";
                txtHECusID.Text = "";
            }            
        }

        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            // Same pattern as the customer pickers, using the material type view.
            DAL.ClsK3_MaterType_View o = new DAL.ClsK3_MaterType_View();
            if (o.RefreshView(""))
            {
                txtHBTypeID.Tag = o.oModel.HItemID.ToString();
                txtHBTypeID.Text = o.oModel.HNumber;
                if (txtHETypeID.Text.Trim() == "")
                {
                    txtHETypeID.Text = txtHBTypeID.Text;
                }
            }
            else
            {
                txtHBTypeID.Tag = "0";
                txtHBTypeID.Text = "";
            }     
        }

        private void cmdHETypeID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_MaterType_View o = new DAL.ClsK3_MaterType_View();
            if (o.RefreshView(""))
            {
                txtHETypeID.Tag = o.oModel.HItemID.ToString();
                txtHETypeID.Text = o.oModel.HNumber;
            }
            else
            {
                txtHETypeID.Tag = "0";
                txtHETypeID.Text = "";
            }    
        }

        private void cmdHBRegionID_Click(object sender, EventArgs e)
        {
            // Same pattern again, using the region view; its false branch also leaves the end box
            // unchanged.
            DAL.ClsK3_Region_View o = new DAL.ClsK3_Region_View();
            if (o.RefreshView(""))
            {
                txtHBRegionID.Tag = o.oModel.HItemID.ToString();
                txtHBRegionID.Text = o.oModel.HNumber;
                if (txtHERegionID.Text.Trim() == "")
                {
                    txtHERegionID.Text = txtHBRegionID.Text;
                }
            }
            else
            {
                txtHBRegionID.Tag = "0";
                txtHBRegionID.Text = "";
            } 
        }

        private void cmdHERegionID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Region_View o = new DAL.ClsK3_Region_View();
            if (o.RefreshView(""))
            {
                txtHERegionID.Tag = o.oModel.HItemID.ToString();
                txtHERegionID.Text = o.oModel.HNumber;
            }
            else
            {
                txtHERegionID.Tag = "0";
                txtHERegionID.Text = "";
            } 
        }   
    }
}
