/*
 * Collects report filter conditions: a fiscal year from the current year and the three before it,
 * a summary checkbox, and from/to ranges for product, customer, category and region. OK and Cancel
 * only hide the form and set IsOk, so the caller reads the public controls afterwards. On OK the
 * group box's control values are saved under the form name, and a one-shot timer tick restores
 * them through GetControlInfo. Each "begin" picker copies its pick into the matching "end" box
 * when that box is blank.
 */
using System;
using System.Windows.Forms;
using DBUtility;
using BLL;
using DAL;
using Model;  

namespace SelM
{
    public partial class Xs_SellOutBill_Type_TeeChartDlg : Form
    {
        /// <summary>
        /// 0 while the form is active, 1 after OK, 2 after Cancel.
        /// </summary>
        public int IsOk;

        public Xs_SellOutBill_Type_TeeChartDlg()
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
            // Saved under this.Name so that the GetControlInfo call in timer1_Tick, with the same
            // name, can restore these values.
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name); 
            IsOk = 1;
            this.Visible = false;
        }

        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            // Reset on every activation, so a result left over from an earlier showing is not read
            // as a new answer.
            IsOk = 0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled before restoring, so the saved values are applied only once rather than on
            // every tick.
            timer1.Enabled = false;
            Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void Xs_SellOutBill_Type_TeeChartDlg_Load(object sender, EventArgs e)
        {
            // For current year Y the list is Y, Y-1, Y-2, Y-3, and Y is selected.
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year);
            cmbYear.Items.Add(DateTime.Today.Year-1);
            cmbYear.Items.Add(DateTime.Today.Year - 2);
            cmbYear.Items.Add(DateTime.Today.Year - 3);
            cmbYear.SelectedIndex = 0;
            
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            // A blank end bound takes the begin value, giving a one-item range; an end bound
            // already filled is kept.
            if (txtHEMaterID.Text.Trim() == "")
            {
                txtHEMaterID.Text = txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHEMaterID);
        }

        private void cmdHBCusID_Click(object sender, EventArgs e)
        {
            ClsK3_Customer_View c = new ClsK3_Customer_View();
            // True means a customer was picked: Tag gets its item ID and Text its number.
            // Otherwise both are cleared to "0" and empty, dropping any earlier pick.
            if (c.RefreshView(""))
            {
                txtHBCusID.Tag = c.oModel.HItemID.ToString();
                txtHBCusID.Text = c.oModel.HNumber;
                if (txtHECusID.Text.Trim() == "")
                {
                    txtHECusID.Text = txtHBCusID.Text;
                }
            }
            else
            {
                txtHBCusID.Tag = "0";
                txtHBCusID.Text = "";
            }

        }

        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            // Same pick-or-clear rule as the begin box, but it never touches the begin box.
            ClsK3_Customer_View c = new ClsK3_Customer_View();
            if (c.RefreshView(""))
            {
                txtHECusID.Tag = c.oModel.HItemID.ToString();
                txtHECusID.Text = c.oModel.HNumber;
            }
            else
            {
                txtHECusID.Tag = "0";
                txtHECusID.Text = "";
            }
        }

        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            // Category picker, using the same Tag/Text and blank-end copy rules as the customer
            // pair.
            ClsK3_MaterType_View c = new ClsK3_MaterType_View();
            if (c.RefreshView(""))
            {
                txtHBTypeID.Tag = c.oModel.HItemID.ToString();
                txtHBTypeID.Text = c.oModel.HNumber;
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
            ClsK3_MaterType_View c = new ClsK3_MaterType_View();
            if (c.RefreshView(""))
            {
                txtHETypeID.Tag = c.oModel.HItemID.ToString();
                txtHETypeID.Text = c.oModel.HNumber;
            }
            else
            {
                txtHETypeID.Tag = "0";
                txtHETypeID.Text = "";
            }
        }

        private void cmdHBRegionID_Click(object sender, EventArgs e)
        {
            // Region picker, using the same Tag/Text and blank-end copy rules as the customer
            // pair.
            ClsK3_Region_View c = new ClsK3_Region_View();
            if (c.RefreshView(""))
            {
                txtHBRegionID.Tag = c.oModel.HItemID.ToString();
                txtHBRegionID.Text = c.oModel.HNumber;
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
            ClsK3_Region_View c = new ClsK3_Region_View();
            if (c.RefreshView(""))
            {
                txtHERegionID.Tag = c.oModel.HItemID.ToString();
                txtHERegionID.Text = c.oModel.HNumber;
            }
            else
            {
                txtHERegionID.Tag = "0";
                txtHERegionID.Text = "";
            }
        }
    }
}
