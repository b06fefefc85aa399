/*
 * Collects report filter choices (a fiscal year, a level, a summary flag and begin/end ranges for
 * product, customer, category and region) and reports how it closed through IsOk. OK and Cancel
 * hide the form rather than close it, so the instance and its control values stay in place after
 * it disappears. On OK the groupBox2 values are passed to a save routine keyed by the form name.
 * The designer starts the timer enabled, and its first tick passes the same pair to a matching
 * restore routine; this runs after Load has filled the year list.
 */
#region
using System;
using System.Windows.Forms;
using DAL;
using DBUtility;
using BLL;
#endregion
namespace SelM
{
    /// <summary>
    /// 按会计期间统计 
    /// </summary>
    public partial class Xs_SellOutBill_CP2_TeeChartDlg : Form
    {
        /// <summary>
        /// 0 while the dialog is active, 1 after OK and 2 after Cancel; Activated resets it to 0 so
        /// a reused instance doesn't report its previous outcome.
        /// </summary>
        public int IsOk = 0;
 
        public Xs_SellOutBill_CP2_TeeChartDlg()
        {
            InitializeComponent();
        }
          
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            IsOk = 2; //取消
            // Visible = false only hides the form, so it isn't disposed and its control values
            // remain readable.
            this.Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            //保存选项值 
            Gy_BaseFun.SaveControlInfo(groupBox2, this.Name);
            IsOk = 1;//确定
            this.Visible = false;
        }

        private void Xs_SellOutDayReportDlg_Activated(object sender, EventArgs e)
        {
            IsOk = 0;
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled before the restore so it runs once; left enabled, it would restore again on
            // every tick and overwrite the user's edits.
            timer1.Enabled = false;
            //定位选项值 
            Gy_BaseFun.GetControlInfo(groupBox2, this.Name);
        }

        private void Xs_SellOutBill_CP2_TeeChartDlg_Load(object sender, EventArgs e)
        {
            // Offers the current year and the three before it, so a current year Y gives Y, Y-1,
            // Y-2, Y-3 in that order.
            cmbYear.Items.Clear();
            cmbYear.Items.Add(DateTime.Today.Year); 
            cmbYear.Items.Add(DateTime.Today.Year - 1); 
            cmbYear.Items.Add(DateTime.Today.Year - 2); 
            cmbYear.Items.Add(DateTime.Today.Year - 3); 
            // Selects the current year; the later timer restore may change this selection.
            cmbYear.SelectedIndex = 0;
        }

        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect_K3.SetTextByMater_K3(txtHBMaterID);
            // Copies begin into end only when end is blank, so a single pick gives a one-item
            // range and an end already chosen stays untouched.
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
            ClsK3_Customer_View oView = new ClsK3_Customer_View();
            if (oView.RefreshView(""))
            {
                // Tag holds the picked item's id while Text shows its number; only the text is
                // copied to the end box, whose Tag is left as it was.
                txtHBCusID.Tag = oView.oModel.HItemID.ToString();
                txtHBCusID.Text = oView.oModel.HNumber;
                if (txtHECusID.Text.Trim() == "")
                {
                    txtHECusID.Text = txtHBCusID.Text;
                }
            }
            else
            {
                // On a false result the begin field is reset to Tag "0" and empty text, dropping
                // any earlier choice.
                txtHBCusID.Tag = "0";
                txtHBCusID.Text = "";
            }
        }

        private void cmdHECusID_Click(object sender, EventArgs e)
        {
            ClsK3_Customer_View oView = new ClsK3_Customer_View();
            if (oView.RefreshView(""))
            {
                // Picking an end value never changes the begin box.
                txtHECusID.Tag = oView.oModel.HItemID.ToString();
                txtHECusID.Text = oView.oModel.HNumber;
            }
            else
            {
                txtHECusID.Tag = "0";
                txtHECusID.Text = "";
            }
        }

        private void cmdHBTypeID_Click(object sender, EventArgs e)
        {
            ClsK3_MaterType_View oView = new ClsK3_MaterType_View();
            if (oView.RefreshView(""))
            {
                // Same pattern as the customer range: id in Tag, number in Text, end filled only
                // when blank.
                txtHBTypeID.Tag = oView.oModel.HItemID.ToString();
                txtHBTypeID.Text = oView.oModel.HNumber;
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
            ClsK3_MaterType_View oView = new ClsK3_MaterType_View();
            if (oView.RefreshView(""))
            {
                txtHETypeID.Tag = oView.oModel.HItemID.ToString();
                txtHETypeID.Text = oView.oModel.HNumber;
            }
            else
            {
                txtHETypeID.Tag = "0";
                txtHETypeID.Text = "";
            }
        }

        private void cmdHBRegionID_Click(object sender, EventArgs e)
        {
            ClsK3_Region_View oView = new ClsK3_Region_View();
            if (oView.RefreshView(""))
            {
                // Same begin/end pattern for regions.
                txtHBRegionID.Tag = oView.oModel.HItemID.ToString();
                txtHBRegionID.Text = oView.oModel.HNumber;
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
            ClsK3_Region_View oView = new ClsK3_Region_View();
            if (oView.RefreshView(""))
            {
                txtHERegionID.Tag = oView.oModel.HItemID.ToString();
                txtHERegionID.Text = oView.oModel.HNumber;
            }
            else
            {
                txtHERegionID.Tag = "0";
                txtHERegionID.Text = "";
            }
        }

 


    }
}
